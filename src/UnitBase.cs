/*
 * Holds the state and per-frame behaviour shared by battle units: identity, team, position, life,
 * speed, and the managers for skills, buffs, extra movement and unit states. Init must run first
 * to bind the BattleService and build the managers. SetData then registers the unit with the
 * steering service, and StartBattle puts the state machine into Idle. Each frame, OnUpdate drives
 * states, skills and movement, applies queued reflected damage and counts down an optional life
 * timer, while OnUpdateBuff advances buffs separately. Incoming damage is scaled by
 * BeDamageAddRate, passes through shield and death checks, and every life change is reported
 * through BattleMsgMgr.
 */
using System;
using FixedMath;

public abstract class UnitBase
{
    /// <summary>
    /// Set in Init and nulled at the end of Dispose. Many members reach the battle through it, so
    /// they must not be used before Init or after Dispose.
    /// </summary>
    protected BattleService battleService;
    ///<summary>unitId 是唯一的，无论是士兵还是单位 id 由 C# 生成如 10001 10002 （前 5 位跟配置表id相关后面 5 位递增）</summary>
    protected int unitId;

    /// <summary>
    /// Built by IntiFSM during Init. Unit state reads and changes all go through it.
    /// </summary>
    protected FSM unitFSM;

    /// <summary>
    /// Starts at -1, so the first ChangeAction call with any non-negative action is always sent.
    /// </summary>
    protected int lastAction = -1;

    public int CallMeID;

    public float lifeTime;

    /// <summary>
    /// Starts at 1, so SetAnimRate(1) sends no message until some other rate has been set.
    /// </summary>
    protected float lastAnimRate = 1;

    /// <summary>
    /// Written by SetReliveToStake from its maxHp argument.
    /// </summary>
    protected double forceOneObjectHp = 0;

    public bool isInStakeState = false;

    /// <summary>
    /// Reflected damage collected by BeReflectDamage. The next OnUpdate applies the total as one
    /// hit and then resets it to 0.
    /// </summary>
    double beReflectDamage = 0;

    protected UnitBase() { }

    public BattleService GetBattleService()
    {
        return battleService;
    }

    /// <summary> 附加数据 </summary>
    public BattleAddData additionData { get; protected set; }

    /// <summary> 队伍ID </summary>
    public eUnitTeam Team { get; protected set; }

    /// <summary> 战斗第几层 最低 1 层 </summary>
    public int OwnerLevel { get; protected set; }

    /// <summary> 当前攻击目标 </summary>
    public UnitBase Target { get; set; }

    /// <summary> 当前血量 </summary>
    public virtual double CurrentLife { get; protected set; }

    public virtual double MaxLife
    {
        get
        {
            // The troop factor is clamped to at least 1. For example, OneObjectHp 100 with 400
            // troops gives 100 * 20 = 2000, and 0 troops gives 100 instead of 0.
            double denom = Math.Sqrt(MaxMarchNumForHp);
            if (denom < 1)
            {
                denom = 1;
            }
            return OneObjectHp * denom;
        }
    }

    public abstract int UnitRemainLife { get; }

    public abstract int ConfigId { get; }

    /// <summary>
    /// Defaults to the troop count; overriding it changes only the life scaling in MaxLife.
    /// </summary>
    public virtual double MaxMarchNumForHp
    {
        get { return MaxMarchNum; }
    }

    /// <summary> 单位总兵量 </summary>
    public virtual int MaxMarchNum { get; protected set; }

    public abstract double OneObjectHp { get; }

    public abstract double Atk { get; }

    public abstract double Def { get; }

    public abstract float Radius { get; }

    public virtual float RadiusForSteer { get { return Radius; } }

    public abstract float Speed { get; }

    public abstract float MuzzleHeight { get; }

    public abstract float MuzzleZOffet { get; }

    public abstract float MuzzleXOffet { get; }

    public abstract string PrefabRes { get; }

    public abstract string[] OtherRes { get; }

    /// <summary>
    /// Uses &gt;= so a unit at exactly max life counts as full.
    /// </summary>
    public bool IsFullHp { get { return CurrentLife >= MaxLife; } }

    public virtual bool IsDeath { get; set; }

    /// <summary> 出生所占得垂直网格行 </summary>
    public int PlaceGridV { get; protected set; }

    public UnitSkillMgr SkillMgr { get; private set; }

    public UnitBuffMgr BuffMgr { get; private set; }

    public UnitExtraMoveMgr ExtraMoveMgr { get; private set; }

    public TargetFindingLogic TargetFindingMgr
    {
        get { return battleService.TargetFindingMgr; }
    }

    public abstract float AnimStandMoveSpeed { get; }

    public DamageCalcLogic DamageCalcLogic
    {
        get { return battleService.DamageCalcLogic; }
    }

