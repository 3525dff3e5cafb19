/// <summary>
/// Base for the damage side of a skill. GetHandle maps eSkillHandleType values to twelve subclasses
/// and returns null for any other value; Init binds the handle to its skill and Dispose drops that
/// reference. The default ReleaseSkill and RecordDamage do nothing, and NeedRecordDamageByTime
/// returns false, so a subclass acts only where it overrides them. UnitSkillBase.ReleaseSkill calls
/// ReleaseSkill once per picked target, or once with -1 when none were picked. HeroUnitSkill
/// forwards IsNeedRecordDamageByTime here.
/// </summary>
public abstract class SkillDamageHandleBase
{
    protected UnitSkillBase skill;
    protected SkillDamageHandleBase() { }
    public void Init(UnitSkillBase skill)
    {
        this.skill = skill;
    }

    public static SkillDamageHandleBase GetHandle(eSkillHandleType type)
    {
        switch (type)
        {
            case eSkillHandleType.SectorDamage:
                return new SectorDamage();
            case eSkillHandleType.SelfCenteredDamage:
                return new SelfCenteredDamage();
            case eSkillHandleType.TargetCenteredDamage:
                return new TargetCenteredDamage();
            case eSkillHandleType.RectangularDamage:
                return new RectangularDamage();
            case eSkillHandleType.SuckBloodSingle:
                return new SuckBloodSingle();
            case eSkillHandleType.SingleDamage:
                return new SingleDamage();
            case eSkillHandleType.TargetCenterCure:
                return new TargetCenterCure();
            case eSkillHandleType.TargetDirRectangularDamage:
                return new TargetDirRectangularDamage();
            case eSkillHandleType.FarthestdisInSectorDamage:
                return new FarthestdisInSectorDamage();
            case eSkillHandleType.AttackCureOwner:
                return new AttackCureOwner();
            case eSkillHandleType.RecordDamageAndAttackTarget:
                return new RecordDamageAndAttackTarget();
            case eSkillHandleType.SummonUnit:
                return new SummonUnitHandler();
        }
        return null;
    }
    public virtual void ReleaseSkill(int multiCount, int forceTargetId)
    {
       
    }

    public virtual bool NeedRecordDamageByTime()
    {
        return false;
    }

    public virtual void RecordDamage(double damage, float time)
    {
        
    }

    public virtual void Dispose()
    {
        skill = null;
    }
}
