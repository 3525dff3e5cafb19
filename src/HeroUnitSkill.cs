/*
 * Drives a hero's skill from a HeroSkillConfig row. Init loads the config and the per-level
 * damage, sets the starting cooldown, and builds bullet, damage and buff handles chosen by config
 * type; most properties then read straight from that config. ActiveSkillAI takes the owner's
 * current target once the cooldown has run out and the target is in range, and StartSkill may
 * gather several targets. ReleaseSkill sets BuffRate and then hands off to the base class, which
 * runs the handles in turn. Damage and buff rates scale by the owner's colorParam, which only
 * HeroUnit and MonsterHeroUnit owners supply; any other owner uses 1.
 */
using FixedMath;
using System;
using System.Collections.Generic;

/// <summary>
/// 英雄技能
/// </summary>
public class HeroUnitSkill : UnitSkillBase
{
    /// <summary>
    /// Null until Init finds a config, and nearly every property dereferences it, so Init must
    /// succeed before the skill is used.
    /// </summary>
    private HeroSkillConfig skillConfig;
    /// <summary>
    /// Damage for this skill at skillLevel, fetched in Init; Damage and SkillLevelDamage both build
    /// on it.
    /// </summary>
    private double skillLvDamage;

    public HeroUnitSkill(UnitBase owner) : base(owner){}

    public override float CooldownMax
    {
        get
        {
            // cooldown_2 is the full reload that ResetCooldown applies, while Init starts the
            // skill at cooldown_1.
            return skillConfig.cooldown_2;
        }
    }

    public override bool IsSelfCentered
    {
        get
        {
            return skillConfig.selfCentered == 1;
        }
    }

    public int OwnerUnitId
    {
        get
        {
            return owner.Id;
        }
    }

    public bool ActiveSkillRelease
    {
        get;
        set;
    }

    /// <summary>
    /// Unit ids handed to ComputeAoeDamage on every wave of MultAttackSkillRelease. Only
    /// ClearMultAttackRecord empties the set, so whatever it holds carries over between waves until
    /// then.
    /// </summary>
    private HashSet<int> hasDamageUnits = new HashSet<int>();

    /// <summary>
    /// 主动技能AI
    /// </summary>
    public void ActiveSkillAI()
    {
        // Skips while a release is already flagged, or while the cooldown that OnUpdate counts
        // down is still above zero.
        if (ActiveSkillRelease || cooldown > 0)
        {
            return;
        }
        if (owner.Target != null)
        {
            // Distance to the owner's TargetPosition, checked against MaxRange, which includes any
            // AddAtkDistance buff.
            float distane = (float)(owner.Position - owner.TargetPosition).Magnitude;
            if (distane <= this.MaxRange)
            {
                SetSkillTarget(owner.Target.Id, owner.TargetPosition);
                // This only records the target and raises the flag; nothing in this method
                // releases the skill or clears the flag.
                ActiveSkillRelease = true;
            }
        }
    }

    public void Init(int skillId, int level, eSkillType skillType)
    {
        skillLevel = level;
        // The level damage is fetched before the null check, so it is read even when the config
        // lookup fails.
        skillConfig = BattleConfigStore.Instance.GetHeroSkillConfig(skillId);
        skillLvDamage = BattleConfigStore.Instance.GetHeroSkillLvDamage(skillId, level);
        if (skillConfig == null)
        {
            ShareUtils.LogError("get hero config error");
            // On a missing config the method stops before cooldown, types and handles are set, so
            // all three handles stay null.
            return;
        }
        cooldown = skillConfig.cooldown_1;
        SkillType = skillType;
        TriggerType = (eSkillTriggerType)skillConfig.triggerType;
        // Bullet and damage handles are both chosen by skillHandelType. Each factory returns null
        // for values outside its own switch, and the base ReleaseSkill skips a null handle.
        bulletHandle = SkillBulletHandleBase.GetHandle(skillConfig.skillHandelType);
        if (bulletHandle != null)
        {
            bulletHandle.Init(this);
        }
        damageHandle = SkillDamageHandleBase.GetHandle(skillConfig.skillHandelType);
        if (damageHandle != null)
        {
            damageHandle.Init(this);
        }
        buffHandle = SkillBuffHandleBase.GetHandle(skillConfig.buffHandelType);
        if (buffHandle != null)
        {
            buffHandle.Init(this);
        }
    }

