/// <summary>
/// Applies the buff to units within Area of skill.targetPos, passing the removal damage values. For
/// skill 1300021 it plays sound 1213 when AddUnitBuff returns more than zero.
/// </summary>
public class TargetCenterAddBuff : SkillBuffHandleBase
{
	public TargetCenterAddBuff ()
	{

	}

	public override void ReleaseSkill (int multiCount)
	{
		base.ReleaseSkill (multiCount);
		int AddBuffResutl = 0;
		AddBuffResutl = skill.owner.DamageCalcLogic.AddUnitBuff (buffConfig, skill.GetSkilllevel (), skill.targetPos, skill.Area, skill.owner.Team, skill.BuffRate, skill.owner.MaxMarchNum, skill.owner.Id, removeBuffDamage, removeBuffDamageRate);
		if (AddBuffResutl > 0) {
			switch (skill.skillId) {
			case 1300021:
				skill.owner.BattleMsgMgr.AddSoundEffectMsg (1213);
				break;
			}
		}
	}
}
