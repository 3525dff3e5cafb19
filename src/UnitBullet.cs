/*
 * Describes and flies projectiles between units. BulletAttribute carries the parameters of one
 * shot. ShootBullet copies them onto a bullet taken from BattleService, calls UnitBullet.SetData
 * to compute the flight time, and hands the bullet to BattleService. Each frame, OnUpdate can deal
 * continuous area damage at the bullet's interpolated position. When flight time elapses it
 * applies hit buffs, extra damage and follow-up shots, then reports the hit to DamageCalcLogic.
 * Init must supply battleService before SetData or ShootBullet, and Clear resets a bullet's hit
 * state so it can be used again.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 单位子弹射击的数据类
/// </summary>
public class BulletAttribute {
    /// <summary>
    /// Config id that UnitBullet.SetData looks up for speed, effects and resources.
    /// </summary>
    public int bulletConfigId;
    public double damage;
    public double DamageRate;
    public float hitArea;
    /// <summary>
    /// Unit aimed at; follow-up shots overwrite it with the next target.
    /// </summary>
    public int targetId;
    public FixedMath.Vector2F targetPos;
    public TargetType targetType;
    /// <summary>
    /// Copied to BulletBase.ShootType; only 0 lets AddBuffInBullet apply the main hit buff.
    /// </summary>
    public int shootType;
    public FixedMath.Vector2F startPos;
    /// <summary>
    /// Non-zero turns on per-frame area damage of this amount during flight in UnitBullet.OnUpdate.
    /// </summary>
    public double updateDamage;
    public float updateArea;
    /// <summary>
    /// Main hit buff, copied to HitBuffID.
    /// </summary>
    public int buffID;
    public double buffRate;
    public int heroSkillLevel;

    /// <summary>
    /// Second buff, copied to SkillHitBuffID together with SkillHeroSkillLevel and
    /// otherSkillBuffRate.
    /// </summary>
    public int otherSkillBuffID;
    public double otherSkillBuffRate;
    public int SkillHeroSkillLevel;

    public int ownerSkillBuffId;//样式ID
    public double ownerSkillBuffRate;//样式加成比例
    public int ownerSkillBuffLevel;//样式Buff等级

    /// <summary>
    /// Extra damage applied on arrival by SetExtarDamage; a positive extraArea makes it area
    /// damage.
    /// </summary>
    public double extraDamage;
    public double extraDamageRate;
    public float extraArea;

    public double skillExtraDamage;
    public double skillExtraDamageRate;
    public float skillExtraArea;
    /// <summary>
    /// When true, ShootBullet reverses the shooter's direction for the new bullet.
    /// </summary>
    public bool againstUnitDir;
    public bool isVerticalRise;
    /// <summary>
    /// A positive value overrides the computed path length in SetData.
    /// </summary>
    public float distance;

    //buff伤害分担人数(开方)
    public int belongTargetMaxNumber;

    //区分技能子弹数量
    public int multiCountNumTag=1;

    //子弹叠加数量
    public int multiCount=1;
}

/// <summary>
/// 单位子弹
/// </summary>
public abstract class BulletBase
{
    /// <summary>
    /// Supplied by Init and nulled by Clear; all lookups, damage and spawning go through it.
    /// </summary>
    protected BattleService battleService;
    public BulletAttribute bulletattribute;
    public int bulletId;
    public eUnitTeam ownerTeam;
    public int ownerId;
    public int belongTargetMaxNumber;
    public int targetId;
    public FixedMath.Vector2F startPos;
    public float startHeight;
    public FixedMath.Vector2F unitDir;
    public FixedMath.Vector2F startOffset;
    public FixedMath.Vector2F endPos;
    public float endHeight;
    public bool hasDamage;
    public float hitArea;
    public double damage;
    public double DamageRate;
    public TargetType targetType;

    /// <summary>
    /// Seconds flown so far; flight ends once it reaches AllTime.
    /// </summary>
    protected float passTime;
    public int ShootType;
    /// <summary>
    /// Shot index in a chain, taken from multiCountNumTag.
    /// </summary>
    public int ShootTimes;
    public bool isVerticalRise;

    public double UpdateDamage;
    public float UpdateDamageArea;

    public int ownerArmyId;

    /******************  报错Buff，延长命中后Buff效果的参数 ******************/
    public int OwnerSkillBuffLevel;
    public double OwnerSkillBuffRate;
    public int OwnerSkillBuffId;

    public int BuffLevel;
    public double BuffRate;
    public int HitBuffID;

    public int SkillBufflevel;
    public double SkillBuffRate;
    public int SkillHitBuffID;

    public double extraDamage;
    public double ExtraDamageRate;
    public float extraArea;

    public double SkillExtraDamage;
    public double SkillExtraDamageRate;
    public float SkillExtraArea;
    public int ArmyVariety;

    /// <summary>
    /// Passed to every continuous-damage call of this bullet and emptied by Clear.
    /// </summary>
    protected HashSet<int> hasDamageUnits = new HashSet<int>();

    /// <summary>
    /// Set once the arrival logic has run, so it runs only once per flight.
    /// </summary>
    public bool IsHit
    {
        get;
        protected set;
    }

    /// <summary>
    /// Total flight time in seconds, computed by SetData from distance and config speed.
    /// </summary>
    public float AllTime
    {
        get;
        protected set;
    }

    public abstract string BulletRes { get; }
    public abstract float Gravity { get; }
    public abstract float Scale { get; }
    public abstract string StartEffect { get; }
    public abstract string FlyEffect { get; }
    public abstract string HitEffect { get; }
    public abstract float HitPointY { get; }
    public abstract string HitFlyEndEffect { get; }
    public abstract int HitSound { get; }
    public abstract int bulletTrack { get;}
    public abstract int randomPos { get; }
    public abstract int BulletConfigId { get;}

    /// <summary>
    /// Must be called before SetData, which reads battleService through SetArmyVariety.
    /// </summary>
    public void Init(BattleService battleService, int bulletId)
    {
        this.battleService = battleService;
        this.bulletId = bulletId;
    }

    /// <summary>
    /// 更新子弹的碰撞数据
    /// </summary>
    /// <param name="delta"></param>
    public virtual void OnUpdate(float delta)
    {
        passTime += delta;
        if (passTime >= AllTime && !IsHit)      // 处理已经飞出去的子弹
        {
            AddBuffInBullet();
            battleService.DamageCalcLogic.BulletHit(this);
        }
    }



    /// <summary>
    /// Spawns a bullet from BattleService's pool and copies the attribute onto it. The attribute
    /// object is stored by reference, so later changes to it affect both bullets. Team, start
    /// height and DamageRate come from this bullet, not from the attribute.
    /// </summary>
    public UnitBullet ShootBullet(BulletAttribute bulletAttribute, int ownerId)//子弹发射
    {
        var t = typeof(UnitBullet);
        var newBullet = battleService.GetBullet(t) as UnitBullet;
        newBullet.ownerTeam = this.ownerTeam;
        newBullet.ownerId = ownerId;
        newBullet.bulletattribute = bulletAttribute;
        newBullet.ShootType = bulletAttribute.shootType;
        newBullet.startHeight = this.startHeight;
        // The start offset is reset to zero for spawned shots.
        newBullet.startOffset = new FixedMath.Vector2F(0,0);  
        newBullet.startPos = bulletAttribute.startPos;
        if (bulletAttribute.againstUnitDir)
        {
            newBullet.unitDir = -unitDir;
        }
        else
        {
            newBullet.unitDir = unitDir;
        }
        newBullet.hitArea = bulletAttribute.hitArea;
        newBullet.damage = bulletAttribute.damage;
        newBullet.DamageRate = this.DamageRate;
        newBullet.hasDamage = true;
        newBullet.targetId = bulletAttribute.targetId;
        newBullet.endPos = bulletAttribute.targetPos;
        newBullet.endHeight = 0;
        newBullet.targetType = bulletAttribute.targetType;
        newBullet.belongTargetMaxNumber = bulletAttribute.belongTargetMaxNumber;
        // All positions and heights are copied before SetData, which derives the flight time from
        // them.
        SetBulletExtraAttribute(bulletAttribute, newBullet);
        newBullet.SetData(bulletAttribute.bulletConfigId);
        battleService.ShootBullet(newBullet);
        return newBullet;
    }

    /// <summary>
    /// Copies buff and extra-damage settings. otherSkillBuffID, SkillHeroSkillLevel and
    /// otherSkillBuffRate go to the SkillHit fields, and multiCountNumTag becomes ShootTimes.
    /// </summary>
    private static void SetBulletExtraAttribute(BulletAttribute bulletAttribute, UnitBullet bullet)
    {
        bullet.ShootTimes = bulletAttribute.multiCountNumTag;
        bullet.UpdateDamage = bulletAttribute.updateDamage;
        bullet.UpdateDamageArea = bulletAttribute.updateArea;
        bullet.HitBuffID = bulletAttribute.buffID;
        bullet.BuffLevel = bulletAttribute.heroSkillLevel;
        bullet.BuffRate = bulletAttribute.buffRate;
        bullet.SkillBufflevel = bulletAttribute.SkillHeroSkillLevel;
        bullet.SkillBuffRate = bulletAttribute.otherSkillBuffRate;
        bullet.SkillHitBuffID = bulletAttribute.otherSkillBuffID;
        bullet.extraArea = bulletAttribute.extraArea;
        bullet.extraDamage = bulletAttribute.extraDamage;
        bullet.ExtraDamageRate = bulletAttribute.extraDamageRate;
        bullet.SkillExtraDamage = bulletAttribute.skillExtraDamage;
        bullet.SkillExtraArea = bulletAttribute.skillExtraArea;
        bullet.SkillExtraDamageRate = bulletAttribute.skillExtraDamageRate;
        bullet.OwnerSkillBuffId = bulletAttribute.ownerSkillBuffId;
        bullet.OwnerSkillBuffLevel = bulletAttribute.ownerSkillBuffLevel;
        bullet.OwnerSkillBuffRate = bulletAttribute.ownerSkillBuffRate;
    }

    /// <summary>
    /// Membership test over a fixed list of bullet config ids.
    /// </summary>
    private bool IsSideShootBullet(int bulletConfigId)
    {
        switch (bulletConfigId)
        {
            case 10307:
            case 1300170:
            case 1300220:
            case 1300222:
            case 10505:
                return true;
        }
        return false;
    }

    /// <summary>
    /// 子弹Buff的添加，加载某些特效。
    /// </summary>
    public void AddBuffInBullet()
    {
        // Removal damage from the shooter's BuffRemove trigger skills travels with every unit buff
        // added below. It stays 0 when the shooter no longer exists.
        double skillTriggerRemoveDamage =0;
        double skillTriggerRemoveDamageRate = 0;
        UnitBase owner=battleService.GetUnit(ownerId);
        if(owner!=null)
        {
            skillTriggerRemoveDamage = owner.SkillMgr.GetTriggerSkillDamage(eSkillTriggerType.BuffRemove);
            skillTriggerRemoveDamageRate = owner.SkillMgr.GetTriggerSkillDamageRate(eSkillTriggerType.BuffRemove);
        }
        //Buff添加
        if (ShootType == 0)
        {
            BuffConfig hitBuffConfig = BattleConfigStore.Instance.GetBuffConfig(HitBuffID);
            if (hitBuffConfig != null)
            {
                if (hitBuffConfig.group == eBuffGroup.UnitBuff)
                {
                    battleService.DamageCalcLogic.AddSingleUnitBuff(hitBuffConfig, BuffLevel, targetId, ownerTeam, BuffRate, belongTargetMaxNumber, ownerId,skillTriggerRemoveDamage, skillTriggerRemoveDamageRate);
                    //单位Buff伤害， 此处的参数不需要怪物世界等级加成，因为前面已经有伤害和治疗加成
                }
                else if (hitBuffConfig.group == eBuffGroup.TerritoryBuff)
                {
                    battleService.DamageCalcLogic.AddTerritoryBuff(belongTargetMaxNumber, ownerId, hitBuffConfig, BuffLevel, endPos, hitArea, ownerTeam, BuffRate);
                }
            }
        }
        //添加命中目标标记的Buff。
        BuffConfig buffConfig1 = BattleConfigStore.Instance.GetBuffConfig(SkillHitBuffID);
        if (buffConfig1 != null)
        {
            if (buffConfig1.group == eBuffGroup.UnitBuff)
            {
                battleService.DamageCalcLogic.AddSingleUnitBuff(buffConfig1, SkillBufflevel, targetId, ownerTeam, SkillBuffRate, belongTargetMaxNumber, ownerId, skillTriggerRemoveDamage, skillTriggerRemoveDamageRate);
            }
            else if (buffConfig1.group == eBuffGroup.TerritoryBuff)
            {
                battleService.DamageCalcLogic.AddTerritoryBuff(belongTargetMaxNumber, ownerId, buffConfig1, SkillBufflevel, endPos, hitArea, ownerTeam, SkillBuffRate);
            }
        }
        //添加满足样式条件增加的Buff。
        BuffConfig buffConfig2 = BattleConfigStore.Instance.GetBuffConfig(OwnerSkillBuffId);
        if (buffConfig2 != null)
        {
            if (buffConfig2.group == eBuffGroup.TerritoryBuff)
            {
                battleService.DamageCalcLogic.AddTerritoryBuff(belongTargetMaxNumber, ownerId, buffConfig2, OwnerSkillBuffLevel, endPos, hitArea, ownerTeam, OwnerSkillBuffRate);
            }
            else if (buffConfig2.group == eBuffGroup.UnitBuff)
            {
                // A positive hitArea applies this buff to units around endPos instead of only to
                // the target.
                if (hitArea > 0)
                {
                    battleService.DamageCalcLogic.AddUnitBuff(buffConfig2, OwnerSkillBuffLevel, endPos, hitArea, ownerTeam, OwnerSkillBuffRate, belongTargetMaxNumber, ownerId, skillTriggerRemoveDamage, skillTriggerRemoveDamageRate, true);
                }
                else
                { 
                    battleService.DamageCalcLogic.AddSingleUnitBuff(buffConfig2, OwnerSkillBuffLevel, targetId, ownerTeam, OwnerSkillBuffRate, belongTargetMaxNumber, ownerId, skillTriggerRemoveDamage, skillTriggerRemoveDamageRate);
                }
            }
            else if (buffConfig2.group == eBuffGroup.Other)
            { 
                UnitBase owner2=battleService.GetUnit(ownerId);
                if(owner2!=null)
                {
                    if (battleService.SingleBattleUtils.IsInCenter(endPos))
                    {
                        owner2.CallHeroUnit(owner2.ConfigId, 1, endPos);
                    }
                    else
                    {
                        owner2.CallHeroUnit(owner2.ConfigId, 1, startPos);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 命中后增加额外的伤害值
    /// </summary>
    public bool SetExtarDamage()
    {
        if (extraDamage > 0)
        {
            UnitBase hitUnit = battleService.GetUnit(targetId);
            if (extraArea > 0)  //增加命中后的额外伤害
            {            
                battleService.DamageCalcLogic.ComputeAoeDamage(ownerId, endPos, extraArea, extraDamage, ExtraDamageRate, ownerTeam, targetType, null);
                // Effects are only shown when a real target still exists; the area damage itself
                // does not depend on it.
                if (targetId > 0 && hitUnit != null)
                {
                    if (BulletConfigId == 1300060)
                    {
                        if (!hitUnit.IsFly)
                        {
                            battleService.BattleMsgMgr.AddEffectToSceneMsg("Eft_Hero6_skill04", hitUnit.Position, 0);
                        }
                        else
                        {
                            battleService.BattleMsgMgr.AddEffectToSceneMsg("Eft_Army500_baozha", hitUnit.Position, 0);
                        }
                    }
                    if (BulletConfigId == 1300080) //洛克萨斯刀刃碎片
                    {
                        battleService.BattleMsgMgr.AddEffectToSceneMsg("Eft_Hero8_baozha", hitUnit.Position, 0);
                    }
                }
                return true;
            }
            else
            {
                //阿锋大招判断是否要伤害
                if (BulletConfigId == 1300132 || BulletConfigId ==1300010)
                {
                    return false;
                }
                if (targetId > 0 && hitUnit != null )//增加命中后的额外直线伤害
                {
                    battleService.DamageCalcLogic.ComputeSingleDamage(ownerId, targetId, 0, extraDamage, ExtraDamageRate, ownerTeam, targetType, false, true);
                    if (BulletConfigId == 1300070)      //刀锋大师博兰的骰子特效
                    {
                        battleService.BattleMsgMgr.AddEffectToSceneMsg("Eft_Hero7_baozha", hitUnit.Position, 0);
                    }
                }
            }
        }
        //洛克萨斯技能1子弹命中并且有Buff的情况下会触发额外伤害
        if (SkillExtraDamage > 0)
        {
            UnitBase hitUnit = battleService.GetUnit(targetId);
            //去除骰子赵昱的判断
            if (hitUnit != null && SkillExtraArea > 0 && hitUnit.BuffMgr.IsHaveBuffForID(1300072, ownerId)&& BulletConfigId == 1300070)        //伤害特效爆炸伤害处理
            {
                hitUnit.BuffMgr.RemoveBuff(1300072, ownerId);
                battleService.DamageCalcLogic.ComputeAoeDamage(ownerId, endPos, SkillExtraArea, SkillExtraDamage, SkillExtraDamageRate, ownerTeam, targetType, null);
                battleService.BattleMsgMgr.AddEffectToSceneMsg("Eft_Hero7_buff_xiaoshi", hitUnit.Position, 0);
            }
        }
        return false;
    }

    /// <summary>
    /// Resets per-flight state so the bullet object can be reused.
    /// </summary>
    public virtual void Clear()
    {
        IsHit = false;
        battleService = null;
        hasDamageUnits.Clear();
    }

    public virtual void Dispose()
    {
        Clear();
    }
} 

/// <summary>
/// 单位子弹
/// </summary>
public class UnitBullet : BulletBase
{
    private BulletConfig bulletConfig;
    /// <summary>
    /// Units returned by the latest continuous-damage call; recreated in SetData.
    /// </summary>
    private List<UnitBase> unitList;
    public override float Gravity
    {
        get { return bulletConfig.gravity; }
    }

    public override string BulletRes
    {
        get { return bulletConfig.res; }
    }

    public override float Scale
    {
        get
        {
            
            return bulletConfig.scale;
        }
    }

    public override string StartEffect
    {
        get
        {
            return bulletConfig.effectStart;
        }
    }

    public override string FlyEffect
    {
        get
        {
            return bulletConfig.effectFly;
        }
    }

    public override string HitEffect
    {
        get
        {
            return bulletConfig.effectEnd;
        }
    }

    public override int BulletConfigId
    {
        get
        {
            return bulletConfig.id;
        }
    }

    public override float HitPointY
    {
        get { return bulletConfig.HitPointY; }
    }

    public override string HitFlyEndEffect
    {
        get { return bulletConfig.HitFlyEndEffect; }
    }

    public override int HitSound
    {
        get { return bulletConfig.hitSound; }
    }
    public override int bulletTrack
    {
        get { return bulletConfig.bulletTrack; }
    }

    public override int randomPos
    {
        get { return bulletConfig.RandomPos; } 
    }


    /// <summary>
    /// Looks up the config, then computes flight time from the straight-line distance including the
    /// height difference. For example, a horizontal distance of 30 and a height difference of 40
    /// give 50; at speed 25 AllTime is 2 seconds.
    /// </summary>
    public void SetData(int bulletConfigId)
    {
        unitList = new List<UnitBase>();
        bulletConfig = BattleConfigStore.Instance.GetBullectConfig(bulletConfigId);
        //unitDir 是自己处理并且赋值的
        float distance = (float)FixedMath.Vector2F.Distance(startPos, endPos);
        float height = endHeight - startHeight;
        distance = (float)System.Math.Sqrt(distance * distance + height * height);
        if (bulletattribute.distance > 0)
        {
            distance  = bulletattribute.distance;
        }


        AllTime = distance / bulletConfig.speed;
        // Restarts the flight clock, which matters when a bullet object is reused.
        passTime = 0;
        this.isVerticalRise = bulletattribute.isVerticalRise;
        SetArmyVariety();
    }

    /// <summary>
    /// Copies the target's ArmyVariety when the target still exists; otherwise the previous value
    /// is kept.
    /// </summary>
    public void SetArmyVariety()
    {
        UnitBase target = battleService.GetUnit(targetId);
        if (target!=null) {
            ArmyVariety = target.ArmyVariety;
        }
    }

    /// <summary>
    /// 更新子弹的碰撞数据
    /// </summary>
    /// <param name="delta"></param>
    public override void OnUpdate(float delta)
    {
        // 诺手二阶阿国的子弹伤害持续接触怪物会触发
        if (UpdateDamage!=0)
        {
            // The damage position is interpolated by elapsed fraction before passTime is advanced,
            // so it uses the previous tick's time. With passTime 1 of AllTime 2 it lands at the
            // midpoint.
            unitList = battleService.DamageCalcLogic.ComputeAoeDamage(ownerId, passTime / AllTime *(endPos - startPos) + startPos, UpdateDamageArea, UpdateDamage, DamageRate, ownerTeam, targetType, hasDamageUnits);

            BuffConfig buffConfig = BattleConfigStore.Instance.GetBuffConfig(OwnerSkillBuffId);
            // 碰到伊索吸收的怪匀速往前走
            if (BulletConfigId == 1300302)
            {
                foreach (UnitBase p in unitList) {
                    if (p !=null && !p.BuffMgr.InImmuneState() && buffConfig!=null) {
                        // Each unit that is not immune is given a forced move and the
                        // OwnerSkillBuffId buff, and only when that buff config exists.
                        p.ExtraMoveMgr.StartMove(FixedMath.Vector2F.Zero, 0.5f, 0, 10, 2);
                        p.BuffMgr.AddBuff(buffConfig, OwnerSkillBuffLevel, ownerTeam, OwnerSkillBuffRate, belongTargetMaxNumber, ownerId, 0, 0);
                    }
                }
            }
        }

        passTime += delta;
        if (passTime >= AllTime && !IsHit)      // 处理已经飞出去的子弹
        {
            // Set first so the arrival logic cannot repeat on later frames.
            IsHit = true;
            AddBuffInBullet();
            SetExtarDamage();

            // The first shot of this config fires one return shot from the impact point back to
            // the start. Its tag of 2 keeps the return shot from firing again.
            if (BulletConfigId == 1300131 && ShootTimes==1)
            {
                bulletattribute.multiCountNumTag = 2;
                bulletattribute.againstUnitDir = true;
                bulletattribute.targetPos = startPos;
                bulletattribute.startPos = endPos;
                ShootBullet(bulletattribute, ownerId);
            }
            // Chained shots increment the tag each hop: tags 1, 2 and 3 can spawn another shot,
            // and tag 4 stops, so a chain has at most three follow-ups.
            if (ShootTimes < 4)
            {
                // 大锤博兰，骰子博兰子弹
                if (BulletConfigId == 1300132 || BulletConfigId == 1300210)
                {
                    if (extraDamage != 0)
                    {
                        // Searches radius 40 around endPos for a new target; the chain ends when
                        // none is found.
                        UnitBase target = battleService.TargetFindingMgr.FindOwnerTiemTarget(40, ownerTeam, ownerId, targetType, endPos, targetId);
                        if (target != null)
                        {
                            bulletattribute.multiCountNumTag += 1;
                            bulletattribute.targetId = target.Id;
                            bulletattribute.targetPos = target.Position;
                            bulletattribute.startPos = endPos;
                            ShootBullet(bulletattribute, ownerId);
                        }
                    }
                }

                // 骰子赵昱子弹， 有伤害表示不是最后第四击
                if (BulletConfigId == 1300271 && damage != 0)
                {
                    UnitBase target = battleService.TargetFindingMgr.FindOwnerTiemTarget(40, ownerTeam, ownerId, targetType, endPos, targetId);
                    if (target != null)
                    {
                        bulletattribute.multiCountNumTag += 1;
                        bulletattribute.targetId = target.Id;
                        bulletattribute.targetPos = target.Position;
                        bulletattribute.startPos = endPos;
                        ShootBullet(bulletattribute, ownerId);
                    }
                }
            }
            // Reports the hit after all buffs, extra damage and follow-up shots have been handled.
            battleService.DamageCalcLogic.BulletHit(this);
        }
    }

    public override void Clear()
    {
        base.Clear();
        // Dropped so a reused bullet must go through SetData before any config-backed property is
        // read.
        bulletConfig = null;
    }
}
