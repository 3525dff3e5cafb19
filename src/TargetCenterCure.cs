/// <summary>
/// Heals units within Area of skill.targetPos, then runs the owner's SkillAtkDone trigger check,
/// and adds a scene effect for skills 30111 and 1300231.
/// </summary>
public class TargetCenterCure : SkillDamageHandleBase
{
	public TargetCenterCure ()
	{

	}

	public override void ReleaseSkill (int multiCount, int forceTargetId)
	{
		base.ReleaseSkill (multiCount, forceTargetId);

		skill.owner.DamageCalcLogic.ComputeAoeCure (skill.targetPos, skill.Area, skill.Damage, skill.DamageRate, skill.owner.Team, skill.TargetType);
		// The trigger check follows the cure on every release, whatever the skill id.
		skill.owner.SkillMgr.CheckTriggerSkill (eSkillTriggerType.SkillAtkDone);
		if (skill.skillId == 30111) {
			skill.owner.BattleMsgMgr.AddEffectToSceneMsg ("Eft_pugong", skill.targetPos, 0f);
		}
		if (skill.skillId == 1300231) {
			skill.owner.BattleMsgMgr.PlayUnitPosEffectMsg (skill.owner.Id, skill.targetPos, "Eft_Hero23_skill01");
		}
	}
}
