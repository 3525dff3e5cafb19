/*
 * Shared base for unit skills. It holds the owner, cooldown, level, the chosen target, any picked
 * targets, and up to three handles (buff, bullet, damage) that subclasses create. OnUpdate counts
 * the cooldown down, ResetCooldown refills it from CooldownMax, and SetSkillTarget records the
 * target before a release. ReleaseSkill runs the buff handle, then the bullet handle, then the
 * damage handle, fanning the last two out over multTargetIds when present and clearing those ids
 * once used. Dispose tears down every handle and the owner reference.
 */
using FixedMath;

public abstract class UnitSkillBase
{
    /// <summary>
    /// Time left before the skill is ready. OnUpdate counts it down and it can go below zero;
    /// HeroUnitSkill.ActiveSkillAI treats any value above zero as not ready.
    /// </summary>
    public float cooldown;
    /// <summary>
    /// Targets picked for a multi-target cast; null means a single target, passed to the handles as
    /// -1.
    /// </summary>
    protected int[] multTargetIds;
    protected FixedMath.Vector2F[] multTargetPos;
    protected int skillLevel;
    protected SkillBuffHandleBase buffHandle;
    protected SkillBulletHandleBase bulletHandle;
    protected SkillDamageHandleBase damageHandle;		
    /// <summary>
    /// Multiplier that HeroUnitSkill applies to atkType 0 damage; the default of 1 leaves damage
    /// unchanged.
    /// </summary>
    private int endBuffRate = 1;

    public UnitSkillBase(UnitBase owner)
    {
        this.owner = owner;
        this.cooldown = 0;
        skillLevel = 1;
        // One target per attack until a subclass picks more.
        oneAttackTargetNum = 1;
    }

    public UnitBase owner 
    {
        get;
        protected set;
    }

    /// <summary>
    /// 技能id
    /// </summary>
    public abstract int skillId
    {
        get;
    }

    public abstract int CheckPriority
    {
        get;
    }

    /// <summary>
    /// 目标Unitid，每次技能释放前检测赋值
    /// </summary>
    public int targetUnitId
    {
        get;
        protected set;
    }

    public int oneAttackTargetNum
    {
        get;
        protected set;
    }

    public int[] MultTargetIds
    {
        get
        {
            return multTargetIds;
        }
        set
        {
            multTargetIds = value;
        }
    }

    public abstract double Damage
    {
        get;
    }
    public abstract double DamageRate
    {
        get;
    }

    /// <summary>
    /// 目标位置，每次技能释放前检测赋值
    /// </summary>
    public Vector2F targetPos
    {
        get;
        protected set;
    }

    public abstract float MinRange
    {
        get;
    }

    public abstract float MaxRange
    {
        get;
    }

    public abstract float Area
    {
        get;
    }

    public abstract float Front
    {
        get;
    }

    public abstract float MultAttackWaitTime
    {
        get;
    }

    public abstract int AttackCount
    {
        get;
    }

    public abstract float Back
    {
        get;
    }

    public abstract int SkillAnim
    {
        get;
    }

    public abstract float CooldownMax
    {
        get;
    }

    public abstract TargetType TargetType
    {
        get;
    }

    public abstract int BulletId
    {
        get;
    }

    public abstract double BuffRate
    {
        get;
        protected set;
    }

    public eSkillType SkillType
    {
        get;
        protected set;
    }
    
    public virtual eSkillTriggerType TriggerType
    {
        get;
        protected set;
    }

    public virtual int EndBuffRate
    {
        get
        {
            return endBuffRate;
        }
        set
        {
            endBuffRate = value;
        }
    }

    public virtual bool IsTriggerSkillPlayAnim
    {
        get
        {
            // A SkillAnim of -1 means no animation.
            return SkillAnim != -1;
        }
    }

    public virtual double SkillLevelDamage
    {
        get
        {
            return 0;
        }
    }

    /// <summary>
    /// 设置技能目标
    /// </summary>
    /// <param name="targetId"></param>
    /// <param name="targetPos"></param>
    public void SetSkillTarget(int targetId, Vector2F targetPos)
    {
        this.targetUnitId = targetId;
        this.targetPos = targetPos;
    }