    public BattleInitData BattleInitData
    {
        get { return battleService.battleInitData; }
    }

    public SingleBattleUtils SingleBattleUtils { get { return battleService.SingleBattleUtils; } }

    public BattleMsgMgr BattleMsgMgr { get { return battleService.BattleMsgMgr; } }

    ///<summary> hero passive skill </summary>
    public double HeroPassSkillAddAtk { get; set; }

    public double HeroPassSkillAddHp { get; set; }

    public double HeroPassSkillAddDef { get; set; }

    public virtual int Color { get { return 1; } }

    public virtual int ArmyVariety { get { return 1; } }

    public virtual bool IsFly { get { return false; } }

    /// <summary>
    /// Flying units report a height of 20, and others report 0.
    /// </summary>
    public virtual float FlyHigh { get { return IsFly ? 20f : 0; } }

    public virtual int DeadSound { get { return 0; } }

    public virtual int ArmyModelId { get { return 0; } }

    public abstract double DamageRate { get; }

    public int Id
    {
        get { return unitId; }
    }

    Vector2F _position;

    public Vector2F Position
    {
        get { return _position; }
        // Positions that fail the IsInCenter check are ignored without notice. Accepted moves pass
        // the old position to the steering service so it can update the unit's entry.
        set
        {
            if (battleService.SingleBattleUtils.IsInCenter(value))
            {
                var oldPos = _position;
                _position = value;
                battleService.steerService.UpdateUnit(this, oldPos);
            }
        }
    }

    public Vector2F TargetPosition
    {
        get
        {
            if (Target != null)
            {
                // Against a wall, each unit aims at its own point on the wall, found by offsetting
                // its x by unitId % 100 * 0.0013. For example, id 10037 adds 0.0481, which spreads
                // attackers along the wall.
                var building = Target as BuildingUnit;
                if (building != null && building.buildingType == eBuildingUnitType.Wall)
                {
                    return building.GetWallPos((float)Position.x + unitId % 100 * 0.0013f);
                }
                return Target.Position;
            }
            // With no target, this returns the origin instead of null.
            return Vector2F.Zero;
        }
    }

    public Vector2F Velocity { get; set; }

    public Vector2F NewVelocity { get; set; }

    public float BaseSpeed { get; set; }

    public float MaxSpeed
    {
        get
        {
            // MarkStatic sets BaseSpeed to 0, which keeps this at 0 regardless of speed buffs.
            return BaseSpeed * MoveSpeedRate;
        }
    }

    public virtual void Init(BattleService battleService, int unitId, eUnitTeam team, Vector2F worldPos)
    {
        // Sets the service first, because the managers and the state machine built below are given
        // this unit and may reach the battle through it.
        this.battleService = battleService;
        this.unitId = unitId;
        Team = team;
        _position = worldPos;
        // Reflected damage and hero passive bonuses are reset, so a reused unit does not keep
        // values from an earlier battle.
        beReflectDamage = 0;

        HeroPassSkillAddAtk = 0;
        HeroPassSkillAddHp = 0;
        HeroPassSkillAddDef = 0;

        SkillMgr = new UnitSkillMgr(this);

        BuffMgr = new UnitBuffMgr(this);

        ExtraMoveMgr = new UnitExtraMoveMgr(this);

        IntiFSM();
    }

    public virtual void SetData(UnitBaseData unitData)
    {
        PlaceGridV = unitData.placeGridV;
        // Needs battleService from Init. Registering here, rather than in Init, means the steering
        // service only sees units that have data.
        battleService.steerService.AddUnit(this);
        OwnerLevel = unitData.level;
        MaxMarchNum = unitData.maxMarchNum;
        CallMeID = unitData.WhatIdCallMe;
        // A lifeTime of 0 means the unit has no time limit; SetLifeTime can set one afterwards.
        lifeTime = 0;

        additionData = unitData.additionData;
    }

    public void SetLifeTime(float time)
    {
        lifeTime = time;
    }

    public virtual void StartBattle()
    {
        // The state machine stays in its initial state until this is called.
        unitFSM.State = UnitState.Idle;
    }

    public virtual eUnitType GetUnitType()
    {
        return eUnitType.Base;
    }

    public int GetUnitState()
    {
        return unitFSM.State;
    }

    /// <summary> 跳转状态时挂钩的接口 </summary>
    public void SwitchFSM(int state)
    {
        unitFSM.State = state;
    }

    public virtual bool CheckHeroPassiveSkillType(eHeroBattlePassiveSkillTargetType tagetType)
    {
        return false;
    }

