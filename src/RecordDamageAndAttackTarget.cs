/*
 * Stores damage amounts keyed by battle time through RecordDamage, which it opts into via
 * NeedRecordDamageByTime. On release it deals one hit equal to a level-scaled share of the damage
 * recorded in the last 5 time units.
 */
using System.Collections.Generic;

public class RecordDamageAndAttackTarget : SkillDamageHandleBase
{
	private Dictionary<float,double> damageByTime;

	public RecordDamageAndAttackTarget ()
	{
		damageByTime = new Dictionary<float, double> ();
	}

	public override void ReleaseSkill (int multiCount, int forceTargetId)
	{
		base.ReleaseSkill (multiCount,forceTargetId);
		float battleTime = skill.owner.GetBattleService().BattleTime;
		double totalDamage = 0.0;
		foreach (KeyValuePair<float,double> entry in damageByTime) {
			// With entries at times 1, 4 and 7 and battleTime 8, only 4 and 7 are within 5, so
			// only their values are summed.
			if (battleTime - entry.Key < 5) {
				totalDamage += entry.Value;
			}
		}
		// A sum of 250 with SkillLevelDamage 150 gives 375.
		totalDamage = totalDamage * skill.SkillLevelDamage / 100;
		base.ReleaseSkill (multiCount,forceTargetId);
		int targetId = skill.targetUnitId;
		// The forced target is used when it resolves to a unit; otherwise the skill's own target
		// is used.
		UnitBase target = skill.owner.GetBattleService().GetUnit(forceTargetId);
		if (target != null) {
			targetId = forceTargetId;
		}
		target = skill.owner.GetBattleService().GetUnit(targetId);
		skill.owner.DamageCalcLogic.ComputeSingleDamage (skill.owner.Id, targetId,0, totalDamage, skill.DamageRate, skill.owner.Team, skill.TargetType);

	}



	public override bool NeedRecordDamageByTime ()
	{
		return true;
	}


	public override void RecordDamage (double damage, float time)
	{
		// Damage reported at the same exact time adds to one entry.
		if (damageByTime.ContainsKey (time)) {
			damageByTime [time] += damage;
		} else {
			damageByTime[time] = damage;
		}
	}

	public override void Dispose ()
	{
		damageByTime.Clear ();
		damageByTime = null;
		base.Dispose ();
	}
}