    public override int skillId
    {
        get
        {
            return skillConfig.skillId;
        }
    }

    public override int CheckPriority
    {
        get
        {
            // Priority equals the skill id, so skills are ordered purely by id number.
            return skillId;
        }
    }

    public override double Damage
    {
        get
        {
            // For atkType 0, damage is level damage × colorParam × EndBuffRate ×
            // sqrt(MaxMarchNum); for example, 100 × 1.2 × 1 × sqrt(400) = 2400. Any other atkType
            // returns the raw level damage.
            double colorParam = 1;
            double skillDamage = skillLvDamage;
            //普攻
            if (skillConfig.atkType == 0)
            {
                if (owner is HeroUnit)
                {
                    HeroUnit hero = owner as HeroUnit;
                    colorParam = hero.colorParam;
                }
                else if (owner is MonsterHeroUnit)
                {
                    MonsterHeroUnit hero = owner as MonsterHeroUnit;
                    colorParam = hero.colorParam;
                }
                skillDamage = (skillLvDamage * colorParam) * EndBuffRate;
                return (skillDamage) * Math.Sqrt(owner.MaxMarchNum);
            }
            return skillDamage;
        }
    }


    public override double SkillLevelDamage
    {
        get
        {
           return skillLvDamage;
        }
    }

    public override double DamageRate
    {
        get
        {
            // For atkType 0 this returns the owner's DamageRate whatever the owner type; any other
            // atkType gives 1.
            double damageRate = 1;
            //普攻
            if (skillConfig.atkType == 0)
            {
                if (owner is HeroUnit)
                {
                    HeroUnit hero = owner as HeroUnit;
                    damageRate = owner.DamageRate;
                }
                else if (owner is MonsterHeroUnit)
                {
                    MonsterHeroUnit hero = owner as MonsterHeroUnit;
                    damageRate = owner.DamageRate;
                }
                else
                {
                    damageRate = owner.DamageRate;
                }
            }
            return (damageRate);
        }
    }

    public override float MinRange
    {
        get
        {
            return skillConfig.minRange;
        }
    }

    public override float MaxRange
    {
        get
        {
            // Config range plus the owner's total AddAtkDistance buff, so the range grows with
            // that buff.
            return skillConfig.maxRange + (float)owner.BuffMgr.GetBuffResult(eBuffType.AddAtkDistance);
        }
    }

    public override float Area
    {
        get
        {
            return skillConfig.area;
        }
    }

    public override float Front
    {
        get
        {
            return skillConfig.front;
        }
    }

    public override float MultAttackWaitTime
    {
        get
        {
            return skillConfig.wait;
        }
    }

    public override int AttackCount
    {
        get
        {
            return skillConfig.times;
        }
    }

    public override float Back
    {
        get
        {
            return skillConfig.back;
        }
    }

    public override int SkillAnim
    {
        get
        {
            return skillConfig.anim;
        }
    }

    public override TargetType TargetType
    {
        get
        {
            return (TargetType)skillConfig.targetType;
        }
    }

    public override int BulletId
    {
        get
        {
            return skillConfig.bullet;
        }
    }

    public override double BuffRate
    {
        get;
        protected set;
    }

