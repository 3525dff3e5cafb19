/// <summary>
/// Applies its buff to the skill's single target unit on the first release only. Calls with a
/// multiCount other than 1 do nothing beyond the base release.
/// </summary>
public class OnlyOneTimeTerritoryBuff : SkillBuffHandleBase
{
	public OnlyOneTimeTerritoryBuff ()
	{
	}

	public override void ReleaseSkill (int multiCount)
	{
		base.ReleaseSkill (multiCount);
		if (multiCount == 1) {
			skill.owner.DamageCalcLogic.AddSingleUnitBuff (buffConfig, skill.GetSkilllevel (), skill.targetUnitId, skill.owner.Team, skill.BuffRate, skill.owner.MaxMarchNum, skill.owner.Id, removeBuffDamage, removeBuffDamageRate);
		}
	}
}
