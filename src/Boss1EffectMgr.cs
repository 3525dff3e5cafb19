/*
 * Maps attack sub-states to effects at the unit. SubStates 0 and 2 each add one temporary scene
 * effect, and subState 3 adds a third effect and also starts a scene shake. Any other subState
 * adds nothing.
 */
using UnityEngine;

public class Boss1EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
           SceneEffectMgr.AddTempSceneEffect("Eft_boss1_attack01", unitTf);
        }
        else if (subState == 2)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_boss1_skill01", unitTf);
        }
        else if (subState == 3)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_boss1_skill02", unitTf);
            Global.sceneCtrl.StartShake(0, 5, 300, 2, 2);
        }
    }
}
