/*
 * Spawns a bullet ahead of the owner that travels back to the owner's own position, carrying the
 * skill's damage, area and own buff.
 */
using FixedMath;

public class SelfExplodingBulletHandle : SkillBulletHandleBase
{
	public SelfExplodingBulletHandle ()
	{
	}

	public override void ReleaseSkill (int multiCount, int forceTargetId)
	{
		const float standardDistance = 1.2f;
		BulletConfig config = BattleConfigStore.Instance.GetBullectConfig (skill.BulletId);

		// The start point is offset along x by 1.2 times the bullet config's speed, so speed 10
		// puts it 12 units from the owner.
		BulletAttribute bulletAtt = new BulletAttribute (){ 
			bulletConfigId = skill.BulletId,
			damage = skill.Damage, 
			DamageRate = skill.DamageRate, 
			hitArea = skill.Area, 
			targetId = skill.targetUnitId, 
			targetPos = skill.owner.Position,
			targetType = skill.TargetType,
			startPos = skill.owner.Position + new Vector2F(standardDistance * config.speed, 0),
			shootType = 1, 
			multiCountNumTag = 1,
			multiCount = multiCount,
			belongTargetMaxNumber = skill.owner.MaxMarchNum,
			ownerSkillBuffId = skill.UnitBuff(),
			ownerSkillBuffRate = skill.BuffAddRite(),
			ownerSkillBuffLevel = skill.GetSkilllevel()

		};
		skill.owner.ShootBullet (bulletAtt);
	}
}
