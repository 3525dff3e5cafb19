/// <summary>
/// After the base release, reads a level (the skill's own level for skill 1300184) and the owner's
/// caller count.
/// </summary>
public class SummonBuff : SkillBuffHandleBase
{
	public SummonBuff ()
	{
	}

	public override void ReleaseSkill (int multiCount)
	{
		base.ReleaseSkill (multiCount);

		int level = skill.owner.OwnerLevel;
		if (skill.skillId == 1300184) {
			level = skill.GetSkilllevel ();
		}

		int callerNum = skill.owner.GetNumberCallForOwner ();
	}
}
