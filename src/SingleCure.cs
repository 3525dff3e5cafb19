/// <summary>
/// Heals the skill's target unit, not the owner, using the skill's damage value as the cure amount.
/// </summary>
public class SingleCure : SkillDamageHandleBase
{
	public SingleCure ()
	{
	}

	public override void ReleaseSkill(int multiCount, int foreceTargetId)
	{
		base.ReleaseSkill (multiCount, foreceTargetId);
		skill.owner.DamageCalcLogic.ComputeSingleCure (skill.targetUnitId, skill.Damage , skill.DamageRate, skill.owner.Team, skill.TargetType);
	}
}
