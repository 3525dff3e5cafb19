/*
 * Plays out one skill release. Enter takes the skill the SkillMgr has queued, restarts its
 * cooldown and starts the front phase. Execute then counts down the front phase, the waits between
 * hits and the back phase, all scaled by attack speed; it fires ReleaseSkill at each hit and
 * finally returns to AtkAdjust. Some skill ids also start a dash through ExtraMoveMgr in Enter,
 * and several of those set inSpecialExecute. Every update then goes to SpecialExecute instead,
 * which releases hits and leaves once the dash reports it is over. Exit switches fast rotation off
 * for the listed ids and clears the state.
 */
using UnityEngine;
using System;

public class UnitAttackStateBase : IFSMState
{
    #region 字段
    protected UnitBase unit;
    protected UnitSkillBase skill;
    /// <summary>
    /// Phase of a normal release: Front until the first hit, MultAttackWait between hits, then Back
    /// before the return to AtkAdjust.
    /// </summary>
    protected eAttackState atkState;
    /// <summary>
    /// 倒计时
    /// </summary>
    public float countdown;
    /// <summary>
    /// 攻击了多少次
    /// </summary>
    int attackNum;
    /// <summary>
    /// 是否进入了特殊释放的状态
    /// </summary>
    bool inSpecialExecute = false;
    /// <summary>
    /// boss5技能一，当前是向前位移
    /// </summary>
    bool hero5Skill1IsMoveFront = false;
    /// <summary>
    /// Skill id whose per-update handling SpecialExecute and Exit apply. It only counts while
    /// inSpecialExecute is true, because Exit does not reset it.
    /// </summary>
    int specialExecuteSkillId;
    #endregion

    #region API
    public UnitAttackStateBase() : base()
    {
    }

