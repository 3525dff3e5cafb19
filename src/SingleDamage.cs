/*
 * Deals single-target damage to a forced or default target, tagged with the owner's ArmyModelId,
 * then runs an extra effect chosen by skill id.
 */
using FixedMath;

public class SingleDamage : SkillDamageHandleBase
{
	public SingleDamage ()
	{

	}

	public override void ReleaseSkill(int multiCount, int forceTargetId)
	{
		base.ReleaseSkill (multiCount, forceTargetId);
		// forceTargetId wins only when it resolves to a unit; the target is then re-read by the
		// chosen id.
		int targetId = skill.targetUnitId;
		UnitBase target = skill.owner.GetBattleService().GetUnit(forceTargetId);
		if (target != null) {
			targetId = forceTargetId;
		}
		target = skill.owner.GetBattleService().GetUnit(targetId);
		skill.owner.DamageCalcLogic.ComputeSingleDamage (skill.owner.Id, targetId, skill.owner.ArmyModelId, skill.Damage, skill.DamageRate, skill.owner.Team, skill.TargetType);

		if (skill.skillId == 1300054) {
			// The extra move is skipped when the target is missing or in an immune state.
			if (target != null && !target.BuffMgr.InImmuneState ()) {
				target.ExtraMoveMgr.StartMove (FixedMath.Vector2F.Zero, 0.5f, 0, 10, 2f);
			}
		}else if (skill.skillId == 1300161) {
			// Skill 1300161 heals the owner for three times the damage.
			skill.owner.DamageCalcLogic.ComputeSingleCure (skill.owner.Id, skill.Damage * 3, skill.DamageRate, skill.owner.Team, skill.TargetType);
		}else if (skill.skillId == 1400042) {
			if (target != null && !target.BuffMgr.InImmuneState ()) {
				// This is a knockback of 100 units away from the owner: owner (0,0) and target
				// (3,4) give (60,80).
				Vector2F vec = (target.Position - skill.owner.Position).Normalized * 100;
				target.ExtraMoveMgr.StartMove (vec, 0.5f, 0, 10, 2f);
			}
		}
	}
}
