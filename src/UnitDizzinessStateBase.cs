/*
 * Holds a stunned or polymorphed unit in the idle action; each update returns it to Idle once
 * neither the Dizziness nor the Polymorph buff remains.
 */
using UnityEngine;

public class UnitDizzinessStateBase : IFSMState
{
    #region 字段
    UnitBase unit;
    #endregion

    #region API
    public UnitDizzinessStateBase() : base ()
    {
    }

    public virtual void Enter(object data)
    {
        unit = data as UnitBase;
        unit.ChangeAction(UnitState.Idle);
    }

    public virtual void Execute(float delta)
    {
        if (!unit.BuffMgr.IsHaveBuff(eBuffType.Dizziness)
           && !unit.BuffMgr.IsHaveBuff(eBuffType.Polymorph))
        {
            unit.SwitchFSM(UnitState.Idle);
        }
    }

    public virtual void Exit()
    {
        unit = null;
    }
    #endregion
}
