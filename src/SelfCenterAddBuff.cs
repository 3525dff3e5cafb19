/// <summary>
/// Applies the buff to units within Area of the owner's position, passing 0 for both removal
/// values. For skill 1300021 it plays sound 1213 when AddUnitBuff returns more than zero.
/// </summary>
public class SelfCenterAddBuff : SkillBuffHandleBase
{
	public SelfCenterAddBuff ()
	{
	}

	public override void ReleaseSkill (int multiCount)
	{
		base.ReleaseSkill (multiCount);
		int AddBuffResutl = 0;
		AddBuffResutl = skill.owner.DamageCalcLogic.AddUnitBuff (buffConfig, skill.GetSkilllevel (), skill.owner.Position, skill.Area, skill.owner.Team, skill.BuffRate, skill.owner.MaxMarchNum, skill.owner.Id, 0, 0);
		
		if (AddBuffResutl > 0) {
			switch (skill.skillId) {
			case 1300021:
				skill.owner.BattleMsgMgr.AddSoundEffectMsg (1213);
				break;
			}
		}
	}
}
