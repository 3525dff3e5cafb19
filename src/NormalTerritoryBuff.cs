/*
 * Releases a skill as an area buff sized by the skill's Area and centred on either the owner or
 * the skill's target position.
 */
using FixedMath;

public class NormalTerritoryBuff : SkillBuffHandleBase
{
    public NormalTerritoryBuff() { }

    public override void ReleaseSkill(int multiCount)
    {
        base.ReleaseSkill(multiCount);
        // IsSelfCentered uses the owner's current position; otherwise the target position chosen
        // for the skill is used.
        Vector2F pos = skill.IsSelfCentered ? skill.owner.Position : skill.targetPos;
        skill.owner.DamageCalcLogic.AddTerritoryBuff(
            skill.owner.MaxMarchNum, skill.owner.Id, buffConfig,
            skill.GetSkilllevel(), pos, skill.Area, skill.owner.Team, skill.BuffRate
            );
    }
}
