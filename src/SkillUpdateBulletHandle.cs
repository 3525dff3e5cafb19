/*
 * Fires a bullet toward a point MaxRange along the skill's attack direction, passing damage and
 * area as update values instead of damage and hitArea.
 */
using FixedMath;

public class SkillUpdateBulletHandle : SkillBulletHandleBase
{

	public SkillUpdateBulletHandle ()
	{

	}

	public override void ReleaseSkill (int multiCount, int forceTargetId)
	{
		base.ReleaseSkill (multiCount,forceTargetId);
		// Aim point example: direction (0,5), MaxRange 20 and owner (10,10) give (0,1)*20 +
		// (10,10) = (10,30).
		BulletAttribute bulletAtt = new BulletAttribute (){ 
			bulletConfigId = skill.BulletId,
			DamageRate = skill.DamageRate, 
			targetPos = skill.GetAttackDir().Normalized * skill.MaxRange + skill.owner.Position, 
			targetType = skill.TargetType,
			shootType = 1,
			startPos = skill.owner.Position, 
			multiCountNumTag = 1,
			updateDamage = skill.Damage,
			updateArea = skill.Area,
			ownerSkillBuffId = skill.UnitBuff(),
			ownerSkillBuffLevel = skill.GetSkilllevel (),
			ownerSkillBuffRate =  skill.EndBuffRate,
			belongTargetMaxNumber = skill.owner.MaxMarchNum
		};
		skill.owner.ShootBullet (bulletAtt);
	}
}