    /// <summary>
    /// 得到释放技能的朝向
    /// </summary>
    /// <returns></returns>
    public Vector2F GetAttackDir()
    {
        // Not normalized: the vector runs from the owner to the stored target position, so its
        // length is the distance between them.
        return targetPos - owner.Position;
    }

    public virtual void OnUpdate(float delta, float attackSpeedRate)
    {
        // Only normal attacks scale with attack speed: delta 0.1 at rate 1.5 removes 0.15, while
        // other skills lose just 0.1.
        if (SkillType == eSkillType.NormalAtk)
        {
            cooldown -= delta * attackSpeedRate;
        }
        else
        {
            cooldown -= delta;
        }
    }

    public virtual void ResetCooldown()
    {
        cooldown = CooldownMax;
    }

    public virtual bool IsSelfCentered
    {
        get
        {
            return false;
        }
    }

    public virtual void StartSkill()
    {

    }

    public virtual void ReleaseSkill(int multiCount)
    {
        if (buffHandle != null)
        {
            // The buff handle runs first, before any bullet or damage.
            buffHandle.ReleaseSkill(multiCount);
        }
        if (bulletHandle != null)
        {
            // Each picked target gets its own bullet call; without picked targets, a single call
            // is made with -1.
            if (multTargetIds != null)
            {
                foreach (int targetId in multTargetIds)
                {
                    bulletHandle.ReleaseSkill(multiCount, targetId);
                }
            }
            else
            {
                bulletHandle.ReleaseSkill(multiCount, -1);
            }
            // The ids are cleared after the bullet handle runs, unless a damage handle still
            // needs the picked targets.
            if (damageHandle == null)
            {
                multTargetIds = null;
            }
        }
        if (damageHandle != null)
        {
            if (multTargetIds != null)
            {
                foreach (int targetId in multTargetIds)
                {
                    damageHandle.ReleaseSkill(multiCount, targetId);
                }
            }
            else
            {
                damageHandle.ReleaseSkill(multiCount, -1);
            }
            // Ids are cleared after use, so a later release without a new StartSkill falls back to
            // a single target.
            multTargetIds = null;
        }
    }

    public virtual void ReleaseReflectSkill(double damage) {}
    public virtual void ClearUnitBuff() {}
    public virtual void ClearMultAttackRecord(){}
    public virtual void MultAttackSkillRelease() { }
    public virtual void AddBuffToOwner() { }

    public void ShootBullet(BulletAttribute bulletAttribute)
    {
        owner.ShootBullet(bulletAttribute);
    }

    public virtual int GetSkilllevel()
    {
        return 0;
    }

    public virtual double BuffAddRite()
    {
        return 1;
    }
    public virtual int UnitBuff()
    {
        return 0;
    }
    public virtual double GetSkillDamage()
    {
        return 0;
    }
    public virtual double GetSkillDamageRate()
    {
        return 0;
    }
    public virtual float GetSkillArea() 
    {
        return 0;
    }

    public virtual bool IsHealthSkill()
    {
        return false;
    }

    /// <summary>
    /// ai加满血标记
    /// </summary>
    /// <returns></returns>
    public virtual bool IsHelpSkill()
    {
        return false;
    }

    public virtual bool IsNeedRecordDamageByTime
    {
        get
        {
            return false;
        }
    }

    public virtual void RecordDamage(double damage, float time)
    {
        if (damageHandle != null)
        {
            damageHandle.RecordDamage(damage, time);
        }
    }

    public virtual void Dispose()
    {
        // Each handle drops its skill reference and is nulled here, and owner is cleared last.
        if (buffHandle != null)
        {
            buffHandle.Dispose();
            buffHandle = null;
        }
        if (bulletHandle != null)
        {
            bulletHandle.Dispose();
            bulletHandle = null;
        }
        if (damageHandle != null)
        {
            damageHandle.Dispose();
            damageHandle = null;
        }
        owner = null;
    }
}
