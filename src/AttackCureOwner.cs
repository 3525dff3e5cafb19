/// <summary>
/// Heals the skill's owner by id, using the skill's damage value as the cure amount, and for skill
/// 1300312 also places a named effect at the owner's position.
/// </summary>
public class AttackCureOwner : SkillDamageHandleBase
{
	public AttackCureOwner ()
	{
	}

	public override void ReleaseSkill (int multiCount, int forceTargetId)
	{
		base.ReleaseSkill (multiCount,forceTargetId);
		skill.owner.DamageCalcLogic.ComputeSingleCure (skill.owner.Id, skill.Damage, skill.DamageRate, skill.owner.Team, skill.TargetType);
		if (skill.skillId == 1300312) {
			skill.owner.BattleMsgMgr.AddEffectToSceneMsg ("Eft_Hero31_skill02", skill.owner.Position, 0);
		}
	}
}
