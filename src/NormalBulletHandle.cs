/*
 * Fires one bullet from the owner toward the skill's target, carrying the skill's damage, area,
 * own buff and the SkillAtkDone trigger buff. A forced target id that resolves to a unit replaces
 * the skill's target id and aim point.
 */
using FixedMath;

public class NormalBulletHandle : SkillBulletHandleBase
{
	public NormalBulletHandle ()
	{
	}

	public override void ReleaseSkill (int multiCount, int forceTargetId)
	{
		base.ReleaseSkill (multiCount,forceTargetId);
		int SkillBuffId = skill.owner.SkillMgr.GetTriggerSkill(eSkillTriggerType.SkillAtkDone);
		double SkillBuffRate = skill.owner.SkillMgr.GetTriggerSkillBuffRate(eSkillTriggerType.SkillAtkDone);
		int SkillHeroSkillLevel = skill.owner.SkillMgr.GetTriggerSkillLevel(eSkillTriggerType.SkillAtkDone);
		
		// Unlike AtkNormalBullet, this uses shootType 1 and takes ownerSkillBuffRate from
		// BuffAddRite(), with no AtkDone or BuffOverlay data.
		BulletAttribute bulletAtt = new BulletAttribute (){ 
			bulletConfigId = skill.BulletId, 
			damage = skill.Damage, 
			DamageRate = skill.DamageRate, 
			hitArea = skill.Area, 
			targetId = skill.targetUnitId, 
			targetPos = skill.targetPos,

			targetType = skill.TargetType, 
			startPos = skill.owner.Position, 
			shootType = 1,
			multiCountNumTag = 1, 
			otherSkillBuffID = SkillBuffId,
			otherSkillBuffRate = SkillBuffRate,
			SkillHeroSkillLevel = SkillHeroSkillLevel,
			ownerSkillBuffId = skill.UnitBuff(),
			ownerSkillBuffRate = skill.BuffAddRite(),
			ownerSkillBuffLevel = skill.GetSkilllevel (),
			multiCount = multiCount,
			belongTargetMaxNumber = skill.owner.MaxMarchNum
		};

		// GetUnit returning null keeps skill.targetUnitId and skill.targetPos.
		UnitBase target = skill.owner.GetBattleService().GetUnit(forceTargetId);
		if (target != null) {
			bulletAtt.targetId = forceTargetId;
			bulletAtt.targetPos = target.Position;
		}
		skill.owner.ShootBullet (bulletAtt);
	}
}
