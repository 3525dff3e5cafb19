/*
 * Drives a unit's idle FSM state in two phases: one before this instance's first Exit and one
 * after it. In the first phase the unit waits for a skill with a release cooldown, picks a target
 * by that skill's target type and starts moving. Later entries and updates look for a path target
 * instead. A silence buff sends the unit to the Silence state on entry.
 */
using FixedMath;
public class UnitIdleStateBase : IFSMState
{
    private UnitBase unit;
    /// <summary>
    /// Stays false until StartFly succeeds, so a flying unit retries on each first-phase frame
    /// until then.
    /// </summary>
    private bool CanMove;
    /// <summary>
    /// Cleared by Exit, so only the first stay in this state runs the opening logic.
    /// </summary>
    private bool isFirst = true;
    public virtual void Enter(object data)
    {
        unit = data as UnitBase;
        if (unit.BuffMgr.IsHaveBuff(eBuffType.BesSilence))
        {
            unit.SwitchFSM(UnitState.Silence);
            return;
        }
        // Later entries do nothing while staked. Otherwise they move toward a path target if one
        // is found, or play the idle action.
        if (!isFirst)
        {
            if (unit.isInStakeState)
            {
                return;
            }
            unit.FindPathTarget();
            if (unit.Target != null)
            {
                unit.SkillMgr.CheckTriggerSkill(eSkillTriggerType.EnemyComesFrom);
                unit.SwitchFSM(UnitState.Move);
            }
            else
            {
                unit.ChangeAction(UnitState.Idle);
            }
        }
        else
        {
            unit.SkillMgr.CheckTriggerSkill(eSkillTriggerType.RoundStartTimeOrEnd);
        }
    }

    public virtual void Execute(float delta)
    {
        if (unit != null)
        {
            if (isFirst)
            {
                // Called on every first-phase frame, including frames that return early below.
                unit.FirstAddMaxHPBuff();
                if (!unit.SkillMgr.HaveCdReleaseSkill())
                {
                    return;
                }
                var firstCDReleaseSkill = unit.SkillMgr.GetFirstCDReleaseSkill();
                // With no cooldown skill found, the target type falls back to 0.
                TargetType targetType = (TargetType)(firstCDReleaseSkill == null ? 0 : (int)firstCDReleaseSkill.TargetType);
                unit.Target = unit.TargetFindingMgr.FindVerticalTarget(unit, targetType, true);
                if (unit.IsFly && !CanMove)
                {
                    CanMove = unit.ExtraMoveMgr.StartFly(2, unit.FlyHigh);
                }
                if (unit.Target != null)
                {
                    unit.SkillMgr.CheckTriggerSkill(eSkillTriggerType.EnemyComesFrom);
                    unit.SwitchFSM(UnitState.Move);
                }
            }
            else
            {
                if (unit.isInStakeState)
                {
                    return;
                }
                unit.FindPathTarget();
                if (unit.Target != null)
                {
                    unit.SkillMgr.CheckTriggerSkill(eSkillTriggerType.EnemyComesFrom);
                    unit.SwitchFSM(UnitState.Move);
                }
            }
        }
    }

    public virtual void Exit()
    {
        isFirst = false;
    }
}
