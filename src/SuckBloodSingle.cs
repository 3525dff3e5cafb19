/// <summary>
/// Heals the owner by the skill's damage value, through the same cure call as AttackCureOwner.
/// </summary>
public class SuckBloodSingle : SkillDamageHandleBase
{
	public SuckBloodSingle ()
	{
	}

	public override void ReleaseSkill (int multiCount, int forceTargetId)
	{
		base.ReleaseSkill (multiCount,forceTargetId);
		skill.owner.DamageCalcLogic.ComputeSingleCure (skill.owner.Id, skill.Damage, skill.DamageRate, skill.owner.Team, skill.TargetType);
	}

}
