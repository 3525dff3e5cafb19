/*
 * Fires bullets for a multi-shot skill. The first shot (multiCount 1) is a full bullet with
 * damage, area, buffs and an optional forced target. Every later shot is a bare bullet with no
 * damage or buff fields set, aimed at a random point around skill.targetPos.
 */
using FixedMath;

public class BulletNoDamage : SkillBulletHandleBase
{
	public BulletNoDamage ()
	{
	}

	public override void ReleaseSkill (int multiCount, int forceTargetId)
	{
		base.ReleaseSkill (multiCount,forceTargetId);
		if (multiCount == 1) {
			int SkillBuffId = skill.owner.SkillMgr.GetTriggerSkill(eSkillTriggerType.SkillAtkDone);
			double SkillBuffRate = skill.owner.SkillMgr.GetTriggerSkillBuffRate(eSkillTriggerType.SkillAtkDone);
			int SkillHeroSkillLevel = skill.owner.SkillMgr.GetTriggerSkillLevel(eSkillTriggerType.SkillAtkDone);
		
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

			// A forced target replaces the skill's target id and aim point only when it resolves
			// to a unit.
			UnitBase target = skill.owner.GetBattleService().GetUnit(forceTargetId);
			if (target != null) {
				bulletAtt.targetId = forceTargetId;
				bulletAtt.targetPos = target.Position;
			}
			skill.owner.ShootBullet (bulletAtt);
		} else {
			// The offset length is a random integer between 10% and 90% of Area, then rotated by a
			// random value from 1 to 360. With Area 50 the length comes from GetRandomValue(5,
			// 45).
			Vector2F TargetDeviation = new Vector2F(0, skill.owner.SingleBattleUtils.GetRandomValue((int)(skill.Area*0.1f),(int)(skill.Area*0.9f)));
			TargetDeviation.Rotate(skill.owner.SingleBattleUtils.GetRandomValue(1,360));
			// Only config id, aim point, target type, shoot type, start and MaxMarchNum are set,
			// so damage and buff fields keep their defaults.
			BulletAttribute bulletAtt = new BulletAttribute (){ 
				bulletConfigId = skill.BulletId, 
				targetPos = skill.targetPos+TargetDeviation,
				targetType = skill.TargetType, 
				shootType = 1,
				startPos = skill.owner.Position, 
				multiCountNumTag = 1,
				belongTargetMaxNumber = skill.owner.MaxMarchNum
			};

			skill.owner.ShootBullet (bulletAtt);
		}
	}
}
