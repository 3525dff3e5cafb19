/*
 * Picks one temporary scene effect at the unit for each attack-frame subState from 0 to 3. Any
 * other subState, and every passive skill, plays nothing.
 */
using UnityEngine;

public class Hero33EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero33_attack01", unitTf);
        }
        else if (subState == 1)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero33_skill01", unitTf);
        }
        else if (subState == 2)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero33_skill02", unitTf);
        }
        else if (subState == 3)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero33_skill03", unitTf);
        }
    }

    public override void PassiveSkillTrigger(int skillId)
    {

    }
}
