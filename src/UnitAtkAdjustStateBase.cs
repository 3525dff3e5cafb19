/*
 * Runs between attacks. Each update checks that the target is still valid for the first
 * cooled-down skill, and searches again when the target is out of range or a healing skill's
 * target is at full life. It walks toward the target while beyond minimum range, and switches to
 * Attack once a skill may be released, or to Idle or Move when there is nothing to do. Enter must
 * receive the UnitBase and caches its skill range; Exit stops the unit and drops it.
 */
using UnityEngine;

public class UnitAtkAdjustStateBase : IFSMState
{
    #region 字段
    protected UnitBase unit;

    protected float minRange;
    protected float maxRange;
    protected int unitId;

    //unit的位置（self）到目标的方向
    protected FixedMath.Vector2F dir;
    /// <summary>
    /// Seconds until CheckSkillRelease is tried again. CheckSkillRelease writes the next wait
    /// through its out parameter, and Enter zeroes this so the first update checks at once.
    /// </summary>
    protected float checkNextSkillTime;
    #endregion

    #region API
    public UnitAtkAdjustStateBase()
    {
    }

    public virtual void Enter(object data)
    {
        // The state data must be a UnitBase: the as-cast gives null for anything else, and the
        // next line then throws.
        unit = data as UnitBase;
        unitId = unit.Id;

        minRange = unit.SkillMgr.MinRange;
        maxRange = unit.SkillMgr.MaxRange;
        
        checkNextSkillTime = 0f;
    }

    public virtual void Execute(float delta)
    {
        if (unit != null)
        {
            //检查目标是否有效
            if (unit.Target == null || unit.Target.IsDeath || unit.Target.CurrentLife <= 0)
            {
                unit.SwitchFSM(UnitState.Idle);
                return;
            }
            //检查是否需要当前释放技能,是则转状态
            if (unit.SkillMgr.HasReleaseSkill())
            {
                unit.SwitchFSM(UnitState.Attack);
                return;
            }
            UnitSkillBase skill = unit.SkillMgr.GetFirstCDReleaseSkill();

            // Under the Betray buff the unit's own team counts as the opposing side, which flips
            // the help and harm test below.
            eUnitTeam targetTeam = unit.BuffMgr.IsHaveBuff(eBuffType.Betray) ? unit.Team : BattleUtils.GetOppositionTeam(unit.Team);
            if (skill == null)
            {
                // With no skill available the target is cleared, so the check below switches to
                // Idle; past that check skill is never null.
                ShareUtils.LogError(string.Format("No skill to release! Unit id: {0}", unit.Id));
                unit.Target = null;
            }
            else if ((skill.IsHelpSkill() && targetTeam == unit.Target.Team) ||
                (!skill.IsHelpSkill() && targetTeam != unit.Target.Team) ||
                !unit.Target.CanBeTarget(skill.TargetType))
            {
                unit.Target = null;
            }

            if (unit.Target == null)
            {
                unit.SwitchFSM(UnitState.Idle);
                return;
            }

            // When a healing skill's target is at full life, another target is sought. If one is
            // found the update carries on without testing it against the skill this tick.
            if (skill.IsHealthSkill() && unit.Target.CurrentLife >= unit.Target.MaxLife)
            {
                bool hasNext = unit.FindAttackTarget();
                if (!hasNext)
                {
                    unit.SwitchFSM(UnitState.Move);
                    return;
                }
            }
            //拿到方向
            dir = unit.TargetPosition - unit.Position;
            float realDis = (float)dir.Magnitude - unit.Target.Radius;
            if (realDis > maxRange)
            {
                //每次判断到距离大于攻击距离时重新搜寻
                bool hasNext = unit.FindAttackTarget();
                if (!hasNext)
                {
                    unit.SwitchFSM(UnitState.Move);
                    return;
                }
                else
                {
                    // A successful search fires the ChangeTarget skill trigger. realDis still
                    // holds the distance to the earlier target for the rest of this update.
                    unit.SkillMgr.CheckTriggerSkill(eSkillTriggerType.ChangeTarget);
                }
            }
            // 更新技能施放倒数时间
            checkNextSkillTime -= delta;

            if (realDis > minRange)
            {
                // Between minimum and maximum range the unit walks on if it is already moving
                // faster than 0.5, or if nothing blocks it ahead. When it is blocked and nearly
                // still it stays put and tries to cast from here.
                if (unit.Velocity.Magnitude > (FixedMath.Fix32)(0.5f) || !unit.TargetFindingMgr.IsForwardObsruct(unit))
                {
                    unit.MarkMoveable();
                    unit.ChangeAction(UnitState.Move);
                    unit.BattleMsgMgr.UnitMoveMsg(unitId, unit.Velocity, unit.Position,
                        unit.FlyHigh, unit.GetStandMoveSpeedRate());
                    return;
                }
            }

            
            if (checkNextSkillTime <= 0 && unit.SkillMgr.CheckSkillRelease(out checkNextSkillTime))
            {
                unit.SwitchFSM(UnitState.Attack);
                return;
            }
           

            // When no skill is ready the unit is held still, and it changes to the idle action
            // only when NormalSkillHealth is set.
            unit.MarkStatic();
            if (unit.SkillMgr.NormalSkillHealth)
            {
                unit.ChangeAction(UnitState.Idle);
            }

        }
    }

    public virtual void Exit()
    {
        unit.MarkStatic();
        unit = null;
    }
    #endregion
}
