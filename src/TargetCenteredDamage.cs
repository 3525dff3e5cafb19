/*
 * Deals area damage within Area of skill.targetPos, without adding the owner's radius, and places
 * a named effect there for skill 1300122.
 */
using FixedMath;

public class TargetCenteredDamage : SkillDamageHandleBase
{

	public TargetCenteredDamage ()
	{
	}

	public override void ReleaseSkill (int multiCount, int foreceTargetId)
	{
		base.ReleaseSkill (multiCount,foreceTargetId);
		var res = skill.owner.DamageCalcLogic.ComputeAoeDamage (skill.owner.Id, skill.targetPos, skill.Area, skill.Damage, skill.DamageRate, skill.owner.Team, skill.TargetType,null,skill.BulletId);
		if (skill.skillId == 1300122) {
			skill.owner.BattleMsgMgr.AddEffectToSceneMsg("Eft_chengjie", skill.targetPos, 0f);

		}

	}
}