    public virtual void Enter(object data)
    {
        unit = data as UnitBase;

        skill = unit.SkillMgr.GetReleaseSkill();
        if (skill == null)
        {
            // Without a queued skill the state leaves before StartFront runs, so Exit then sees a
            // null skill.
            unit.SwitchFSM(UnitState.Idle);
            return;
        }
        // Must come before the timing reads below, since it restarts the skill and sets countdown
        // from skill.Front.
        StartFront();
        
        FixedMath.Vector2F dir = skill.GetAttackDir();
        unit.ChangeAction(UnitState.Attack, skill.SkillAnim);

        // Broadcasts the attack direction together with the unit's current position at the start
        // of the release.
        unit.BattleMsgMgr.UnitMoveMsg(unit.Id, dir, unit.Position, unit.FlyHigh, unit.GetStandMoveSpeedRate());

        unit.BattleMsgMgr.SetMultTargetIds(unit.Id, skill.MultTargetIds);
        //使用飞燕斩
        if (skill.skillId == 1300021)
        {
            // Dash by the full dir vector: 0.93 s in total, starting after 0.4 s, with a jump arc
            // of height 25 and the square-root ease (rate 2). Every dash branch below also zeroes
            // the unit's own velocity.
            unit.ExtraMoveMgr.StartMove(dir, 0.93f, 0.4f, 25, 2f);
            unit.Velocity = FixedMath.Vector2F.Zero;
        }
        if (skill.skillId == 1300051)
        {
            // The charge goes MaxRange out and back in Front plus Back seconds, half each way. For
            // example, Front 0.4 and Back 0.6 give 0.5 s per leg at an average of MaxRange / 0.5
            // per second.
            float _time = skill.Front + skill.Back;
            unit.ExtraMoveMgr.StartMoveFrontAndBack(dir, skill.MaxRange, _time,true);
            unit.Velocity = FixedMath.Vector2F.Zero;
            inSpecialExecute = true;
            specialExecuteSkillId = 1300051;
            hero5Skill1IsMoveFront = true;
            skill.ClearMultAttackRecord();

            //设置单位快速转体
            unit.BattleMsgMgr.SetUnitFastRotateMsg(unit.Id, true, 5);
        }
        //使用龙神成仙
        if (skill.skillId == 1300091)
        {
            //开始龙神成仙冲刺
            dir.Normalize();
            // Normalising first makes the dash exactly MaxRange long, whatever the length of the
            // attack direction. It lasts Front plus Back seconds, starts after Front, and uses
            // ease rate 3 (speed ramps up, then down). The 1300242 branch below is identical.
            unit.ExtraMoveMgr.StartMove(dir * skill.MaxRange, skill.Front + skill.Back, skill.Front, 0, 3f);
            unit.Velocity = FixedMath.Vector2F.Zero;
            //设置单位快速转体
            unit.BattleMsgMgr.SetUnitFastRotateMsg(unit.Id, true, 5);
            inSpecialExecute = true;
            skill.ClearMultAttackRecord();
            specialExecuteSkillId = 1300091;
            
        }
        //使用瞬步
        if (skill.skillId == 1300101)
        {
            //开始瞬步冲刺 空白移动范围 走动距离减少 powerrate 瞬步速度增加
            dir.Normalize();
            // A fixed 1.4 s dash of MaxRange length that starts after Front and moves at uniform
            // speed (ease rate 1).
            unit.ExtraMoveMgr.StartMove(dir * skill.MaxRange, 1.4f, skill.Front, 0, 1f);
            unit.Velocity = FixedMath.Vector2F.Zero;

            inSpecialExecute = true;
            skill.ClearMultAttackRecord();
            specialExecuteSkillId = 1300101;
        }
        //使用移行换位
        if (skill.skillId == 1300103)
        {
            //开始移行换位冲刺 空白移动范围 走动距离减少 powerrate 瞬步速度增加
            FixedMath.Vector2F endPoint = dir * skill.MaxRange;
            // The dash ends on the target's position when there is a target, otherwise at MaxRange
            // times the unnormalised direction. It starts at once and lasts Front seconds;
            // inSpecialExecute stays false here, so the normal countdowns run alongside it.
            if (unit.Target != null)
            {
                endPoint = unit.Target.Position - unit.Position;
            }

            unit.ExtraMoveMgr.StartMove(endPoint, skill.Front, 0, 0, 1f);
            unit.Velocity = FixedMath.Vector2F.Zero;
        }
        //使用真空闪
        if (skill.skillId == 1300111)
        {
            //设置单位快速转体
            unit.BattleMsgMgr.SetUnitFastRotateMsg(unit.Id, true, 5);
            // Dash by dir over 0.6 s, starting after 0.2 s, with a jump arc of height 15.
            unit.ExtraMoveMgr.StartMove(dir, 0.6f, 0.2f, 15, 2);
            unit.Velocity = FixedMath.Vector2F.Zero;
        }
        //使用一骑当千技有追加位移能力
        if (skill.skillId == 1400012)
        {
            //设置单位快速转体
            unit.BattleMsgMgr.SetUnitFastRotateMsg(unit.Id, true, 5);
            // Dash by dir over Front seconds, starting after 0.5 s.
            unit.ExtraMoveMgr.StartMove(dir, skill.Front, 0.5f, 0, 2f);
            unit.Velocity = FixedMath.Vector2F.Zero;

        }
        //使用英雄2技能3获得位移能力
        if (skill.skillId == 1400022)
        {
            dir.Normalize();
            // First of a chain of MaxRange-long dashes. With speed rate 0.5 the speed swings
            // between half and one and a half times the average, and ExtraMoveMgr redirects the
            // dash toward other targets up to three more times.
            unit.ExtraMoveMgr.StartThreeTimesMove(dir * skill.MaxRange, skill.MaxRange,
                (skill.Front + skill.Back), skill.TargetType, skill.Front, 0.5f);
            unit.Velocity = FixedMath.Vector2F.Zero;

            inSpecialExecute = true;
            skill.ClearMultAttackRecord();
            specialExecuteSkillId = 1400022;

        }
        if(skill.skillId == 1300221)
        {
            unit.ExtraMoveMgr.StartMove(dir, skill.Front, 0.25f, 0, 1f);
            unit.Velocity = FixedMath.Vector2F.Zero;
        }
        //使用破空刃获得位移能力
        if (skill.skillId == 1300242)
        {
            //开始破空刃冲刺
            dir.Normalize();
            unit.ExtraMoveMgr.StartMove(dir * skill.MaxRange, skill.Front + skill.Back, skill.Front, 0, 3f);
            unit.Velocity = FixedMath.Vector2F.Zero;
            //设置单位快速转体
            unit.BattleMsgMgr.SetUnitFastRotateMsg(unit.Id, true, 5);
            inSpecialExecute = true;
            skill.ClearMultAttackRecord();
            specialExecuteSkillId = 1300242;
        }
        //使用极光拳
        if (skill.skillId == 1300341)
        {
            FixedMath.Fix32 dis = 10;
            FixedMath.Fix32 disTize = 0;
            if (unit.Target != null)
            {
                // Stays zero without a target, and then no dash happens.
                disTize = FixedMath.Vector2F.Distance(unit.Position, unit.Target.Position);
            }
            // Dashes only when the target is more than 20 away, covering the distance minus 10 but
            // at most 50. For example, 45 away gives 35, and 80 away gives 50. Each leg takes half
            // of Front plus Back minus 0.2 s, at the unit's current flying height.
            if (disTize > dis + 10)//产生移动条件
            {
                float _time = skill.Front + skill.Back - 0.2f;
                FixedMath.Fix32 _dis = disTize - dis;
                if (_dis > (FixedMath.Fix32)50)
                {
                    _dis = (FixedMath.Fix32)50;
                }
                unit.ExtraMoveMgr.StartMoveFrontAndBack(dir, (float)_dis, _time, true, unit.FlyHigh, unit.FlyHigh);
                unit.Velocity = FixedMath.Vector2F.Zero;
                //设置单位快速转体
                unit.BattleMsgMgr.SetUnitFastRotateMsg(unit.Id, true, 5);
            }
        }

        // Places the unit 15 behind the target relative to the target's velocity direction; this
        // branch reads unit.Target without a null check.
        if (skill.skillId == 1300361)
        {
            //设置单位快速转体
            unit.BattleMsgMgr.SetUnitFastRotateMsg(unit.Id, true, 5);
            //立刻移动到目标的对面
            unit.Position = unit.Target.Position - unit.Target.Velocity.Normalized * 15;
        }
    }

