/*
 * Releases a skill by applying its configured buff to the skill's target unit, with the caster
 * recorded as the buff's source.
 */
using FixedMath;

// 添加自己给目标
public class AddBuffTotarget : SkillBuffHandleBase
{
    public AddBuffTotarget() { }

    public override void ReleaseSkill(int multiCount)
    {
        base.ReleaseSkill(multiCount);

        // This BuffOverlay trigger query runs before the null check, so it happens even when
        // buffConfig is missing; its return value is not used.
        skill.owner.SkillMgr.GetTriggerSkillDamage(eSkillTriggerType.BuffOverlay);

        if (buffConfig == null)
        {
            ShareUtils.LogError("AddBuffTotarget.ReleaseSkill  buffConfig is null");
            return;
        }

        // One specific buff config id also shows a scene effect at the skill's target position.
        if (buffConfig.id == 1300121)
        {
            skill.owner.BattleMsgMgr.AddEffectToSceneMsg("Eft_hudunfanwei", skill.targetPos, 0);
        }

        // Unlike AddBuffToOwner, this passes removeBuffDamage and removeBuffDamageRate from the
        // base handler instead of zeros.
        skill.owner.DamageCalcLogic.AddSingleUnitBuff(
            buffConfig, skill.GetSkilllevel(), skill.targetUnitId, skill.owner.Team, skill.BuffRate,
             skill.owner.MaxMarchNum, skill.owner.Id, removeBuffDamage, removeBuffDamageRate);
    }
}
