/*
 * Holds and schedules one unit's skills. The Set*Skill methods place each skill at setup into the
 * cooldown list, the trigger list, or the single hero active skill. OnUpdate advances all
 * cooldowns. CheckSkillRelease queues at most one ready cooldown skill, the CheckTriggerSkill
 * overloads fire or queue skills on events, and ReleaseActiveSkill flags the active skill.
 * GetReleaseSkill then hands out the flagged active skill first, and otherwise the queue head once
 * the target is in range; meanwhile MaxRange reflects queued skills. Dispose nulls the lists and
 * owner, so the manager must not be used afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using FixedMath;

public class UnitSkillMgr {

    private UnitBase owner;
    private HeroUnitSkill heroActiveSkill;
    /// <summary>
    /// Holds skills fired by events such as Attack, BeAtk, Death or HpReduce, matched by
    /// TriggerType.
    /// </summary>
    private List<UnitSkillBase> triggerSkillList;
    /// <summary>
    /// Holds skills with TriggerType None, which CheckSkillRelease queues when their cooldown runs
    /// out.
    /// </summary>
    private List<UnitSkillBase> CDSkillList;
    // 等待释放的技能
    private List<UnitSkillBase> skillReleaseList;
    private float minRange;
    private float maxRange;

    public UnitSkillMgr(UnitBase owner) {
        this.owner = owner;
        CDSkillList = new List<UnitSkillBase> ();
        triggerSkillList = new List<UnitSkillBase> ();
        skillReleaseList = new List<UnitSkillBase>();
        NeedRecordDamgeByTime = false;
    }

    public float MinRange {
        get {
            // The AddAtkDistance buff result is added to the base range only when the unit has a
            // BuffMgr.
            if (owner.BuffMgr != null) {
                return (float)owner.BuffMgr.GetBuffResult (eBuffType.AddAtkDistance) + minRange;
            }
            return minRange;
        }
        private set {
            minRange = value;
        }
    }

    public float MaxRange {
        get {
            if (owner.BuffMgr != null) {
                // 如果有需要-提前释放的技能，则射程改为该技能射程
                if (this.GetReleaseSkillDistance() != 0) {
                    return this.GetReleaseSkillDistance() + (float)owner.BuffMgr.GetBuffResult(eBuffType.AddAtkDistance);
                }

                return (float)owner.BuffMgr.GetBuffResult(eBuffType.AddAtkDistance) + maxRange;
            }
			return maxRange;
        }
        private set {
            maxRange = value;
        }
    }

    // 回血的技能 
    public bool NormalSkillHealth {
        get;
        private set;
    }

    public bool NeedRecordDamgeByTime {
        get;
        private set;
    }

    // 兵的技能设置
    public void SetArmySkill(int skillId, eSkillType skillType) {
        // Ids of 0 or less are ignored. Only the normal attack sets the unit's ranges and the heal
        // flag.
        if (skillId > 0) {
            ArmyUnitSkill skill = new ArmyUnitSkill(owner);
            skill.Init (skillId, skillType);
            if (skillType == eSkillType.NormalAtk) {
                this.MinRange = skill.MinRange;
                this.MaxRange = skill.MaxRange;
                this.NormalSkillHealth = skill.IsHealthSkill();
            }
            if (skill.TriggerType == eSkillTriggerType.None) {
                CDSkillList.Add (skill);
                // Re-sorted after each add, so CDSkillList stays ordered by SetPriority.
                CDSkillList.Sort (SetPriority);
            } else {
                triggerSkillList.Add (skill);
            }
        }

    }

    // 英雄技能设置
    public void SetHeroSkill(int skillId, int level, eSkillType skillType) {
        if (skillId > 0) {
            HeroUnitSkill skill = new HeroUnitSkill(owner);
            skill.Init(skillId, level, skillType);
            // An active skill replaces any earlier one and is kept out of both lists.
            if (skillType == eSkillType.ActiveSkill) {
                this.heroActiveSkill = skill;
            } else if (skill.TriggerType == eSkillTriggerType.None) {
                CDSkillList.Add(skill);
                CDSkillList.Sort(SetPriority);

                if (skill.IsNeedRecordDamageByTime) {
                    // Once true, this stays true; nothing here clears it.
                    NeedRecordDamgeByTime = true;
                }
            }
            else {
                triggerSkillList.Add(skill);
            }
        }
    }

    // 建筑技能设置
    public void SetBuildingSkill(int skillId, eSkillType skillType) {
        if (skillId > 0) {
            BuildingUnitSkill skill = new BuildingUnitSkill(owner);
            skill.Init(skillId, skillType);
            // Every building skill overwrites the ranges, so the last one added wins. The list is
            // not re-sorted here.
            this.MinRange = skill.MinRange;
            this.MaxRange = skill.MaxRange;
            // 建筑技能只设置为CD类型的技能
            CDSkillList.Add(skill);
        }
    }

    // 英雄主动技能ID
    public int GetActiveSkillId() {
        if (this.heroActiveSkill != null) {
            return this.heroActiveSkill.skillId;
        }

        return -1;
    }

    public bool HasReleaseSkill() {
        // && binds tighter than ||. The result is true when the active skill is flagged for
        // release, or when anything is queued.
        return this.heroActiveSkill != null && this.heroActiveSkill.ActiveSkillRelease || this.skillReleaseList.Count > 0;
    }

    /// <summary>
    /// Moves the first queued skill that can hit the target to the front and returns true. The
    /// skill's MaxRange must exceed distance; a flying target needs a skill not limited to Land,
    /// and a ground target needs one not limited to Air. For a ground target at distance 5, a queue
    /// of a range-3 skill and a range-6 Air skill gives false and leaves the order unchanged.
    /// </summary>
    public bool CheckWaitRelease(float distance, bool isTargetFly) {
        int count = this.skillReleaseList.Count;

        // 射击对象在射程外，把该技能放到最上面
        if (count > 0) {
            UnitSkillBase skill = null;
            bool result = false;
            for (int i = 0; i < count; i++) {
                skill = this.skillReleaseList[i];

                if (skill.MaxRange > distance) {
                    if (isTargetFly && skill.TargetType != TargetType.Land) {
                        // The loop breaks right after each removal, so the shifted indices are
                        // never read.
                        this.skillReleaseList.Remove(skill);
                        result = true;
                        break;
                    } else if (!isTargetFly && skill.TargetType != TargetType.Air) {
                        this.skillReleaseList.Remove(skill);
                        result = true;
                        break;
                    }
                }
            }

            if (result) {
                this.skillReleaseList.Insert(0, skill);
                return true;
            }
        }

        return false;

    }

    // 获取等待释放技能的射程
    public float GetReleaseSkillDistance() {
        // Returns the largest MaxRange in the queue, or 0 when the queue is empty or no range is
        // positive. MaxRange treats 0 as no queued override.
        float distance = 0;
        int count = this.skillReleaseList.Count;
        if (count > 0) {
            UnitSkillBase skill = null;
            for (int i = 0; i < count; i++) {
                skill = this.skillReleaseList[i];
                if (skill.MaxRange > distance) {
                    distance = skill.MaxRange;
                }
            }
        }

        return distance;
    }


    // 获取待释放技能
    public UnitSkillBase GetReleaseSkill() {
        // The flagged active skill goes first and its flag is cleared, so each ReleaseActiveSkill
        // yields it once.
        if (this.heroActiveSkill != null && this.heroActiveSkill.ActiveSkillRelease) {
            this.heroActiveSkill.ActiveSkillRelease = false;
            return this.heroActiveSkill;
        }

        UnitSkillBase skill = null;
        if (this.skillReleaseList.Count > 0) {
            skill = this.skillReleaseList [0];
            if (!skill.IsSelfCentered) {
                // Distance is measured edge to edge by subtracting the target's radius. With no
                // live target it stays 0, so the skill is handed out.
                float distance = 0f;
                if (owner.Target != null && !owner.Target.IsDeath) {
                    Vector2F targetDis = Vector2F.Zero;
                    targetDis = owner.TargetPosition - owner.Position;
                    distance = (float)targetDis.Magnitude - owner.Target.Radius;
                }
                // When out of range, null is returned and the skill stays at the front for a later
                // call.
                if (distance > this.skillReleaseList[0].MaxRange) {
                    return null;
                }
            }

            this.skillReleaseList.RemoveAt(0);
        }

        // Null when neither the active skill nor the queue has anything.
        return skill;
    }

    // 获取在CD内的待释放标准技能
    public UnitSkillBase GetFirstCDReleaseSkill() {

        // A queued skill is returned without being removed; GetReleaseSkill does the removal.
        if (this.skillReleaseList.Count > 0) {
            return this.skillReleaseList[0];
        }

        UnitSkillBase first = null;
        UnitSkillBase skill = null;
        for (int i = 0, count = CDSkillList.Count; i < count; i++) {
            skill = CDSkillList [i];
            float skillCD = skill.cooldown;
            if (skillCD <= 0) {
                // Picks the highest CheckPriority among ready skills. On a tie, the earlier skill
                // in the list is kept.
                if(first == null || first.CheckPriority < skill.CheckPriority)
                    first = skill;
            }
        }

        return first;
    }

    // 存在CD中的标准技能
    public bool HaveCdReleaseSkill() {
        if (this.skillReleaseList.Count > 0) {
            return true;
        }

        // Counts any cooldown skill, whether ready or not.
        if (CDSkillList.Count > 0) {
            return true;
        }

        return false;
    }


    // 释放主动技能
    public bool ReleaseActiveSkill(int skillId, Vector2F hitPos) {
        if (this.heroActiveSkill == null) {
            ShareUtils.LogError(string.Format("heroActiveSkill null,ReleaseActiveSkill skillId ={0}", skillId));
            return false;
        }

        // A mismatched id returns false without logging. On success the skill is aimed at hitPos
        // with target id -1.
        if (this.heroActiveSkill.skillId == skillId) {
            if (this.heroActiveSkill.cooldown <= 0) {
                this.heroActiveSkill.ActiveSkillRelease = true;
                this.heroActiveSkill.SetSkillTarget(-1, hitPos);
                return true;
            } else {
                ShareUtils.LogError("Active skills CD");
            }
        }
        return false;
    }

    // 每次执行的时候检测释放标准技能，并获取出最近释放的时程剩余时间
    public bool CheckSkillRelease(out float minCD) {
        // Walks CDSkillList in sorted order and queues the first ready skill that passes its
        // checks, then returns true at once, so at most one skill is queued per call. minCD ends
        // as one of: the smallest remaining cooldown seen before that point, 0 if a ready skill
        // was skipped, or float.MaxValue if the list is empty.
        UnitSkillBase skill;
        int count = CDSkillList.Count;
        minCD = float.MaxValue;

        for (int i = 0; i < count; i++) {
            skill = CDSkillList[i];
            float skillCD = skill.cooldown;
            bool isBetray = owner.BuffMgr.IsHaveBuff(eBuffType.Betray);
            // With the Betray buff, the unit treats its own team as the target team.
            eUnitTeam TargetTeam = !isBetray ? BattleUtils.GetOppositionTeam(owner.Team) : owner.Team;
            if (skillCD <= 0) {// 冷却时间等于0
                // A ready skill is skipped with minCD 0 when it is a help skill and the target is
                // on TargetTeam, or a non-help skill and the target is not. owner.Target is read
                // here, so it must be set whenever a skill is ready.
                if (skill.IsHelpSkill() && owner.Target.Team == TargetTeam || !skill.IsHelpSkill() && owner.Target.Team != TargetTeam) {
                    minCD = 0;
                } else {
                    // A health skill whose target has full HP is also skipped.
                    if (skill.IsHealthSkill() && owner.Target.IsFullHp) {
                        minCD = 0;
                    } else {
                        if (skill != null)
                        {
                            // These ids search for a new target before queuing. For 1300203 and
                            // 1300354, a failed search skips the skill without touching minCD, and
                            // the loop goes on.
                            if (skill.skillId == 1400012 || skill.skillId == 1300341)
                            {
                                owner.TargetFindingMgr.FindAttackTargetAtTheFarDistance(owner, skill.TargetType, (Fix32)skill.MaxRange);
                            }
                            else if (skill.skillId == 1300203)
                            {
                                bool ret = owner.TargetFindingMgr.FindHeroTarget(owner, TargetTeam, (Fix32)skill.MaxRange, skill.TargetType);
                                if (!ret)
                                    continue;
                            }
                            else if (skill.skillId == 1300354)
                            {
                                bool ret = owner.TargetFindingMgr.FindLowestHpHeroTarget(owner, TargetTeam, (Fix32)skill.MaxRange, skill.TargetType);
                                if (!ret)
                                    continue;
                            }
                        }

                        // The target is fixed when the skill is queued, not when it is released.
                        skill.SetSkillTarget(owner.Target.Id, owner.TargetPosition);
                        this.skillReleaseList.Add(skill);
                        this.skillReleaseList.Sort(SetReleasePriority);
                        return true;
                    }

                }
            } else {
                minCD = minCD > skillCD ? skillCD : minCD;
            }
        }


        return false;
    }




    /// <summary>
    /// Handles every ready trigger skill of checkType; unlike CheckSkillRelease, it does not stop
    /// at the first. The return value says whether an effect should play, and later skills in the
    /// loop can overwrite it either way.
    /// </summary>
    public bool CheckTriggerSkill(eSkillTriggerType checkType) {
        UnitSkillBase skill;
        int count = triggerSkillList.Count;
        bool result = false;
        // Starts true, so for any checkType other than HpReduce, CheckHp leaves it true. For
        // HpReduce it is recomputed per skill.
        bool HpReduceMet = true;
        for (int i = 0; i < count; i++) {
            skill = triggerSkillList[i];
            HpReduceMet = CheckHp(checkType, skill, HpReduceMet);

            if (skill.TriggerType == checkType && skill.cooldown <= 0 && HpReduceMet) {

                if (owner.Target != null) {
                    skill.SetSkillTarget(owner.Target.Id, owner.TargetPosition);

                    // 1300044(籘蜜亚战士-标准技能:精准射击 ) 1300182(贝伦男二-标准技能:穿刺) 1300304(泰斯卡银角鹿-特性:重击 ) 指定弓骑兵和步兵单位能一起攻击，并且会算上额外的伤害。
                    if (skill.skillId == 1300044 || skill.skillId == 1300182 || skill.skillId == 1300304) {
                        result = true;
                        // 增防debuff
                        if (skill.skillId == 1300182) {
                            // The debuff uses the buff id and level of the Attack trigger skill.
                            // GetTriggerSkill returns 0 when that skill is cooling down.
                            int buffId = GetTriggerSkill (eSkillTriggerType.Attack);
                            int buffLevel = GetTriggerSkillLevel(eSkillTriggerType.Attack);
                            owner.Target.BuffMgr.AddBuff (BattleConfigStore.Instance.GetBuffConfig (buffId), buffLevel, owner.Team, skill.DamageRate, owner.MaxMarchNum, owner.Id, 0, 0);
                        }
                        // Besides the main target, the skill is released once for each unit
                        // returned with a count argument of 2. The cooldown is reset once after
                        // all hits.
                        IList<UnitBase> list = owner.TargetFindingMgr.FindAttackAnotherTarget(owner, skill.TargetType, owner.Target.Id, 2);
                        foreach (UnitBase otherTarget in list) {
                            if (otherTarget != null) {
                                skill.SetSkillTarget(otherTarget.Id, otherTarget.Position);
                                skill.ReleaseSkill(0);
                            }
                        }
                        skill.ResetCooldown();
                        continue;
                    }

                    else if (skill.skillId == 1300154){//MINOTAURS-"LABYRINTH OF DESTINY"技能创建buff
                        result = false;//造成第一次伤害后不播放特效    

                        int skillbuffId = 1300152;//准备创建的buff
                        // Only when the owner carries that buff from itself: the buff's value goes
                        // into EndBuffRate, the buff is removed and the skill is queued. Without
                        // the buff, the skill stays ready and result is left false.
                        if (owner.BuffMgr.IsHaveBuffForID(skillbuffId,owner.Id))
                        {
                            skill.EndBuffRate = owner.BuffMgr.GetBuffNumber(skillbuffId);//获取上个buff的数值并给新BUFF赋值
                            owner.BuffMgr.RemoveBuff(skillbuffId, owner.Id);//移除
                            this.skillReleaseList.Add(skill);//加入释放技能中
                            this.skillReleaseList.Sort(SetReleasePriority);
                            owner.BattleMsgMgr.PassiveSkillTriggerMsg(owner.Id, skill.skillId);//通知战斗层
                            skill.ResetCooldown();//重置CD 
                            result = true;//播放释放技能特效
                        }
                        continue;
                    }
                    else if (skill.skillId == 1300294)//MINOTAURS-"LABYRINTH OF DESTINY"技能创建buff
                    {
                        result = false;//造成第一次伤害后不播放特效    

                        int skillbuffId = 1300292;//准备创建的buff
                        // Follows the same flow as the branch above, with buff 1300292.
                        if (owner.BuffMgr.IsHaveBuffForID(skillbuffId, owner.Id))
                        {
                            skill.EndBuffRate = owner.BuffMgr.GetBuffNumber(skillbuffId);//获取上个buff的数值并给新BUFF赋值
                            owner.BuffMgr.RemoveBuff(skillbuffId, owner.Id);//移除
                            this.skillReleaseList.Add(skill);//加入释放技能中
                            this.skillReleaseList.Sort(SetReleasePriority);
                            owner.BattleMsgMgr.PassiveSkillTriggerMsg(owner.Id, skill.skillId);//通知战斗层
                            skill.ResetCooldown();//重置CD 
                            result = true;//播放释放技能特效
                        }
                        continue;
                    }

                }

                // Applies the Attack trigger skill's buff to the owner itself. This branch changes
                // neither result nor the cooldown.
                if (skill.skillId == 1300153) {
                    BuffConfig buffConfig = BattleConfigStore.Instance.GetBuffConfig (GetTriggerSkill (eSkillTriggerType.Attack));
                    owner.BuffMgr.AddBuff (buffConfig, GetTriggerSkillLevel (eSkillTriggerType.Attack), owner.Team, skill.DamageRate, owner.MaxMarchNum, owner.Id, 0, 0, skill.GetSkilllevel(), true);
                } else {
                    result = true;
                    if (skill.IsTriggerSkillPlayAnim) {
                        // 死亡触发的技能先释放
                        if (checkType == eSkillTriggerType.Death) {
                            // Death-triggered skills jump the queue by insertion at index 0
                            // instead of being sorted in.
                            this.skillReleaseList.Insert(0, skill);
                        } else {
                            //触发后延迟播放
                            this.skillReleaseList.Add(skill);
                            this.skillReleaseList.Sort(SetReleasePriority);
                            owner.BattleMsgMgr.PassiveSkillTriggerMsg(owner.Id, skill.skillId);
                        }

                    } else {
                        skill.ReleaseSkill(0);
                        owner.BattleMsgMgr.PassiveSkillTriggerMsg(owner.Id, skill.skillId);
                        if (checkType == eSkillTriggerType.Death) {
                            // A non-animated death skill is released at once and also put at the
                            // front of the queue. For the two revival ids, result is turned back
                            // to false.
                            this.skillReleaseList.Insert(0, skill);
                            // 死亡时添加被动技能：骑兵复活 步兵复活
                            if (skill.skillId == 1300264 || skill.skillId == 1300344) {
                                result = false;              
                            }
                        }
                    }
                    skill.ResetCooldown();
                }
            }
        }

        return result;
    }
   /// <summary>
    /// 血量触发添加
   /// </summary>
   /// <param name="checkType"></param>
   /// <param name="skill"></param>
   /// <param name="hpReduceMet"></param>
   /// <returns></returns>
    private bool CheckHp(eSkillTriggerType checkType, UnitSkillBase skill, bool hpReduceMet)
    {
        // Only HpReduce checks are gated here; for other types hpReduceMet passes through
        // unchanged. An id not listed never meets the condition.
        if (checkType == eSkillTriggerType.HpReduce)
        {
            hpReduceMet = false;
            // A life ratio of 0.25 meets the 0.3 thresholds but not the 0.2 or 0.15 ones.
            double HP = owner.CurrentLife / owner.MaxLife;
            if (skill.skillId == 1300094 && HP <= 0.3f)
            {//1300094（ATHENA-特性:回到现状 ）
                hpReduceMet = true;
            }
            else if (skill.skillId == 1300192 && HP <= 0.5)
            {//1300192（英灵神殿鹰盾战士-特性:万夫莫敌  ）
                // This id also requires that the owner does not already carry buff 1300192 from
                // itself, so it does not fire while that buff is active.
                if (!owner.BuffMgr.IsHaveBuffForID(1300192, owner.Id))
                    hpReduceMet = true;
            }
            else if (skill.skillId == 1300202 && HP <= 0.3f)
            {//1300202（父爱如山-特性:一日为父 ）
                hpReduceMet = true;
            }
            else if (skill.skillId == 1300262 && HP <= 0.2f)
            {//1300262（路霸-特性:置之死地 ）
                hpReduceMet = true;
            }
            else if (skill.skillId == 1300194 && HP <= 0.15f)
            {//1300194（贺拉斯-特性:玩命狙击  ）
                hpReduceMet = true;
            }
            else if (skill.skillId == 1300314 && HP <= 0.5)
            {//1300314（科帕山地枪骑兵-特性:困兽犹斗）
                hpReduceMet = true;
            }
            else if (skill.skillId == 1300343 && HP <= 0.5)
            {//1300343（父爱如山-特性:一日为父  ）
                hpReduceMet = true;
            }

        }
        return hpReduceMet;
    }
    // 获取被动技能等级
    public int GetTriggerSkillLevel(eSkillTriggerType checkType) {
        UnitSkillBase skill;
        int count = triggerSkillList.Count;

        for (int i = 0; i < count; i++) {
            skill = triggerSkillList[i];
            if (skill.TriggerType == checkType) {
                return skill.GetSkilllevel();
            }
        }
        return 0;
    }

    /// <summary>
    /// Reading the damage consumes the skill: only a ready skill counts, and its cooldown is reset
    /// before returning.
    /// </summary>
    public double GetTriggerSkillDamage(eSkillTriggerType checkType) {
        UnitSkillBase skill;
        int count = triggerSkillList.Count;

        for (int i = 0; i < count; i++) {
            skill = triggerSkillList[i];
            if (skill.TriggerType == checkType && skill.cooldown <= 0) {
                skill.ResetCooldown();
                return skill.GetSkillDamage();
            }
        }
        return 0;
    }

    public double GetTriggerSkillDamageRate(eSkillTriggerType checkType) {
        UnitSkillBase skill;
        int count = triggerSkillList.Count;

        for (int i = 0; i < count; i++) {
            skill = triggerSkillList[i];
            if (skill.TriggerType == checkType) {
                return skill.GetSkillDamageRate();
            }
        }
        return 0;
    }

    // 移除等待释放技能中的所有技能
    public void ClearskillReleaseListAll() {
        this.skillReleaseList.Clear();
    }

    public float GetTriggerSkillArea(eSkillTriggerType checkType) {
        UnitSkillBase skill;
        int count = triggerSkillList.Count;

        for (int i = 0; i < count; i++) {
            skill = triggerSkillList[i];
            if (skill.TriggerType == checkType) {
                return skill.GetSkillArea();
            }
        }
        return 0;
    }

    public double GetTriggerSkillBuffRate(eSkillTriggerType checkType) {
        UnitSkillBase skill;
        int count = triggerSkillList.Count;

        for (int i = 0; i < count; i++) {
            skill = triggerSkillList[i];
            if (skill.TriggerType == checkType) {
                return skill.BuffAddRite();
            }
        }
        return 0;
    }

    /// <summary>
    /// Only a ready skill yields a buff id; a cooling one is passed over, and 0 means none is
    /// ready.
    /// </summary>
    public int GetTriggerSkill(eSkillTriggerType checkType) {
        UnitSkillBase skill;
        int count = triggerSkillList.Count;

        for (int i = 0; i < count; i++) {
            skill = triggerSkillList[i];
            if (skill.TriggerType == checkType && skill.cooldown <= 0) {
                return skill.UnitBuff();
            }
        }
        return 0;
    }

    public int GetTriggerSkillID(eSkillTriggerType checkType) {
        UnitSkillBase skill;
        int count = triggerSkillList.Count;

        for (int i = 0; i < count; i++) {
            skill = triggerSkillList[i];
            if (skill.TriggerType == checkType) {
                return skill.skillId;
            }
        }
        return 0;
    }

    /// <summary>
    /// Reacts to being hit by atkUnit. Every ready BeAtk skill that can target the attacker fires,
    /// each resetting its cooldown first. Id 1300282 releases with argument 1, animated skills are
    /// queued, and the rest reflect the damage at once.
    /// </summary>
    public void CheckTriggerSkill(eSkillTriggerType checkType, UnitBase atkUnit, double damage) {
        UnitSkillBase skill;
        int count = triggerSkillList.Count;

        for (int i = 0; i < count; i++) {
            skill = triggerSkillList[i];

            if (skill.TriggerType == eSkillTriggerType.BeAtk && skill.cooldown <= 0) {
                if (!atkUnit.CanBeTarget(skill.TargetType, false, false)) {
                    continue;
                }
                skill.SetSkillTarget(atkUnit.Id, atkUnit.Position);


				// 魔法球的点线特效特殊处理
                if (skill.skillId == 1300282)
                {
                    skill.ResetCooldown();
                    skill.ReleaseSkill(1);
                    owner.BattleMsgMgr.PassiveSkillTriggerMsg(owner.Id, skill.skillId);
                }
                else  if (skill.IsTriggerSkillPlayAnim)
                {
                    skill.ResetCooldown();
                    this.skillReleaseList.Add(skill);
                    this.skillReleaseList.Sort(SetReleasePriority);
                }
                else {
                    skill.ResetCooldown();
                    skill.ReleaseReflectSkill(damage);
                    owner.BattleMsgMgr.PassiveSkillTriggerMsg(owner.Id, skill.skillId);
                }
            }
        }
    }

    // 解除BUFF持续类型的被动技能(死亡触发)
    public bool ClearUnitBuffSkill(eSkillTriggerType checkType) {
        // Clears the buff of every matching trigger skill and returns whether any matched.
        UnitSkillBase skill;
        int count = triggerSkillList.Count;
        bool haveSkill = false;
        for (int i = 0; i < count; i++) {
            skill = triggerSkillList[i];
            if (skill.TriggerType == checkType) {
                haveSkill = true;
                skill.ClearUnitBuff();
                // 发送被动移除特效
                owner.BattleMsgMgr.RemoveBuffEffectInDeadMsg(owner.Id, skill.skillId);
            }
        }

        return haveSkill;
    }

    /// <summary>
    /// Only cooldown skills flagged for it record damage; trigger skills and the active skill do
    /// not.
    /// </summary>
    public void RecordDamage(double damage, float time) {
        foreach (UnitSkillBase skill in CDSkillList) {
            if (skill.IsNeedRecordDamageByTime) {
                skill.RecordDamage(damage, time);
            }
        }
    }

    // 逻辑执行
    public void OnUpdate(float delta) {
        // 技能蓄力技能
        if (this.heroActiveSkill != null) {
            this.heroActiveSkill.OnUpdate(delta, 1);
        }
        // 加速技能
        float rate = owner.AttackSpeedRate;
        if (rate != 1) {
            rate = owner.AttackSpeedRate;
        }
        // Cooldown skills tick with delta scaled by AttackSpeedRate, while the active and trigger
        // skills tick at rate 1.
        int count = CDSkillList.Count;
        for (int i = 0; i < count; i++) {
            CDSkillList[i].OnUpdate(delta, rate);
        }
        count = triggerSkillList.Count;
        for (int i = 0; i < count; i++) {
            triggerSkillList[i].OnUpdate(delta, 1);
        }
    }

    // 按释放优先级来排列列表
    private int SetPriority(UnitSkillBase skill1, UnitSkillBase skill2) {
        // Comparer for List.Sort. A normal attack always compares greater and so sorts to the end.
        // Other skills ascend by CheckPriority, and a tie returns 1.
        if (skill1.SkillType == eSkillType.NormalAtk) {
            return 1;
        }

        if (skill2.SkillType == eSkillType.NormalAtk) {
            return -1;
        }

        if (skill1.CheckPriority == skill2.CheckPriority) {// 如果优先级一样，则最新加入的技能优先级较高
            return 1;
        }

        return skill1.CheckPriority.CompareTo(skill2.CheckPriority);
    }

    // 按释放优先级来排列等待释放技能列表
    private int SetReleasePriority(UnitSkillBase skill1, UnitSkillBase skill2) {
        // 主动技能优先级永远最高
        if (skill1.SkillType == eSkillType.ActiveSkill) {
            // Active skills compare greater than any other, and normal attacks greater than the
            // rest, so List.Sort places them after other skills. The remaining skills ascend by
            // CheckPriority.
            return 1;
        }

        if (skill2.SkillType == eSkillType.ActiveSkill) {
            return -1;
        }


        // 普通技能优先级永远最高
        if (skill1.SkillType == eSkillType.NormalAtk) {
            return 1;
        }

        if (skill2.SkillType == eSkillType.NormalAtk) {
            return -1;
        }

        if (skill1.CheckPriority == skill2.CheckPriority) {// 如果优先级一样，则最新加入的技能优先级较高
            return 1;
        }

        return skill1.CheckPriority.CompareTo(skill2.CheckPriority);


    }

    /// <summary>
    /// Disposes every owned skill, then nulls the lists and owner. Most methods dereference these,
    /// so the manager must not be used afterwards.
    /// </summary>
    public void Dispose() {
        if (CDSkillList != null) {
            int count = CDSkillList.Count;
            for (int i = 0; i < count; i++) {
                CDSkillList[i].Dispose();
            }

            CDSkillList = null;
        }

        if (triggerSkillList != null) {
            int count = triggerSkillList.Count;
            for (int i = 0; i < count; i++) {
                triggerSkillList[i].Dispose();
            }

            triggerSkillList = null;
        }

        if (heroActiveSkill != null) {
            heroActiveSkill.Dispose();
            heroActiveSkill = null;
        }

        if (this.skillReleaseList != null) {
            this.skillReleaseList.Clear();
            this.skillReleaseList = null;
        }

        owner = null;
    }
}
