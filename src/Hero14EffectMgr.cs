/*
 * Maps attack sub-states 0 to 4 to one action each. SubState 0 adds a temporary scene effect at
 * the unit, subState 1 only shakes the scene, and subStates 2, 3 and 4 each add their own particle
 * at the unit root. Any other value does nothing.
 */
using UnityEngine;

public class Hero14EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero14_attack01", unitTf);
        }
        else if (subState == 1)
        {
            Global.sceneCtrl.StartShake(0, 4, 200, 3, -1);
        }
        else if (subState == 2)
        {
            ParticleManager.Instance.Add("Eft_Hero14_skill02", "Eft_Hero14_skill02", 0, unitTf, false, false, null, 0);
        }
        else if (subState == 3)
        {
            ParticleManager.Instance.Add("Eft_Hero14_skill03", "Eft_Hero14_skill03", 0, unitTf, false, false, null, 0);
        }
        else if (subState == 4)
        {
            ParticleManager.Instance.Add("Eft_Hero14_skill04", "Eft_Hero14_skill04", 0, unitTf, false, false, null, 0);
        }
    }

}