    public void TryAddHeroPassiveSkillBuff(eHeroBattlePassiveSkillType skillType, eHeroBattlePassiveSkillTargetType tagetType, double buffVale)
    {
        // The base CheckHeroPassiveSkillType always returns false, so only subclasses that
        // override it accept passive bonuses. Repeated calls add up.
        if (CheckHeroPassiveSkillType(tagetType))
        {
            switch (skillType)
            {
                case eHeroBattlePassiveSkillType.Atk:
                    HeroPassSkillAddAtk += buffVale;
                    break;
                case eHeroBattlePassiveSkillType.HP:
                    HeroPassSkillAddHp += buffVale;
                    break;
                case eHeroBattlePassiveSkillType.Def:
                    HeroPassSkillAddDef += buffVale;
                    break;
                default:
                    break;
            }
        }
    }

    public virtual void SetCurrentLifeAfterHandleHeroPassiveSkill()
    {
        // Refills life to the current MaxLife, so it belongs after all passive bonuses have been
        // applied.
        CurrentLife = MaxLife;
        battleService.BattleMsgMgr.SetUnitHpMsg(unitId, UnitRemainLife, (float)(CurrentLife / MaxLife));
    }

    public void ChangeAction(int action, int subState = -1, bool frameRandom = false)
    {
        // A repeated action is suppressed, except action 3, which is resent every time.
        if (action != lastAction || action == 3)
        {
            lastAction = action;
            battleService.BattleMsgMgr.ChangeAnimMsg(unitId, action, subState, frameRandom, Target != null ? Target.Id : 0);
        }
    }

    public virtual void OnUpdate(float delta)
    {
        // A dead target is dropped before the state machine runs, so states never act on it this
        // frame.
        if (Target != null && Target.IsDeath)
        {
            Target = null;
        }
        if (unitFSM != null)
        {
            unitFSM.OnUpdate(delta);
            int state = unitFSM.State;
            // Animation speed follows the move speed rate while moving or adjusting, and the
            // attack speed rate while attacking. Other states leave the rate unchanged.
            if (state == UnitState.Move || state == UnitState.AtkAdjust)
            {
                SetAnimRate(MoveSpeedRate);
            }
            else if (state == UnitState.Attack)
            {
                SetAnimRate(AttackSpeedRate);
            }
        }

        if (SkillMgr != null)
        {
            SkillMgr.OnUpdate(delta);
        }

        if (ExtraMoveMgr != null)
        {
            ExtraMoveMgr.OnUpdate(delta);
        }

        if (beReflectDamage != 0)
        {
            // Applied with attacker id 0 and canReflect false, so reflected damage never triggers
            // further reflection or BeDamage skills.
            BeDamage(0, beReflectDamage, false);
            beReflectDamage = 0;
        }

        // The countdown runs only while lifeTime is nonzero. When it reaches 0 or below, life
        // drops to 0, the HP message is sent and the unit enters Death.
        if (lifeTime != 0f)
        {
            lifeTime -= delta;
            if (lifeTime <= 0)
            {
                CurrentLife -= CurrentLife;
                battleService.BattleMsgMgr.SetUnitHpMsg(unitId, UnitRemainLife, (float)(CurrentLife / MaxLife));
                SwitchFSM(UnitState.Death);
            }
        }
    }

    public virtual void OnUpdateBuff(float delta)
    {
        if (BuffMgr != null)
        {
            BuffMgr.OnUpdate(delta);
            // Temporary buffs are removed only after the buff update, so they still take part in
            // that frame's update.
            BuffMgr.RemoveTempBuff();
        }
    }

    /// <summary> 子弹发射 </summary>
    public UnitBullet ShootBullet(BulletAttribute bulletAttribute)
    {
        // Takes a bullet of type UnitBullet from battleService.GetBullet and fills it from
        // bulletAttribute. SetData runs only after every field is set, and the bullet is then
        // handed to the service to fly.
        Type t = typeof(UnitBullet);
        UnitBullet bullet = (UnitBullet)battleService.GetBullet(t);
        bullet.ownerTeam = Team;
        bullet.ownerId = unitId;
        bullet.ownerArmyId = ArmyModelId;
        bullet.bulletattribute = bulletAttribute;
        bullet.ShootType = bulletAttribute.shootType;

        bullet.startHeight = MuzzleHeight;
        BulletShootShow(bulletAttribute, bullet);

        bullet.startPos = bulletAttribute.startPos;
        // When againstUnitDir is set, unitDir is not assigned here, so the bullet keeps whatever
        // direction it already holds.
        if (!bulletAttribute.againstUnitDir)
        {
            bullet.unitDir = bulletAttribute.targetPos - bulletAttribute.startPos;
        }

        bullet.hitArea = bulletAttribute.hitArea;
        bullet.damage = bulletAttribute.damage;
        bullet.DamageRate = DamageRate;
        bullet.hasDamage = true;

        bullet.targetId = bulletAttribute.targetId;
        bullet.endPos = bulletAttribute.targetPos;

        // 不需要加武器高度 因为换位置 导致 FlyHigh 值更改 所以采用这种判断
        bullet.endHeight = 0;
        bullet.targetType = bulletAttribute.targetType;
        // The end height is the target's muzzle height only when the bullet aims at the current
        // target. Otherwise it is 0 for flying shooters and the shooter's own muzzle height for
        // ground shooters.
        if (Target != null && bulletAttribute.targetId == Target.Id)
        {
            bullet.endHeight = Target.MuzzleHeight;
        }
        else
        {
            if (IsFly)
            {
                bullet.endHeight = 0;
            }
            else
            {
                bullet.endHeight = MuzzleHeight;
            }
        }
        bullet.belongTargetMaxNumber = bulletAttribute.belongTargetMaxNumber;

        SetBulletExtraAttribute(bulletAttribute, bullet);

        bullet.SetData(bulletAttribute.bulletConfigId);
        battleService.ShootBullet(bullet);
        return bullet;
    }