    void StartFront()
    {
        // The cooldown restarts at the start of the wind-up, and the hit counter resets so that
        // DoAttack numbers hits from 1.
        skill.ResetCooldown();
        skill.StartSkill();
        atkState = eAttackState.Front;
        countdown = skill.Front;
        attackNum = 0;
    }

    void DoAttack()
    {
        attackNum++;

        skill.ReleaseSkill(attackNum);

        // ReleaseSkill may end this state, and Exit clears unit; in that case no next phase is
        // set.
        if (unit == null) return;

        // With AttackCount 3, hits 1 and 2 each wait MultAttackWaitTime, and hit 3 moves on to
        // Back.
        if (attackNum < skill.AttackCount)
        {
            atkState = eAttackState.MultAttackWait;
            countdown = skill.MultAttackWaitTime;
        }
        else
        {
            atkState = eAttackState.Back;
            countdown = skill.Back;
        }
        //瞬步添加buf
        if (skill.skillId == 1300111)
        {
            // For this skill the owner gains the skill's buff after every hit.
            skill.AddBuffToOwner();
        }
    }

    public virtual void Execute(float delta)
    {
        if (unit != null)
        {
            if (inSpecialExecute)
            {
                // Special releases skip the countdown entirely; SpecialExecute alone decides when
                // to leave.
                SpecialExecute(delta);
                return;
            }
            // A higher attack speed shortens every phase: at rate 1.5, a 0.6 s front phase ends
            // after 0.4 s of real time.
            delta *= unit.AttackSpeedRate;
            countdown -= delta;
        
            // countdown is reassigned rather than added to, so leftover negative time is dropped
            // and at most one phase change happens per update.
            if (countdown <= 0)
            {
                if (atkState == eAttackState.Front
                    || atkState == eAttackState.MultAttackWait)
                {
                    DoAttack();
                }
                else if (atkState == eAttackState.Back)
                {
                    unit.SwitchFSM(UnitState.AtkAdjust);
                }
            }
        }
    }

