/*
 * Maps attack sub-states 0 to 4 to one effect each. SubState 0 adds a particle at the
 * AttackEftPos4 child, subStates 1 and 3 add particles at the unit root, and subStates 2 and 4 add
 * temporary scene effects. SubState 1 also starts a coroutine that shakes the scene after a delay.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class Hero10EffectMgr : UnitEffectMgrBase
{
    Transform atkEftPos2;
    Transform atkEftPos3;
    Transform atkEftPos4;
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        atkEftPos2 = unitTf.Find("AttackEftPos2");
        atkEftPos3 = unitTf.Find("AttackEftPos3");
        atkEftPos4 = unitTf.Find("AttackEftPos4");
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
            ParticleManager.Instance.Add("Eft_Hero10_daoguang", "Eft_Hero10_daoguang", 0, atkEftPos4, true, false, null, 0);
        }
        else if (subState == 1)
        {
            ParticleManager.Instance.Add("Eft_Hero10_jianrenfengbao", "Eft_Hero10_jianrenfengbao", 0, unitTf, true, false, null, 0);
            // The coroutine runs on this component, so disabling or destroying the object within
            // the second cancels the shake.
            StartCoroutine(ShakeWait());
        }
        else if (subState == 2)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero10_xiapi", unitTf);
        }
        else if (subState == 3)
        {
            ParticleManager.Instance.Add("Eft_Hero10_chongfeng", "Eft_Hero10_chongfeng", 0, unitTf, true, false, null, 0);
        }
        else if (subState == 4)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero10_fuhuo", unitTf);
        }
    }

    IEnumerator ShakeWait()
    {
        // WaitForSeconds uses scaled time, so a lower time scale stretches this delay.
        yield return new WaitForSeconds(1);
        Global.sceneCtrl.StartShake(0, 4, 200, 3, 1);
    }
}
