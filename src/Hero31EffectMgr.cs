/*
 * Maps attack frames to temporary scene effects at the unit. subState 0 plays the attack effect,
 * subState 2 plays skill01 and subState 1 plays skill03.
 */
using UnityEngine;

public class Hero31EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);

    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero31_attack01", unitTf);
        }
        else if (subState == 2)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero31_skill01", unitTf);
        }
        else if (subState == 1)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero31_skill03", unitTf);
        }
    }

    public override void PassiveSkillTrigger(int skillId)
    {
        
    }
}