    /// <summary>
    /// 多个技能使用相同的释放周期的时候使用
    /// </summary>
    /// <param name="delta"></param>
    public virtual void SpecialExecute(float delta)
    {
        if (specialExecuteSkillId == 1300051)
        {
            // When the outward leg has just ended, the hit record is cleared once, before the
            // releases on the way back.
            if (hero5Skill1IsMoveFront && unit.ExtraMoveMgr.IsInMoveFrontState == false)
            {
                skill.ClearMultAttackRecord();
                hero5Skill1IsMoveFront = false;
            }
            //如果允许并且还未对目标全额造成伤害，则释放
            if (atkState == eAttackState.Front)
                skill.MultAttackSkillRelease();

            // The state ends only when ExtraMoveMgr reports the charge over, after both legs.
            bool isMove = unit.ExtraMoveMgr.IsMoveFrontAndBack;
            //非移动状态，则结束
            if (!isMove)
            {
                unit.SwitchFSM(UnitState.AtkAdjust);
            }
        }
        if(specialExecuteSkillId == 1300091)
        {
            // Releases hits on every update of the dash and returns to AtkAdjust once the
            // point-to-point move finishes; the 1300101 and 1300242 branches work the same way.
            skill.MultAttackSkillRelease();
            if(!unit.ExtraMoveMgr.IsMoveToPoint)
            {
                unit.SwitchFSM(UnitState.AtkAdjust);
            }
        }
        if (specialExecuteSkillId == 1300101)
        {
            skill.MultAttackSkillRelease();
            if (!unit.ExtraMoveMgr.IsMoveToPoint)
            {
                unit.SwitchFSM(UnitState.AtkAdjust);
            }
        }
        if (specialExecuteSkillId == 1400022)
        {
            // GetLastAttackTime is true once after each redirect, so the hit record is cleared
            // once per dash; the state ends when the chain ends.
            if(unit.ExtraMoveMgr.GetLastAttackTime())
            {
                skill.ClearMultAttackRecord();
            }
            skill.MultAttackSkillRelease();
            if (!unit.ExtraMoveMgr.isFindTargetToMoveThreeTimes)
            {
                unit.SwitchFSM(UnitState.AtkAdjust);
            }
        }
        if (specialExecuteSkillId == 1300242)
        {
            skill.MultAttackSkillRelease();
            if (!unit.ExtraMoveMgr.IsMoveToPoint)
            {
                unit.SwitchFSM(UnitState.AtkAdjust);
            }
        }
    }

    public virtual void Exit()
    {
        // Fast rotation is switched off for the skills below that switched it on in Enter.
        if(inSpecialExecute && specialExecuteSkillId == 1300051)
        {
            unit.BattleMsgMgr.SetUnitFastRotateMsg(unit.Id, false, 5);
        }
        if(inSpecialExecute && specialExecuteSkillId == 1300091)
        {
            unit.BattleMsgMgr.SetUnitFastRotateMsg(unit.Id, false, 5);
        }
        // These checks test the skill rather than inSpecialExecute, and the null test covers an
        // Enter that found no skill.
        if (skill != null && skill.skillId == 1300111)
        {
            unit.BattleMsgMgr.SetUnitFastRotateMsg(unit.Id, false, 5);
        }
        if (skill != null && skill.skillId == 1400012)
        {
            unit.BattleMsgMgr.SetUnitFastRotateMsg(unit.Id, false, 5);
        }
        if (inSpecialExecute && specialExecuteSkillId == 1400022)
        {
            unit.BattleMsgMgr.SetUnitFastRotateMsg(unit.Id, false, 5);
        }
        if (inSpecialExecute && specialExecuteSkillId == 1300242)
        {
            unit.BattleMsgMgr.SetUnitFastRotateMsg(unit.Id, false, 5);
        }
        if (skill != null && skill.skillId == 1300361)
        {
            unit.BattleMsgMgr.SetUnitFastRotateMsg(unit.Id, false, 5);
        }
        if (skill != null && skill.skillId == 1300341)
        {
            unit.BattleMsgMgr.SetUnitFastRotateMsg(unit.Id, false, 5);
        }

        // Whenever a later Enter sets inSpecialExecute, it also sets specialExecuteSkillId (and
        // hero5Skill1IsMoveFront for the charge) again.
        unit = null;
        skill = null;
        inSpecialExecute = false;
    }
    #endregion
}
