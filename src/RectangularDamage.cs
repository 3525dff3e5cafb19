/*
 * Damages units in a rectangle from the owner toward skill.targetPos, sized by MaxRange and Area,
 * with extras chosen by skill id.
 */
using FixedMath;

public class RectangularDamage : SkillDamageHandleBase
{
	public RectangularDamage ()
	{
	}

	public override void ReleaseSkill (int multiCount, int forceTargetId)
	{
		base.ReleaseSkill (multiCount, forceTargetId);
		var res = skill.owner.DamageCalcLogic.ComputeRectDamage (skill.owner.Id, skill.owner.Position, skill.targetPos, skill.MaxRange, skill.Area, skill.Damage, skill.DamageRate, skill.owner.Team, skill.TargetType);

		if (skill.skillId == 1300124) {
			// For skill 1300124 the same rectangle also gets a cure of three times the damage.
			skill.owner.DamageCalcLogic.ComputeRectCure (skill.owner.Id, skill.owner.Position, skill.targetPos, skill.MaxRange, skill.Area, skill.Damage * 3, skill.DamageRate, skill.owner.Team, skill.TargetType);
		}
		// The sound for skill 1300061 plays only if the damage call hit at least one unit.
		if (res.Count > 0) {
			switch (skill.skillId) {
			case 1300061:
				skill.owner.BattleMsgMgr.AddSoundEffectMsg (1612);
				break;
			}
		}

	}
}
