/// <summary>
/// Applies the buff around skill.targetPos like TargetCenterAddBuff, but passes an extra false
/// argument and plays no sound.
/// </summary>
public class TargetCenterAddBuffNoSelf : SkillBuffHandleBase
{
	public TargetCenterAddBuffNoSelf ()
	{
	}

	public override void ReleaseSkill (int multiCount)
	{
		base.ReleaseSkill (multiCount);
		int AddBuffResutl = 0;
		AddBuffResutl = skill.owner.DamageCalcLogic.AddUnitBuff (buffConfig, skill.GetSkilllevel (), skill.targetPos, skill.Area, skill.owner.Team, skill.BuffRate, skill.owner.MaxMarchNum, skill.owner.Id, removeBuffDamage, removeBuffDamageRate, false);
	}
}
