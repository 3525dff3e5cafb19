/*
 * Base for the buff side of a skill. GetHandle builds a subclass from eSkillBuffHandleType, Init
 * binds it to its skill, and ReleaseSkill caches that skill's buff config and refreshes the values
 * subclasses use. An unlisted type yields null, which the skill treats as having no buff handle.
 */
using FixedMath;

public abstract class SkillBuffHandleBase
{
    protected UnitSkillBase skill;
    /// <summary>
    /// Cached on the first lookup in ReleaseSkill and cleared in Dispose.
    /// </summary>
    protected BuffConfig buffConfig = null;
    protected double buffRate;
    protected double removeBuffDamage;
    protected double removeBuffDamageRate;
    protected SkillBuffHandleBase() { }
    public void Init(UnitSkillBase skill)
    {
        this.skill = skill;
    }

    public static SkillBuffHandleBase GetHandle(eSkillBuffHandleType type)
    {
        switch (type)
        {          
            case eSkillBuffHandleType.NormalTerritoryBuff:
                return new NormalTerritoryBuff();
            case eSkillBuffHandleType.OnlyOneTimeUnitBuff:
                return new OnlyOneTimeTerritoryBuff();
            case eSkillBuffHandleType.AddBuffTotarget:
                return new AddBuffTotarget();
            case eSkillBuffHandleType.AddBuffToOwner:
                return new AddBuffToOwner();
            case eSkillBuffHandleType.SelfCenterAddBuff:
                return new SelfCenterAddBuff();
            case eSkillBuffHandleType.TargetCenterAddBuff:
                return new TargetCenterAddBuff();
            case eSkillBuffHandleType.SummonBuff:
                return new SummonBuff();
            case eSkillBuffHandleType.ReLiveBuff:
                return new ReLiveBuff();
            case eSkillBuffHandleType.TargetCenterAddBuffNoSelf:
                return new TargetCenterAddBuffNoSelf();          
        }

        return null;
    }

    public virtual void ReleaseSkill(int multiCount)
    {
        if (buffConfig == null)
        {
            buffConfig = BattleConfigStore.Instance.GetBuffConfig(skill.UnitBuff());
        }
        // BuffRemove trigger damage is converted from ten-thousandths and scaled by march size:
        // 5000 / 10000 × 100 = 50. The rate on the next line is multiplied by march size without
        // that division.
        removeBuffDamage = skill.owner.SkillMgr.GetTriggerSkillDamage(eSkillTriggerType.BuffRemove) / 10000 * skill.owner.MaxMarchNum;
        removeBuffDamageRate = skill.owner.SkillMgr.GetTriggerSkillDamageRate(eSkillTriggerType.BuffRemove) * skill.owner.MaxMarchNum;
    }

    public virtual void Dispose()
    {
        skill = null;
        buffConfig = null;
    }
}
