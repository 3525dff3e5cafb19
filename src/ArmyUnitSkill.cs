/*
 * Implements an army unit's skill whose behaviour comes from one AtkSkillConfig loaded in Init.
 * Most overridden properties read straight from that config; Damage and MaxRange also mix in the
 * owner's attack, troop count and range buff. Init also picks the bullet, damage and buff handles
 * by the config's handle types, and each handle may be null. StartSkill snapshots several targets
 * and their positions when the skill hits more than one target. ReleaseSkill plays the attack
 * sound and fires normal-attack triggers before the base release runs.
 */
using FixedMath;

public class ArmyUnitSkill : UnitSkillBase
{
    /// <summary>
    /// Stays null until Init finds a config, and Dispose nulls it again. Most property getters
    /// dereference it, so a successful Init must come before any of them are read.
    /// </summary>
    AtkSkillConfig skillConfig;

    public ArmyUnitSkill(UnitBase owner) : base(owner)
    {
    }

    /// <summary>
    /// The maximum cooldown comes from cooldown_2, while Init seeds the current cooldown from
    /// cooldown_1, so the first cooldown can differ from later ones.
    /// </summary>
    public override float CooldownMax
    {
        get
        {
            return skillConfig.cooldown_2;
        }
    }

    public void Init(int skillId, eSkillType skillType)
    {
        skillConfig = BattleConfigStore.Instance.GetSkillConfig(skillId);
        // On a missing config the method returns early, leaving cooldown, type and all three
        // handles unset.
        if (skillConfig == null)
        {
            ShareUtils.LogError("No config For army skillId ====" + skillId);
            return;
        }
        cooldown = skillConfig.cooldown_1;
        SkillType = skillType;
        TriggerType = (eSkillTriggerType)skillConfig.triggerType;
        oneAttackTargetNum = skillConfig.targetNum;

        // The bullet handle and the damage handle are both chosen from skillHandelType, while the
        // buff handle uses buffHandelType; a null result just means that stage is skipped.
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

    /// <summary>
    /// Priority equals the skill id, so skills are ordered by their configured id.
    /// </summary>
    public override int CheckPriority
    {
        get
        {
            return skillId;
        }
    }

    public override double Damage
    {
        get
        {
                                // Scales with the square root of the troop count. For example, Atk
                                // 50, MaxMarchNum 100 and param 2 give 50 * 10 * 2 = 1000.
                                return owner.Atk * System.Math.Sqrt(owner.MaxMarchNum) * skillConfig.param;
        }
    }

    public override double DamageRate
    {
        get
        {
            return owner.DamageRate;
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
                                // The AddAtkDistance buff result is added as a flat amount to the
                                // configured range. For example, maxRange 8 with a buff result of
                                // 2 gives 10.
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
            // NormalAtk skills use animation 0; every other skill type uses 1.
            return (SkillType == eSkillType.NormalAtk) ? 0 : 1;
        }
    }

    public override TargetType TargetType
    {
        get
        {
            return (TargetType)(skillConfig.targetType);
        }
    }

    public override int BulletId
    {
        get { return skillConfig.bullet; }
    }


    public override double BuffRate { get; protected set; }

    public override bool IsHealthSkill()
    {
        // This check and IsHelpSkill match the same single skill id, so they agree for every
        // skill.
        return skillId == 30111;
    }

    public override bool IsHelpSkill()
    {
        return skillId == 30111;
    }

    public override int GetSkilllevel()
    {
        return skillLevel;
    }

    public override void StartSkill()
    {
        base.StartSkill();
        // Both multi-target arrays are cleared on every start, so targets from an earlier cast
        // never carry into a single-target cast.
        multTargetIds = null;
        multTargetPos = null;
        // Multi-target selection runs only when the config allows more than one target and the
        // skill is not the help skill, which keeps one target.
        if (oneAttackTargetNum > 1)
        {
            // 特殊处理 给治疗用的 1个目标
            if (!IsHelpSkill())
            {
                multTargetIds = owner.TargetFindingMgr.FindMultAttackTarget(owner, TargetType, (Fix32)MaxRange, oneAttackTargetNum);
                if (multTargetIds != null)
                {
                    multTargetPos = new Vector2F[multTargetIds.Length];
                    for (int i = 0; i < multTargetIds.Length; i++)
                    {
                        // Positions are captured once at skill start, so they do not follow
                        // targets that move during the cast.
                        multTargetPos[i] = owner.GetBattleService().GetUnit(multTargetIds[i]).Position;
                    }
                }
            }
        }

        // A sound id of 0 means no start sound.
        if (skillConfig.startSound != 0)
        {
            owner.BattleMsgMgr.AddSoundEffectMsg(skillConfig.startSound);
        }
    }

    public override void ReleaseSkill(int multiCount)
    {
        if (skillConfig.atkSound != 0)
        {
            owner.BattleMsgMgr.AddSoundEffectMsg(skillConfig.atkSound);
        }

        // Normal-attack triggers are checked before the base release, so skills they set off are
        // queued ahead of this attack's own release work.
        if (SkillType == eSkillType.NormalAtk)
        {
            owner.SkillMgr.CheckTriggerSkill(eSkillTriggerType.NormalAttack);
        }

        base.ReleaseSkill(multiCount);
    }

    /// <summary> 给目标单个施加给自己Buff(也可能是自己自己给自己加Buff) </summary>
    public override int UnitBuff()
    {
        // Returns the configured buff id, or 0 when no buff config exists. A buff-only skill also
        // calls ResetCooldown here, as a side effect of reading the id.
        BuffConfig buffConfig = BattleConfigStore.Instance.GetBuffConfig(skillConfig.buff);
        if (buffConfig != null)
        {
            if (buffConfig.onlyBuff)
            {
                ResetCooldown();
            }

            return buffConfig.id;
        }
        return 0;
    }

    /// <summary> 给自己施加范围Buff </summary>
    protected void RangeBuff()
    {
    }

    public override void Dispose()
    {
        // The base cleanup runs first, before the config it may read is cleared.
        base.Dispose();
        skillConfig = null;
    }
}
