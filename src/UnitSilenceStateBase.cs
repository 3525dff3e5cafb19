/// <summary>
/// Keeps a silenced unit able to move: each frame it broadcasts the unit's movement and picks the
/// idle or move animation by speed. It returns the unit to Idle once the silence buff is gone. Exit
/// marks the unit static and clears the reference.
/// </summary>
public class UnitSilenceStateBase : IFSMState
{
    UnitBase unit;
    int unitId;
    public virtual void Enter(object data)
    {
        unit = data as UnitBase;
        if (unit != null)
        {
            unitId = unit.Id;
            unit.MarkMoveable();
            unit.ChangeAction(UnitState.Silence);
        }
    }

    public virtual void Execute(float delta)
    {
        unit.BattleMsgMgr.UnitMoveMsg(unitId, unit.Velocity, unit.Position, unit.FlyHigh, unit.GetStandMoveSpeedRate());
        // Speeds below one half show the idle action.
        unit.ChangeAction(unit.Velocity.Magnitude < FixedMath.Fix32.HalfOne ? UnitState.Idle : UnitState.Move);
        // 回复移动
       
        if (!unit.BuffMgr.IsHaveBuff(eBuffType.BesSilence))
        {
            unit.SwitchFSM(UnitState.Idle);
        }
    }

    public virtual void Exit()
    {
        unit.MarkStatic();
        unit = null;
    }
}