    /// <summary>
    /// Copies the extra damage, area and buff fields one by one. It is static and uses nothing from
    /// the unit.
    /// </summary>
    static void SetBulletExtraAttribute(BulletAttribute bulletAttribute, UnitBullet bullet)
    {
        bullet.ShootTimes = bulletAttribute.multiCountNumTag;
        bullet.UpdateDamage = bulletAttribute.updateDamage;
        bullet.UpdateDamageArea = bulletAttribute.updateArea;
        bullet.HitBuffID = bulletAttribute.buffID;

        //英雄技能的Buff
        bullet.BuffLevel = bulletAttribute.heroSkillLevel;
        bullet.BuffRate = bulletAttribute.buffRate;
        bullet.SkillBufflevel = bulletAttribute.SkillHeroSkillLevel;
        bullet.SkillBuffRate = bulletAttribute.otherSkillBuffRate;
        bullet.SkillHitBuffID = bulletAttribute.otherSkillBuffID;

        //额外数据
        bullet.extraArea = bulletAttribute.extraArea;
        bullet.extraDamage = bulletAttribute.extraDamage;
        bullet.ExtraDamageRate = bulletAttribute.extraDamageRate;

        //传承技能的额外数据
        bullet.SkillExtraDamage = bulletAttribute.skillExtraDamage;
        bullet.SkillExtraArea = bulletAttribute.skillExtraArea;
        bullet.SkillExtraDamageRate = bulletAttribute.skillExtraDamageRate;

        //传承 技能Buff
        bullet.OwnerSkillBuffId = bulletAttribute.ownerSkillBuffId;
        bullet.OwnerSkillBuffLevel = bulletAttribute.ownerSkillBuffLevel;
        bullet.OwnerSkillBuffRate = bulletAttribute.ownerSkillBuffRate;
    }

    bool IsSideShootBullet(int bulletConfigId)
    {
        // Returns true for a fixed set of bullet config ids; any other id gives false.
        if (bulletConfigId == 10307 || // 飞箭
            bulletConfigId == 1300170 || //CD比庆国公主子弹1
            bulletConfigId == 1300220 || //CD比庆国公主子弹2
            bulletConfigId == 1300222 || //CD比庆国公主子弹3
            bulletConfigId == 1300342 || //CD斯基亚箭塔的子弹
            bulletConfigId == 47005 || //炮塔
            bulletConfigId == 10505 || // OLD 火雨
            bulletConfigId == 10501 || // NEW 火雨
            bulletConfigId == 10407 || //螺旋箭阵
            bulletConfigId == 10207) //金钢箭阵
        {
            return true;
        }
        return false;
    }

    private void BulletShootShow(BulletAttribute bulletAttribute, UnitBullet bullet)
    {
        // Shots shorter than the muzzle depth start at the unit's centre. For listed bullets, even
        // multiCount values mirror the x offset, so consecutive shots alternate sides, for example
        // shots 0 and 2 from -x and shot 1 from +x.
        if ((bulletAttribute.targetPos - bulletAttribute.startPos).Magnitude < (Fix32)MuzzleZOffet)
        {
            bullet.startOffset = new Vector2F(0, 0);
        }
        else if (bulletAttribute.multiCount % 2 == 0 && IsSideShootBullet(bulletAttribute.bulletConfigId))
        {
            bullet.startOffset = new Vector2F((Fix32)(-MuzzleXOffet), (Fix32)MuzzleZOffet);
        }
        else
        {
            bullet.startOffset = new Vector2F((Fix32)MuzzleXOffet, (Fix32)MuzzleZOffet);
        }
    }

