/*
 * Enter first clears pending skill releases, then, unless the unit is already a stake, fires
 * death-triggered skills. If one fires, the unit either revives as a stake under the ChangeToStake
 * buff or goes to Attack to cast it. Otherwise the unit plays its death, handles it, clears
 * Start-triggered buff skills and is marked dead. Execute does nothing.
 */
using UnityEngine;

public class UnitDeathStateBase : IFSMState
{
    #region 字段
    UnitBase unit;
    #endregion

    #region API
    public UnitDeathStateBase() : base()
    {
        
    }


    public virtual void Enter(object data)
    {
        unit = data as UnitBase;
        unit.SkillMgr.ClearskillReleaseListAll();
        //检查死亡时技能
        if (!unit.isInStakeState && unit.SkillMgr.CheckTriggerSkill(eSkillTriggerType.Death))
        {
            //检查间接效果 复活变成木桩
            if(unit.BuffMgr.IsHaveBuff(eBuffType.ChangeToStake))
            {
                unit.SetReliveToStake(unit.BuffMgr.GetBuffResult(eBuffType.ChangeToStake));
                return;
            }
            else
            {
                unit.SwitchFSM(UnitState.Attack);
                return;
            }
        }
        unit.ChangeAction(UnitState.Death);
        unit.HandleDeath();

        unit.SkillMgr.ClearUnitBuffSkill(eSkillTriggerType.Start);
        unit.SetUnitDeath(true);
    }

    public virtual void Execute(float delta)
    {

    }

    public virtual void Exit()
    {
        unit = null;
    }
    #endregion
}
