/*
 * Runs timed buffs and debuffs on a battle unit. UnitBuffMgr owns one unit's active buffs in two
 * lists: ordinary buffs that expire and are pruned, and permanent buffs that are only read. It
 * also keeps a dictionary of temporary per-type values. AddBuff decides whether to stack, refresh,
 * reject or create a UnitBuff, then SetData fills the new buff from its config before it is
 * stored. Queries such as GetBuffResult and IsHaveBuff combine the temporary values with every
 * stored buff. A UnitBuff applies its per-tick damage or healing in BuffExecute, and Dispose must
 * run before the owner reference is cleared.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 单位的buff类
/// </summary>
public class UnitBuff : BuffBase
{
    /// <summary>
    /// Set in SetData and cleared in Dispose; every other member dereferences it, so none may run
    /// after Dispose.
    /// </summary>
    private UnitBase owner;
    /// <summary>
    /// Damage dealt to the owner when the buff is disposed; see BuffRemoveDamage.
    /// </summary>
    private double removeBuffDamage;
    private double removeBuffDamageRate;
    
    public UnitBuff(int buffId) : base(buffId)
    {

    }

    /// <summary>
    /// The attacker id reported by this buff is the owner's own id, so damage credited through it
    /// comes from the buffed unit itself.
    /// </summary>
    public override int AtkUnitId { get { return owner.Id; } }

    /// <summary>
    /// Must run once, right after construction and before the buff is stored in a manager list,
    /// because InitRuntimeBuffValue and AddAnimEffect read the fields it assigns.
    /// </summary>
    public void SetData(UnitBase owner, BuffConfig buffConfig, int skillLevel, eUnitTeam atkTeam, double damageRate, int belongTargetMaxNumber, int belongTargetId, int Skillnumber, double removeBuffDamage, double removeBuffDamageRate, int BuffDuringTime = 0)
    {
        this.owner = owner;

        this.buffConfig = buffConfig;
        this.skillLevel = skillLevel;
        this.atkTeam = atkTeam;
        // A config-derived duration, replaced below when BuffDuringTime is non-zero; UnitBuffMgr
        // passes 1000 for permanent buffs.
        this.durationTime = GetRealBuffTime(buffConfig, skillLevel);
        this.damageRate = damageRate;
        // Stores the square root of the target count, which then scales per-tick damage and
        // healing. For example, 4 gives 2, so a configured 100 becomes 200 in BuffExecute.
        this.belongTargetMaxNumber = System.Math.Sqrt(belongTargetMaxNumber);
        this.belongTargetId = belongTargetId;
        // The default of 1 leaves BuffNumber at whatever value the base class gives it; any other
        // value overwrites the stack count.
        if (Skillnumber != 1)
        {
            this.BuffNumber = Skillnumber;
        }
        this.checkExecuteTime = 0;
        // Converts the config wait from milliseconds to seconds, e.g. 500 becomes 0.5.
        this.BuffwaitTime = buffConfig.wait / 1000f;
        if (BuffDuringTime != 0)
        {
            this.durationTime = BuffDuringTime;
        }
        this.removeBuffDamage = removeBuffDamage;
        this.removeBuffDamageRate = removeBuffDamageRate;

        // Runs after every field above is set, since it may depend on buffConfig and skillLevel.
        InitRuntimeBuffValue();

        AddAnimEffect();

        // 特殊处理，眩晕，畸变失忆场景Buff增加时切换动画
        if (IsHaveBuffType(eBuffType.Dizziness) || IsHaveBuffType(eBuffType.Polymorph))
        {
            // Dead units keep their current state; only a living owner is switched to the stunned
            // state.
            if (owner.CurrentLife > 0)
            {
                owner.SwitchFSM(UnitState.Dizziness);
            }
        }
        // At this point the new buff is not yet in the owner's lists, so the manager check only
        // sees buffs that already existed. A silence buff returns the unit to Idle only when no
        // existing stun or polymorph buff holds it.
        if(!owner.BuffMgr.IsHaveBuff(eBuffType.Dizziness) && !owner.BuffMgr.IsHaveBuff(eBuffType.Polymorph) &&IsHaveBuffType(eBuffType.BesSilence))
        {
            if (owner.CurrentLife > 0)
            {
                owner.SwitchFSM(UnitState.Idle);
            }
        }
    }

    /// <summary>
    /// Sends a scene effect message for the buff when the config has more than two effect entries
    /// or one of the listed config ids. Config 1300152 with a duration under 100 is skipped.
    /// </summary>
    protected void AddAnimEffect()
    {
            if (buffConfig.effect.Length > 2 || buffConfig.id == 1300164 || buffConfig.id ==1300203 || buffConfig.id == 1300204) //特效多于2类的Buff全部未永久特效，或者则需要添加
            {
                //srand博兰不屏蔽
                if (BuffConfigId == 1300152 && durationTime < 100)
                {
                   
                }
                else
                {
                    owner.BattleMsgMgr.AddBuffEffectMsg(
                    owner.Id,
                    buffId,
                    BuffConfigId,
                    buffConfig.effect,
                    (byte)buffConfig.effectPosType,
                    durationTime
                    );
                }
            }
    }

    /// <summary>
    /// 瞬间结束Buff时的效果
    /// </summary>
    public void ForceRemoveBuff()
    {
       
        // Only zeroes durationTime; nothing is disposed or removed from the manager here.
        this.durationTime = 0;
        
    }

    /// <summary>
    /// Buff持续时间到后执行的功能
    /// </summary>
    protected override void BuffExecute()
    {
        // The damage branch takes priority: when the config gives positive continuous damage, it
        // is applied and the method returns without checking for healing.
        double continueDamageValue = buffConfig.GetBuffResult(eBuffType.ContinueDamage, skillLevel);
        continueDamageValue *= belongTargetMaxNumber;
       
        // If the owner no longer matches the config's target type, an error is logged and the tick
        // does nothing.
        if (!owner.CanBeTarget((TargetType)buffConfig.targetType, false, true))
        {
            ShareUtils.LogError(string.Format("BuffExecute with wrong target type! ownerid: {0}, buffId: {1}, targetType: {2}", owner.Id, buffConfig.id,buffConfig.targetType));
            return;
        }

        if (continueDamageValue > 0d)
        {
            if (buffConfig.area > 0)
            {
                // A positive config area turns the tick into area damage around the owner's
                // position; otherwise only the owner is damaged.
                owner.DamageCalcLogic.ComputeAoeDamage(owner.Id, owner.Position, buffConfig.area, continueDamageValue, damageRate, owner.Team, (TargetType)buffConfig.targetType, null);
            }
            else
            {
                owner.BeDamage(owner.Id, continueDamageValue, damageRate);
            }
            return;
        }
        
        double healValue = buffConfig.GetBuffResult(eBuffType.Cure, skillLevel);
        healValue *= belongTargetMaxNumber;
        if (healValue > 0d)
        {
            if (buffConfig.area > 0)
            {
                if (BuffConfigId == 1300183)
                {
                    // For this config the heal is raised by the owner's CureAdd total, read in
                    // ten-thousandths. For example, 2500 gives ×1.25.
                    healValue = healValue*(1 + owner.BuffMgr.GetBuffResult(eBuffType.CureAdd) / 10000.0);
                    owner.DamageCalcLogic.ComputeAoeCure(owner.Position, buffConfig.area, healValue, damageRate, owner.Team, (TargetType)buffConfig.targetType, true);
                }
                else
                { 
                    owner.DamageCalcLogic.ComputeAoeCure(owner.Position, buffConfig.area, healValue, damageRate, owner.Team, (TargetType)buffConfig.targetType, false);
                }
               
            }
            else
            {
                // Single-target healing applies damageRate here, while the area branches pass it
                // to ComputeAoeCure instead.
                owner.Cure(healValue * damageRate, false);
            }
        }
    }

    //buff消失时的伤害
    private void BuffRemoveDamage()
    {
        //杰特的被动技能消失时充值buff
        if (removeBuffDamage > 0 && BuffConfigId==1300211)
        {
            // Because AtkUnitId is the owner's id, the owner is recorded as the source of this
            // damage.
            owner.BeDamage(AtkUnitId, removeBuffDamage, removeBuffDamageRate);
            owner.BattleMsgMgr.AddEffectToSceneMsg("Eft_Hero7_baodain", owner.Position, 0);
        }
    }

    //Buff 结束后的效果
    protected override void BuffEnd()
    {
        // The base end logic runs before the explosion, which releases absorbDamgeTotalNum as
        // reflected area damage around the owner.
        base.BuffEnd();
        //增加维克特技能2爆发效果
        if (IsHaveBuffType(eBuffType.AbsorbDamageAndExplode))
        {
            owner.DamageCalcLogic.ComputeAoeReflectDamage(owner.Id, owner.Position, buffConfig.area, absorbDamgeTotalNum, damageRate, owner.Team, (TargetType)buffConfig.targetType);
            owner.BattleMsgMgr.AddEffectToSceneMsg("Eft_Hero28_skill03_baozha", owner.Position, 0);
        }
    }

    public override void Dispose()
    {
        // Runs first because both it and the effect removal below use owner, which is nulled
        // afterwards.
        BuffRemoveDamage();//Buff消失触发的伤害
        if (buffConfig.effect.Length > 2 || buffConfig.id == 1300164) //特效多于2类的Buff全部未永久特效，或者则需要删除
        {
            owner.BattleMsgMgr.RemoveBuffEffectMsg(owner.Id,buffId,BuffConfigId);
        }

        owner = null;
        base.Dispose();
    }
}

/// <summary>
/// 单位Buff系统管理器
/// </summary>
public class UnitBuffMgr
{
    /// <summary>
    /// The unit whose buffs are managed; it supplies buff ids, movement state and the message
    /// manager.
    /// </summary>
    UnitBase owner;
    /// <summary>
    /// Expiring buffs; OnUpdate ticks and prunes them.
    /// </summary>
    List<UnitBuff> buffList;
    /// <summary>
    /// Permanent buffs are never ticked or pruned by OnUpdate; they only add to queries until
    /// Dispose.
    /// </summary>
    List<UnitBuff> foreverbuffList;

    // 用于新手引导的加Buff方法，必须使用时才能初始化这个字典，以防小怪过多占用大量内存
    private Dictionary<eBuffType, double> tempBuffDict;

    public UnitBuffMgr(UnitBase owner)
    {
        this.owner = owner;
        buffList = new List<UnitBuff>();
        foreverbuffList = new List<UnitBuff>();
        // Created eagerly, so the lookups in GetBuffResult and IsHaveBuff can rely on it until
        // Dispose nulls it.
        tempBuffDict = new Dictionary<eBuffType, double>();
    }

    /// <summary>
    /// Returns true when a buff is stacked, refreshed or created, and false when immunity or super
    /// armor blocks it.
    /// </summary>
    public bool AddBuff(BuffConfig buffConfig, int skillLevel, eUnitTeam atkTeam, double damageRate, int belongTargetMaxNumber, int belongTargetId, double removeBuffDamage, double removeBuffDamageRate, int Skillnumber = 1, bool IsFroeverBuff = false)
    {

        // For stackable configs, the first ordinary buff with the same config id gains one stack
        // and has its time reloaded. A count of 100 still increments, so stacks stop at 101. This
        // path returns before the immunity checks, so an existing stack is still refreshed while
        // the unit is immune.
        if (buffConfig.CanAddBuff)//判断Buff是否可以叠加
        {
            //Buff可以叠加
            int count = buffList.Count;
            for (int j = 0; j < count; j++)
            {
                if (buffList[j].BuffConfigId == buffConfig.id)
                {
                    if (buffList[j].BuffNumber <= 100)
                    {
                        buffList[j].BuffNumber += 1;
                    }
                    buffList[j].ReLoadBuffTime(buffConfig.id);
                    return true;
                }
            }
        }
        // This config is refreshed in place without gaining a stack, again before the immunity
        // checks.
        if (buffConfig.id == 1300351)//Buff可以叠加
        {
            int count = buffList.Count;
            for (int j = 0; j < count; j++)
            {
                if (buffList[j].BuffConfigId == buffConfig.id)
                {
                    buffList[j].ReLoadBuffTime(buffConfig.id);
                    return true;
                }
            }
        }
        // While immune, configs containing any of the listed result types are rejected outright.
        if (InImmuneState())
        {
            // 免疫buff类型，新增Buff时判断类型跳过
            if (buffConfig.buffResultDict.ContainsKey(eBuffType.violent) ||    //暴毙
                buffConfig.buffResultDict.ContainsKey(eBuffType.IsControl) ||   //控制类型
                buffConfig.buffResultDict.ContainsKey(eBuffType.FloatingByBullet) ||    //子弹高飞
                buffConfig.buffResultDict.ContainsKey(eBuffType.Repel) ||
                buffConfig.buffResultDict.ContainsKey(eBuffType.IsControl))     //控制类伤害转吸
            {
                return false;
            }
        }
        // Under super armor only configs flagged impactSelf are accepted.
        if (IsHaveBuff(eBuffType.SuperArmor))
        {
            if (!buffConfig.impactSelf)
            { 
                return false;
            }
        }

        if (buffConfig.buffResultDict.ContainsKey(eBuffType.BanBedBuff))
        {
            RemoveAllBadBuff();
        }

        // Any ordinary buff with this config id from the same source unit is told to end before
        // the new one is added, so a source does not hold two copies.
        TryRemoveSameIdBuff(buffConfig.id, belongTargetId);

        int buffid = owner.SingleBattleUtils.GetBuffId();
        UnitBuff buff = new UnitBuff(buffid);
        if (IsFroeverBuff)
        {
            // Permanent buffs get a fixed duration of 1000 instead of the config value.
            buff.SetData(owner, buffConfig, skillLevel, atkTeam, damageRate, belongTargetMaxNumber, belongTargetId, Skillnumber,removeBuffDamage,removeBuffDamageRate,1000);
            foreverbuffList.Add(buff);
        }
        else
        {
            buff.SetData(owner, buffConfig, skillLevel, atkTeam, damageRate, belongTargetMaxNumber, belongTargetId, Skillnumber,removeBuffDamage,removeBuffDamageRate, 0);
            buffList.Add(buff);
        }
        
        return true;
    }

    /// <summary>
    /// 尝试删除相同Id的Buff
    /// </summary>
    /// <param name="buffCongfigId">Buff配置Id</param>
    /// <param name="belongTargetId">Buff所属UnitId</param>
    private void TryRemoveSameIdBuff(int buffCongfigId, int belongTargetId)
    {
        // Removal is delegated to each buff's CheckForceRemoveBuff; permanent buffs are not
        // checked.
        int count = buffList.Count;
        for (int i = 0; i < count; i++)
        {
            buffList[i].CheckForceRemoveBuff(buffCongfigId, belongTargetId);
        }
    }

    /// <summary>
    /// Violent, invincible or super-armor buffs, or an active forced move from ExtraMoveMgr, all
    /// count as immunity.
    /// </summary>
    public bool InImmuneState()
    {
        //是否免疫控制和Buff的添加
        if (IsHaveBuff(eBuffType.violent) ||    //暴毙
            IsHaveBuff(eBuffType.Invincible) || //无硬直
             IsHaveBuff(eBuffType.SuperArmor) || // 霸体
            owner.ExtraMoveMgr.IsBeForcedMove())
        { 
            return true;
        }
        return false;
    }
    public void RemoveIdBuff(BuffConfig buffcongfig,int belongTargetId)
    {
        TryRemoveSameIdBuff(buffcongfig.id, belongTargetId);
    }

    public void RemoveBuff(int buffID, int belongTargetId) {
        TryRemoveSameIdBuff(buffID, belongTargetId);
    }

    /// <summary>
    /// Marks every ordinary buff that is not good as expired through ForceRemoveBuff; OnUpdate
    /// disposes them later.
    /// </summary>
    protected void RemoveAllBadBuff()
    {
        foreach (var buff in buffList)
        {
            if (!buff.IsGoodBuff())
            {
                buff.ForceRemoveBuff();
            }
        }
    }

    /// <summary>
    /// Under super armor, bad temporary values are ignored.
    /// </summary>
    public void AddTempBuff(eBuffType type, double addValue, bool isGoodBuff)
    {
        if (IsHaveBuff(eBuffType.SuperArmor))
        {
            if (!isGoodBuff)
            { 
                return;
            }
        }
  
        double value;
        // A missing key leaves value at 0, so the first add stores addValue. Adding 10 and then 5
        // gives 15.
        tempBuffDict.TryGetValue(type, out value);
        tempBuffDict[type] = value + addValue;
    }

    public void RemoveTempBuff()
    {
        if(tempBuffDict != null)
        {
            tempBuffDict.Clear();
        }
    }

    /// <summary>
    /// The total is the temporary value plus every ordinary buff not marked removed, plus every
    /// permanent buff.
    /// </summary>
    public double GetBuffResult(eBuffType buffType)
    {
        double result = new double();
        tempBuffDict.TryGetValue(buffType, out result);
        int count = buffList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (buffList[i].IsRemove)
                continue;

            result += buffList[i].GetBuffResult(buffType);
        }

        count = foreverbuffList.Count;
        for (int i = 0; i < count; i++)
        {
            result += foreverbuffList[i].GetBuffResult(buffType);
        }
        return result;
    }

    /// <summary>
    /// A non-zero temporary value counts as having the buff; otherwise both lists are scanned.
    /// </summary>
    public bool IsHaveBuff(eBuffType buffType)
    {
        double value = 0;
        tempBuffDict.TryGetValue(buffType, out value);
        if (value != 0)
            return true;
        else
        {
            int count = buffList.Count;
            for (int i = 0; i < count; ++i)
            {
                if (buffList[i].IsHaveBuffType(buffType))
                    return true;
            }
            count = foreverbuffList.Count;
            for (int i = 0; i < count; ++i)
            {
                if (foreverbuffList[i].IsHaveBuffType(buffType))
                    return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Checks ordinary buffs only, matching both the config id and the source unit.
    /// </summary>
    public bool IsHaveBuffForID(int BuffConfigId,int belongTargetId)
    {
        int count = buffList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (buffList[i].BuffConfigId == BuffConfigId && buffList[i].belongTargetId == belongTargetId)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Sums stacks across both lists. For example, a buff with 3 stacks and a permanent one with 1
    /// gives 4.
    /// </summary>
    public int GetBuffNumber(int BuffConfigId)
    {
        int num = 0;
        int count = buffList.Count;
        for (int i = 0; i < count; ++i)
        {
            if(buffList[i].BuffConfigId == BuffConfigId)
                 num+=buffList[i].BuffNumber;
        }
        count = foreverbuffList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (foreverbuffList[i].BuffConfigId == BuffConfigId)
                num += foreverbuffList[i].BuffNumber;
        }
        return num;
    }

    /// <summary>
    /// 根据Buff类
    /// </summary>
    /// <param name="buffType"></param>
    /// <param name="buffRuntimeValue"></param>
    /// <returns></returns>
    public double ReduceBuffRuntimeValue(eBuffType buffType, double buffRuntimeValue)
    {
        int count = buffList.Count;
        for (int i = 0; i < count; i++)
        {
            buffRuntimeValue = buffList[i].ReduceBuffRuntimeValue(buffType, buffRuntimeValue);
            if (buffRuntimeValue <= 0d)
                break;
        }
        return buffRuntimeValue;
    }

    /// <summary>
    /// 更新时间驱动的Buff
    /// </summary>
    /// <param name="delta"></param>
    public void OnUpdate(float delta)
    {
        // After disposing one finished buff, the loop breaks, so each call removes at most one
        // buff and the buffs after it are not ticked that frame.
        int count = buffList.Count;
        UnitBuff buff;
        for (int i = 0; i < count; i++)
        {
            buff = buffList[i];
            if (buff.IsRemove)
            {
                buff.Dispose();
                buffList.Remove(buff);
                count--;
                break;
            }

            buff.OnUpdate(delta);
        }
    }

    /// <summary>
    /// Disposes every buff in both lists, which triggers their removal damage and effect cleanup,
    /// then drops all references.
    /// </summary>
    public void Dispose()
    {
        if (buffList != null)
        {
            for (int i = 0; i < buffList.Count; i++)
            {
                buffList[i].Dispose();
            }
            buffList.Clear();
            buffList = null;
        }

        if (foreverbuffList != null)
        {
            for (int i = 0; i < foreverbuffList.Count; i++)
            {
                foreverbuffList[i].Dispose();
            }
            foreverbuffList.Clear();
            foreverbuffList = null;
        }
        tempBuffDict = null;

        owner = null;
    }
}
