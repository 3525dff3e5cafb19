/*
 * A tower's attack-adjust state that replaces the base update entirely and never moves. Without a
 * target it asks for a path target. Out of range it searches for a new attack target once per
 * second of accumulated time. In range it counts down the skill-check timer and switches to Attack
 * when a skill can be released.
 */
using UnityEngine;

public class TowerAtkAdjustState : UnitAtkAdjustStateBase
{
    #region 字段
    /// <summary>
    /// Seconds spent out of range since the last search; zeroed on Enter and after each search.
    /// </summary>
    float checkAttackTargetTime = 0;
    #endregion

    #region API
    public TowerAtkAdjustState() : base()
    {
    }

    public override void Enter(object data)
    {
        checkAttackTargetTime = 0f;
        base.Enter(data);
    }

    public override void Execute(float delta)
    {
        if (unit != null)
        {
            if(unit.Target == null)
            {
                unit.FindPathTarget();
                return;
            }
            //拿到方向
            dir = unit.TargetPosition - unit.Position;
            // Measures distance to the target's edge rather than its centre, and compares it with
            // the maximum range cached by the base Enter.
            float realDis = (float)dir.Magnitude - unit.Target.Radius;
            if (realDis > maxRange)
            {
                checkAttackTargetTime += delta;
                if (checkAttackTargetTime > 1)
                {
                    checkAttackTargetTime = 0;
                    unit.FindAttackTarget();
                }
                return;
            }
            
            checkNextSkillTime -= delta;
            if (checkNextSkillTime <= 0 && unit.SkillMgr.CheckSkillRelease(out checkNextSkillTime))
            {
                unit.SwitchFSM(UnitState.Attack);
                return;
            }
        }
    }
    #endregion
}
