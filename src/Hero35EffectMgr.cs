/*
 * Spawns a temporary scene effect at the unit for attack frames in subStates 0, 1 and 2. Passive
 * skills show nothing.
 */
using UnityEngine;

public class Hero35EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero35_kaihuo", unitTf);
        }
        else if (subState == 1)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero35_skill02", unitTf);
        }
        else if (subState == 2)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero35_skill04", unitTf);
        }
    }

    public override void PassiveSkillTrigger(int skillId)
    {
    }
}
