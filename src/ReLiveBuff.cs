/// <summary>
/// Revives the owner with a share of max life taken from the buff's ReLive result at the skill's
/// level.
/// </summary>
public class ReLiveBuff : SkillBuffHandleBase
{
	public ReLiveBuff ()
	{
	}

	public override void ReleaseSkill (int multiCount)
	{
		base.ReleaseSkill (multiCount);
		double  recoveryPercent = buffConfig.GetBuffResult (eBuffType.ReLive, skill.GetSkilllevel ())/100;
		if (recoveryPercent > 0) {
			// A result of 5000 gives 50, and 50*0.01 restores half of MaxLife.
			skill.owner.ReLiveToAddHp (recoveryPercent * 0.01 * skill.owner.MaxLife);
		}
	}
}
