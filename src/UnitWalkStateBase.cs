/*
 * Moves a unit toward its target each frame and decides when to switch to attacking. Each update
 * drops to Idle when there is no target. It then checks the skill wait range and the maximum range
 * against the distance to the target's edge, and every half second it searches for an attack
 * target. Otherwise it broadcasts the unit's movement and picks the move or idle animation by
 * speed.
 */
using FixedMath;
public class UnitWalkStateBase : IFSMState
{
    UnitBase unit;
    int unitId;
    float checkAttackTime;
    bool isFirst = true;
    public virtual void Enter(object data)
    {
        unit = data as UnitBase;
        if (unit != null)
        {
            unitId = unit.Id;
            unit.MarkMoveable();
            unit.ChangeAction(UnitState.Move, -1, isFirst);
            // Offsets the half-second search timer by id so units search at different times. Id
            // 10100 starts at 0.5 and searches on its first update, id 10000 waits a full 0.5 s,
            // and ids below 10000 start negative and wait longer.
            checkAttackTime = (unitId - 10000) / 200f;
            // Units with this config id run one update immediately on entry.
            if (unit.ConfigId == 1030035)
            {
                Execute(0);
            }
        }
    }

    public virtual void Execute(float delta)
    {
        if (unit != null)
        {
            if (unit.Target == null)
            {
                unit.SwitchFSM(UnitState.Idle);
                return;
            }
            Vector2F v = unit.TargetPosition - unit.Position;
            // Measures distance to the target's edge by subtracting the target's radius.
            float vMag = (float)v.Magnitude - unit.Target.Radius;
            if (unit.SkillMgr.CheckWaitRelease(vMag, unit.Target.IsFly))  // 进入范围停力
            {
                unit.SwitchFSM(UnitState.Attack);
                return;
            }
            if (vMag < unit.SkillMgr.MaxRange)
            {
                unit.SwitchFSM(UnitState.AtkAdjust);         // 转去攻击
                return;
            }
            checkAttackTime += delta;
            if ((Fix32)checkAttackTime >= FixedMath.Fix32.HalfOne)
            {
                checkAttackTime = 0;
                if (unit.FindAttackTarget())
                {
                    unit.SwitchFSM(UnitState.AtkAdjust);         // 转去攻击
                    return;
                }
            }
            unit.BattleMsgMgr.UnitMoveMsg(unitId, unit.Velocity, unit.Position, unit.FlyHigh, unit.GetStandMoveSpeedRate());
            unit.ChangeAction(unit.Velocity.Magnitude < FixedMath.Fix32.HalfOne ? UnitState.Idle : UnitState.Move);  // 有些很慢的寻路，停下来的时候走动速度很快，明明dir=0。所有要放在move里面
        }
    }

    public virtual void Exit()
    {
        isFirst = false;
        unit.MarkStatic();
        unit = null;
    }
}