    public void CallArmyUnit(int armyConfigId, int level, int number, Vector2F CallPos)
    {
        // The summoned units join this unit's team, with this unit recorded as the caller.
        battleService.CallArmyUnit(CallPos, Team, armyConfigId, level, number, Id, eUnitType.Army);
    }

    public void CallHeroUnit(int armyConfigId, int number, Vector2F CallPos)
    {
        // Integer division by 10000 checks the leading id digits. For example, ConfigId 1330005
        // gives 133 and summons a MonsterHero; other ids summon a Hero. Both pass this unit's
        // start-trigger skill and its level.
        if ((ConfigId / 10000) == 133) //地下城怪物英雄
        {
            battleService.CallHeroUnit(CallPos, Team, armyConfigId, OwnerLevel, number,
                MaxMarchNum, 22, Id, eUnitType.MonsterHero, Color,
                SkillMgr.GetTriggerSkill(eSkillTriggerType.Start),
                SkillMgr.GetTriggerSkillLevel(eSkillTriggerType.Start));
        }
        else
        {
            battleService.CallHeroUnit(CallPos, Team, armyConfigId, OwnerLevel, number,
                MaxMarchNum, 22, Id, eUnitType.Hero, Color,
                SkillMgr.GetTriggerSkill(eSkillTriggerType.Start),
                SkillMgr.GetTriggerSkillLevel(eSkillTriggerType.Start));
        }
    }

    public void BeDamage(int atkUnitId, double damage, double DamageRate, bool IsremoteDamage = false)
    {
        // Damage to a unit with no life left is ignored before any scaling happens.
        if (CurrentLife <= 0)
        {
            return;
        }
        // The attacker's DamageRate is the base multiplier, and this unit's buffs adjust it. The
        // result is then applied with reflection enabled.
        damage *= BeDamageAddRate(DamageRate, IsremoteDamage);
        BeDamage(atkUnitId, damage, true);
    }

    public void BeReflectDamage(int atkUnitId, double value, double DamageRate, bool IsremoteDamage = false)
    {
        if (CurrentLife <= 0)
        {
            return;
        }
        // Scaled the same way as normal damage but only queued. OnUpdate applies it later without
        // reflection.
        value *= BeDamageAddRate(DamageRate, IsremoteDamage);
        beReflectDamage += value;
    }

    void BeDamage(int atkUnitId, double damage, bool canReflect = false)
    {
        if (CurrentLife <= 0)
        {
            return;
        }
        // Invincible blocks all damage. Shield-type buffs are checked next, in this order, and
        // each absorbs what it can through ReduceBuffRuntimeValue.
        if (BuffMgr.IsHaveBuff(eBuffType.Invincible))
        {
            return;
        }
        if (BuffMgr.IsHaveBuff(eBuffType.AbsorbDamage))
        {
            damage = BuffMgr.ReduceBuffRuntimeValue(eBuffType.AbsorbDamage, damage);
            if (damage <= 0)
            {
                return;
            }
        }
        // When this shield absorbs the whole hit, the BeDamage trigger still fires against a
        // non-building attacker, before returning.
        if (BuffMgr.IsHaveBuff(eBuffType.AbsorbDamageAndExplode))
        {
            damage = BuffMgr.ReduceBuffRuntimeValue(eBuffType.AbsorbDamageAndExplode, damage);
            if (damage <= 0)
            {
                UnitBase atkUnit = battleService.GetUnit(atkUnitId);
                if (atkUnit != null && atkUnit.GetUnitType() != eUnitType.Building)
                {
                    SkillMgr.CheckTriggerSkill(eSkillTriggerType.BeDamage, atkUnit, damage);
                }
                return;
            }
        }

        // Under FeignDeath, damage becomes healing scaled by the buff result in units of 10000.
        // For example, 1000 damage with a result of 5000 heals 500 and causes no loss.
        if (BuffMgr.IsHaveBuff(eBuffType.FeignDeath))
        {
            // 开启护盾时 受伤为治疗 治疗护盾值
            Cure(damage * (BuffMgr.GetBuffResult(eBuffType.FeignDeath) / 10000), false);
            return;
        }

        // A hit that gets past the shields always removes at least 1 life.
        if (damage < 1)
        {
            damage = 1;
        }

        // 作战扩展跟之前计算方式不一样 使用的是剩余兵量 而非剩余血量 所以这里做一下转换。
        if (GetUnitType() == eUnitType.Army || GetUnitType() == eUnitType.MonsterArmy)
        {
            // Kills are counted in troops. The overkill is capped at the remaining life and
            // converted into troops as a share of max life, with the result truncated.
            double damageHp = damage > CurrentLife ? CurrentLife : damage;
            // For example, 500 damage on 300 remaining life, with 2000 max life and 400 troops,
            // counts 300 / 2000 * 400 = 60 kills.
            battleService.StatisticsData.StatisticsTowerKills(atkUnitId, (int)(damageHp / MaxLife * MaxMarchNum));
        }
        CurrentLife -= damage;
        // Damage is recorded only when the skill manager asks for time-based damage records.
        if (SkillMgr.NeedRecordDamgeByTime)
        {
            SkillMgr.RecordDamage(damage, battleService.BattleTime);
        }
        // A killing hit switches the unit to Death and skips the BeDamage and BeReflect triggers.
        // Those fire only on surviving hits that allow reflection.
        if (CurrentLife <= 0)
        {
            SwitchFSM(UnitState.Death);
        }
        else if (canReflect)
        {
            UnitBase atkUnit = battleService.GetUnit(atkUnitId);
            if (atkUnit != null && atkUnit.GetUnitType() != eUnitType.Building)
            {
                SkillMgr.CheckTriggerSkill(eSkillTriggerType.BeDamage, atkUnit, damage);
            }
            SkillMgr.CheckTriggerSkill(eSkillTriggerType.BeReflect);
        }

        // HP and damage-number messages go out even on a killing hit, so the display shows the
        // final life.
        battleService.BattleMsgMgr.SetUnitHpMsg(unitId, UnitRemainLife, (float)(CurrentLife / MaxLife));
        PlayUnitDamageNum(unitId, damage);
        if (damage > 0)
        {
            HeroUnit heroUnit = this as HeroUnit;
            if (heroUnit != null && heroUnit.hurtSound != 0)
            {
                battleService.BattleMsgMgr.AddSoundEffectMsg(heroUnit.hurtSound);
            }
        }
    }