    public override void StartSkill()
    {
        // A sound id of 0 counts as unset and plays nothing.
        if (skillConfig.speechSound != 0)
        {
            owner.BattleMsgMgr.AddSoundEffectMsg(skillConfig.speechSound);
        }

        if (skillConfig.startSound != 0)
        {
            owner.BattleMsgMgr.AddSoundEffectMsg(skillConfig.startSound);  
        }
        // Clears targets left from a previous cast, so ReleaseSkill falls back to a single target
        // (-1) unless new ones are found below.
        multTargetIds = null;
        multTargetPos = null;
        int targetNum = 0;
        //技能选取目标数量配置
        if (skillConfig.targetNum > 1)
        {
            targetNum = skillConfig.targetNum;
        }
        // A config targetNum of 0 or 1 means a single target; only larger values pick several
        // targets within MaxRange.
        if (targetNum > 1)
        {
            oneAttackTargetNum = targetNum;
            multTargetIds = owner.TargetFindingMgr.FindMultAttackTarget(owner, this.TargetType, (Fix32)MaxRange, oneAttackTargetNum);
            if (multTargetIds != null)
            {
                multTargetPos = new Vector2F[multTargetIds.Length];
                for (int i = 0; i < multTargetIds.Length; ++i)
                {
                    // Positions are captured at skill start, so later movement of the targets does
                    // not change them.
                    multTargetPos[i] = owner.GetBattleService().GetUnit(multTargetIds[i]).Position;
                }
            }
        }
    }

    public override void ReleaseSkill(int multiCount)
    {
        if (skillConfig.atkSound != 0)
        {
            owner.BattleMsgMgr.AddSoundEffectMsg(skillConfig.atkSound);
        }
        BuffConfig buffConfig = BattleConfigStore.Instance.GetBuffConfig(skillConfig.buff);
        double colorParam = 1;
        if (owner is HeroUnit)
        {
            HeroUnit hero = owner as HeroUnit;
            colorParam = hero.colorParam;
        }
        else if (owner is MonsterHeroUnit)
        {
            MonsterHeroUnit hero = owner as MonsterHeroUnit;
            colorParam = hero.colorParam;
        }
        // BuffRate is recomputed on each release: 1 by default, and for atkType 1 it is colorParam
        // × (1 + AtkPerAdd / 10000). It is set before base.ReleaseSkill, so the handles run there
        // see this cast's value.
        BuffRate = 1; 
        if (skillConfig.atkType == 1)
        {
            BuffRate = colorParam * (1 + owner.additionData.AtkPerAdd / 10000);
        }

        base.ReleaseSkill(multiCount);
    }

    public override void ReleaseReflectSkill(double damage)
    {
        // Damage is read as a ratio in ten-thousandths and then as a percentage. For example, 1000
        // incoming damage with Damage 5000 gives 1000 × 0.5 / 100 = 5.
        double reflectDamage = damage * (Damage / 10000) / 100;
        owner.DamageCalcLogic.ComputeReflectDamage(owner.Id, targetUnitId, reflectDamage, DamageRate, owner.Team, TargetType, false, false);
    }

    public override void ClearUnitBuff()
    {
        BuffConfig buffConfig = BattleConfigStore.Instance.GetBuffConfig(skillConfig.buff);
        // Only area-based unit buffs are removed; any other buff group, or a zero area, skips the
        // removal.
        if (buffConfig != null && buffConfig.group == eBuffGroup.UnitBuff && this.Area > 0)
        {
            owner.DamageCalcLogic.RemoveUnitBuff(buffConfig, skillLevel, owner.Position, Area, owner.Team, owner.Id);
        }
    }

    public override void ClearMultAttackRecord()
    {
        hasDamageUnits.Clear();
    }

    public override void MultAttackSkillRelease()
    {
        // Each wave deals area damage around the owner's own position. The returned list is then
        // used to apply the buff and to pick a hit sound.
        List<UnitBase> targetList = owner.DamageCalcLogic.ComputeAoeDamage(owner.Id, owner.Position, Area, Damage, DamageRate, owner.Team, this.TargetType, hasDamageUnits, skillConfig.bullet);
        BuffConfig buffConfig = BattleConfigStore.Instance.GetBuffConfig(skillConfig.buff);
        if (buffConfig != null)
        {
            foreach (var target in targetList)
            {
                // Targets in an immune state still take the damage above but do not get the buff.
                if (target != null && !target.BuffMgr.InImmuneState())
                {
                    target.BuffMgr.AddBuff(buffConfig, skillLevel, owner.Team, DamageRate, owner.MaxMarchNum, owner.Id, 0, 0, 1, false);
                }
            }
        }

        // A hit sound plays only when at least one unit was hit, and only for the skill ids
        // listed.
        if (targetList.Count > 0)
        {
            switch (skillId)
            {               
                case 1300051:
                    owner.BattleMsgMgr.AddSoundEffectMsg(1512);
                  break;
                case 1300091:
                    owner.BattleMsgMgr.AddSoundEffectMsg(1912);
                    break;
                case 1300101:
                    owner.BattleMsgMgr.AddSoundEffectMsg(2012);
                    break;
                default:
                    break;
            }
        }
    }

