/*
 * Releases a skill by applying its configured buff to the casting unit itself, with the owner as
 * both target and source.
 */
using FixedMath;

public class AddBuffToOwner : SkillBuffHandleBase
{
    public AddBuffToOwner() { }

    public override void ReleaseSkill(int multiCount)
    {
        base.ReleaseSkill(multiCount);

        skill.owner.DamageCalcLogic.AddSingleUnitBuff(
            buffConfig, skill.GetSkilllevel(), skill.owner.Id, skill.owner.Team, skill.BuffRate, skill.owner.MaxMarchNum
            , skill.owner.Id, 0d, 0d); 
    }
}