    public void Cure(double value, bool playEft = false)
    {
        if (CurrentLife <= 0)
        {
            return;
        }
        // The heal effect plays only when asked for and the unit is below max life. Healing is
        // then clamped to MaxLife.
        if (CurrentLife != MaxLife && playEft)
        {
            battleService.BattleMsgMgr.AddEffectToSceneMsg("Eft_Hero18_skill03_buff", Position, 0f, 0);
        }

        CurrentLife += value;
        CurrentLife = CurrentLife > MaxLife ? MaxLife : CurrentLife;

        // Buff 1300192 from this unit is removed once any life remains after the heal.
        if (BuffMgr.IsHaveBuffForID(1300192, Id) && CurrentLife / MaxLife > 0)
        {
            BuffMgr.RemoveBuff(1300192, Id);
        }
        battleService.BattleMsgMgr.SetUnitHpMsg(unitId, UnitRemainLife, (float)(CurrentLife / MaxLife));
        // The value is sent negated, so the damage display shows the heal amount before clamping.
        PlayUnitDamageNum(unitId, -value);
    }

    public void ReLiveToAddHp(double value)
    {
        // Unlike Cure, there is no check for death here, so this can restore a unit at 0 life. Its
        // life is set to the value, capped at MaxLife.
        CurrentLife = 0;
        CurrentLife += value;
        CurrentLife = CurrentLife > MaxLife ? MaxLife : CurrentLife;

        battleService.BattleMsgMgr.SetUnitHpMsg(unitId, UnitRemainLife, (float)(CurrentLife / MaxLife));
        PlayUnitDamageNum(unitId, -value);
    }

    public virtual void HandleDeath()
    {
        // A DeadSound of 0 means no death sound. The battle service is then told of the death.
        if (DeadSound != 0)
        {
            battleService.BattleMsgMgr.AddSoundEffectMsg(DeadSound);
        }
        battleService.UnitDeath(this);
    }

    /// <summary>
    /// 是否治疗血量队友
    /// </summary>
    bool IsFindHealthTarget()
    {
        // The first skill that is off cooldown decides whether the unit looks for allies to heal.
        // With no such skill, the normal attack's setting decides.
        bool isHealth = false;
        var skill = SkillMgr.GetFirstCDReleaseSkill();//拿到CD技能
        if (skill != null)
        {
            isHealth = skill.IsHelpSkill();
        }
        else
        {
            isHealth = SkillMgr.NormalSkillHealth;
        }
        return isHealth;
    }

    /// <summary> 目标搜索 A*寻路 </summary>
    public void FindPathTarget()
    {
        // When no skill is ready, the current Target is kept unchanged.
        var skill = SkillMgr.GetFirstCDReleaseSkill();
        if (skill == null)
        {
            return;
        }

        TargetType targetType = (TargetType)((skill == null) ? 0 : (int)skill.TargetType);
        // The Betray buff changes how target finding treats invisible units.
        bool useInvisibility = BuffMgr.IsHaveBuff(eBuffType.Betray);

        if (!IsFindHealthTarget())
        {
            Target = TargetFindingMgr.FindPathTarget(this, targetType, !useInvisibility, false);
        }
        else
        {
            Target = TargetFindingMgr.FindPathTargetToHealth(this, targetType, false);
        }
    }