    public override void AddBuffToOwner()
    {
        BuffConfig buffConfig = BattleConfigStore.Instance.GetBuffConfig(skillConfig.buff);
        double colorParam = 1;
        if (owner is HeroUnit)
        {
            HeroUnit hero = owner as HeroUnit;
            colorParam = hero.colorParam;
        }
        else if (owner is MonsterHeroUnit)
        {
            MonsterHeroUnit hero = owner as MonsterHeroUnit;
            colorParam = hero.colorParam;
        }
        double buffRate = 1;        
        if (skillConfig.atkType == 1)
        {
            // Same formula ReleaseSkill uses for BuffRate, but kept local and applied to the
            // owner's own buff.
            buffRate = colorParam * (1 + owner.additionData.AtkPerAdd / 10000);
        }

        owner.BuffMgr.AddBuff(buffConfig, skillLevel, owner.Team, buffRate, owner.MaxMarchNum, owner.Id, 0, 0, 1, false);
    }

    public override int GetSkilllevel()
    {
        return skillLevel;
    }

    public override double BuffAddRite()
    {
        double buffRate = 1;
        BuffConfig buffConfig = BattleConfigStore.Instance.GetBuffConfig(skillConfig.buff);
        double colorParam = 1;
        if (owner is HeroUnit)
        {
            HeroUnit hero = owner as HeroUnit;
            colorParam = hero.colorParam;
        }
        else if (owner is MonsterHeroUnit)
        {
            MonsterHeroUnit hero = owner as MonsterHeroUnit;
            colorParam = hero.colorParam;
        }
        // Unlike ReleaseSkill and AddBuffToOwner, the rate stays 1 here when the skill has no buff
        // config.
        if (buffConfig != null)
        {
            if (skillConfig.atkType == 1)
            {
                buffRate = colorParam * (1 + owner.additionData.AtkPerAdd / 10000);
            }
        }
        return buffRate;
    }

    public override int UnitBuff()
    {
        BuffConfig buffConfig = BattleConfigStore.Instance.GetBuffConfig(skillConfig.buff);
        if (buffConfig != null)
        {
            //只有buff的技能需要重置cd
            if (buffConfig.onlyBuff == true)
            {
                // Looking up the buff id also resets the cooldown of buff-only skills, so any
                // caller triggers that side effect. SkillBuffHandleBase makes this call while its
                // cached buff config is still null.
                ResetCooldown();
            }
            return buffConfig.id;
        }
        // 0 signals that the skill has no buff.
        return 0;
    }

    public override double GetSkillDamage()
    {
        return Damage;
    }

    public override double GetSkillDamageRate()
    {
        return DamageRate;
    }

    public override float GetSkillArea()
    {
        return Area;
    }

    public override bool IsHelpSkill()
    {
        // Membership is a fixed list of four skill ids; any other id returns false.
        return this.skillId == 1300041 || this.skillId == 1300121 || this.skillId == 1300181 || this.skillId == 1300231;
    }

    public override bool IsNeedRecordDamageByTime
    {
        get
        {
            // Delegates to the damage handle; without one the answer is false.
            if (damageHandle != null && damageHandle.NeedRecordDamageByTime())
            {
                return true;
            }
            return false;
        }
    }

    public override void Dispose()
    {
        // Base disposal releases the handles and the owner before the config is dropped.
        base.Dispose();
        skillConfig = null;
    }
}