    /// <summary> 目标搜索 非A*寻路 随便搜索一个合适的目标 用来放技能时候用 </summary>
    public UnitBase FindSkillTarget(int skillId)
    {
        HeroSkillConfig heroSkillConfig = BattleConfigStore.Instance.GetHeroSkillConfig(skillId);
        // A missing hero skill config falls back to target type 0.
        TargetType targetType = (TargetType)((heroSkillConfig == null) ? 0 : heroSkillConfig.targetType);

        // These four skill ids search for an ally to heal instead of an enemy.
        if (skillId == 1300041 || skillId == 1300121 || skillId == 1300181 || skillId == 1300231)
        {
            return TargetFindingMgr.FindPathTargetToHealth(this, targetType, false);
        }

        return TargetFindingMgr.FindPathTarget(this, targetType, true, false);
    }

    public bool FindAttackTarget()
    {
        // A missing ready skill falls back to target type 0. The enemy branch returns its result
        // directly and does not assign Target in this method, while the healing branch sets Target
        // and reports whether one was found.
        var skill = SkillMgr.GetFirstCDReleaseSkill();
        TargetType targetType = (TargetType)((skill == null) ? 0 : (int)skill.TargetType);
        bool useInvisibility = BuffMgr.IsHaveBuff(eBuffType.Betray);

        if (!IsFindHealthTarget())
        {
            return TargetFindingMgr.FindAttackTarget(this, targetType, useInvisibility);
        }
        Target = TargetFindingMgr.FindPathTargetToHealth(this, targetType, useInvisibility);
        return Target != null;
    }

    protected virtual void IntiFSM()
    {
        // Registers eight states, each mapped to its base state class. Subclasses can override
        // this to register different state classes.
        unitFSM = new FSM(this);
        unitFSM.Add(UnitState.Idle, typeof(UnitIdleStateBase));
        unitFSM.Add(UnitState.Move, typeof(UnitWalkStateBase));
        unitFSM.Add(UnitState.Attack, typeof(UnitAttackStateBase));
        unitFSM.Add(UnitState.AtkAdjust, typeof(UnitAtkAdjustStateBase));
        unitFSM.Add(UnitState.Dizziness, typeof(UnitDizzinessStateBase));
        unitFSM.Add(UnitState.StrikeToFly, typeof(UnitStrikeToFlyStateBase));
        unitFSM.Add(UnitState.Death, typeof(UnitDeathStateBase));
        unitFSM.Add(UnitState.Silence, typeof(UnitSilenceStateBase));
    }

    /// <summary> 将静态赋值为 0 </summary>
    public void MarkStatic()
    {
        // With BaseSpeed at 0, MaxSpeed is 0 whatever speed buffs apply.
        BaseSpeed = 0;
    }

    /// <summary> 将静态赋值为 满速 </summary>
    public void MarkMoveable()
    {
        // Restores full speed from the unit's Speed, with buffs applied later through MaxSpeed.
        BaseSpeed = Speed;
    }

    public virtual void Dispose()
    {
        // The unit leaves the steering service first, because battleService is nulled at the end.
        battleService.steerService.RemoveUnit(this);
        Target = null;

        if (unitFSM != null)
        {
            unitFSM.Dispose();
            unitFSM = null;
        }

        if (SkillMgr != null)
        {
            SkillMgr.Dispose();
            SkillMgr = null;
        }

        if (BuffMgr != null)
        {
            BuffMgr.Dispose();
            BuffMgr = null;
        }

        if (ExtraMoveMgr != null)
        {
            ExtraMoveMgr.Dispose();
            ExtraMoveMgr = null;
        }

        battleService = null;
    }

    public float MoveSpeedRate
    {
        get
        {
            // Buff results are in units of 10000. For example, an AddSpeed result of 2500 gives
            // 1.25, and a negative result slows the unit.
            float addSpeedVale = (float)BuffMgr.GetBuffResult(eBuffType.AddSpeed) / 10000;
            return 1 + addSpeedVale;
        }
    }

    public float AttackSpeedRate
    {
        get
        {
            float buffRate = (float)BuffMgr.GetBuffResult(eBuffType.AddAtkSpeed) / 10000;
            return 1 + buffRate;
        }
    }

    public double AttackDamageRate
    {
        get
        {
            // For example, Weak 2000 and AddAtk 5000 give 1 - 0.2 + 0.5 = 1.3.
            var refix = 1.0;
            double weak = BuffMgr.GetBuffResult(eBuffType.Weak) / 10000;
            double add = BuffMgr.GetBuffResult(eBuffType.AddAtk) / 10000;
            refix -= weak;
            refix += add;
            return refix;
        }
    }

    public double BeDamageAddRate(double result, bool IsremoteDamage)
    {
        // Armor penetration and polymorph raise the multiplier, while damage reduction lowers it.
        // Remote hits also take away the remote reduction.
        result += BuffMgr.GetBuffResult(eBuffType.ArmorPenetration) / 10000;
        result += BuffMgr.GetBuffResult(eBuffType.Polymorph) / 10000;
        result -= BuffMgr.GetBuffResult(eBuffType.ReduceDamage) / 10000;

        if (IsremoteDamage)
        {
            result -= BuffMgr.GetBuffResult(eBuffType.RemoteReduceDamage) / 10000;
        }

        // The multiplier never drops below 0.05. For example, a base of 1.0 with a ReduceDamage
        // result of 12000 becomes -0.2 and is clamped to 0.05.
        if (result < 0.05)
        {
            result = 0.05;
        }
        return result;
    }

    public void FirstAddMaxHPBuff()
    {
        // Heals by the missing life when a max-HP buff is present, so a raised MaxLife starts out
        // full.
        if (BuffMgr.IsHaveBuff(eBuffType.AddMaxHp) || BuffMgr.IsHaveBuff(eBuffType.AddPerMaxHp))
        {
            Cure(MaxLife - CurrentLife);
        }
    }

    public int GetNumberCallForOwner()
    {
        return battleService.GetCallUnitNumberForOwner(Id, Team);
    }

    public void SetAnimRate(float animRate)
    {
        // A message is sent only when the rate changes, which avoids repeating it every frame.
        if (animRate != lastAnimRate)
        {
            battleService.BattleMsgMgr.UpdateUnitAnimSpeedMsg(unitId, animRate);
            lastAnimRate = animRate;
        }
    }

    public void SetUnitDeath(bool IsDeath)
    {
        // Resets the animation speed to 1 whenever the death flag is set, alive or dead.
        this.IsDeath = IsDeath;
        SetAnimRate(1);
    }

    public float GetStandMoveSpeedRate()
    {
        // Stand-move animation speeds of 3 or less use rate 1. Otherwise, for example, Speed 6
        // over 4 gives 1.5.
        return AnimStandMoveSpeed <= 3f ? 1f : Speed / AnimStandMoveSpeed;
    }

    public bool CanBeTarget(TargetType targetType, bool checkDeath = true, bool skipInvisibilityBuff = false)
    {
        // With checkDeath false, dead units can still match. Air targets must fly and Land targets
        // must not, while invisible units are excluded unless skipInvisibilityBuff is set.
        return (!checkDeath || (!IsDeath && CurrentLife > 0))
                && (targetType != TargetType.Air || IsFly)
                && (targetType != TargetType.Land || !IsFly)
                && (skipInvisibilityBuff || !BuffMgr.IsHaveBuff(eBuffType.invisibility));
    }

    public bool SetReliveToStake(double maxHp)
    {
        // Succeeds only once per unit. Later calls return false and change nothing.
        if (isInStakeState == false)
        {
            forceOneObjectHp = maxHp;

            // Refills life to the current MaxLife and forces the unit back to Idle.
            CurrentLife = MaxLife;
            isInStakeState = true;
            unitFSM.State = UnitState.Idle;
            return true;
        }
        return false;
    }

    public void PlayUnitDamageNum(int unitId, double damage)
    {
        // Runs only on the client. Buildings show the square root of the damage, for example 400
        // shows as 20; armies show it as troops; other units show it scaled by OneObjectHp over
        // MaxLife.
        if (ShareUtils.IsClient())
        {
            eUnitType unitType = GetUnitType();

            //当是防御塔类型时 跟谁比 开平方 然后当做数量来比
            if (unitType == eUnitType.Building)
            {
                damage = System.Math.Sqrt(damage);
            }
            else if (unitType == eUnitType.Army || unitType == eUnitType.MonsterArmy)
            {
                damage = damage / MaxLife * MaxMarchNum;
            }
            else
            {
                damage = damage / MaxLife * OneObjectHp;
            }
            Message.Instance.Send(BattleMsgCMD.PlayUnitDamageNum, unitId, (int)damage);
        }
    }

    /// <summary>
    /// 以战斗数据进行的调整
    /// </summary>
    public static float globalArmyAtkPara = 1;
    /// <summary>
    /// Like the field above, these static multipliers start at 1 and are shared by every unit
    /// rather than held per unit.
    /// </summary>
    public static float globalArmyDefPara = 1;
    public static float globalArmyHpPara = 1;
    public static float globalHeroAtkPara = 1;
    public static float globalHeroDefPara = 1;
    public static float globalHeroHpPara = 1;
}
