/*
 * Maps attack sub-states 0 to 3 to effects at the attack anchors or the unit. SubState 1 adds a
 * shake that starts 0.1 seconds later. PassiveSkillTrigger plays one effect for skill 1300114,
 * throttled by SuckBloodEffectCD, which is cleared when the effect plays and set again 0.4 seconds
 * later.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class Hero11EffectMgr : UnitEffectMgrBase
{
    Transform atkEftPos2;
    Transform atkEftPos1;
    bool SuckBloodEffectCD;
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        atkEftPos2 = unitTf.Find("AttackEftPos2");
        atkEftPos1 = unitTf.Find("AttackEftPos");
        // Starting true lets the first trigger play at once.
        SuckBloodEffectCD = true;
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
            ParticleManager.Instance.Add("Eft_Hero11_daoguang", "Eft_Hero11_daoguang", 0, atkEftPos2, true, false, null, 0);
        }
        else if (subState == 1)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero11_xiaotiao", unitTf);
            StartCoroutine(startShakeCamere());
        }
        else if (subState == 2)
        {
            ParticleManager.Instance.Add("Eft_Hero11_huixuanzhan", "Eft_Hero11_huixuanzhan", 0, atkEftPos1, true, false, null, 0);
        }
        else if (subState == 3)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero11_jianta", unitTf);
        }
    }
    IEnumerator startShakeCamere()
    {
        yield return new WaitForSeconds(0.1f);
        Global.sceneCtrl.StartShake(0, 5, 200, 2, 2);
    }
    public override void PassiveSkillTrigger(int skillId)
    {
        if (skillId == 1300114)
        {
            // Triggers that arrive while the flag is false are dropped, not queued. For example,
            // triggers at 0, 0.2 and 0.5 seconds play the effect at 0 and 0.5 only.
            if (SuckBloodEffectCD)
            {
                ParticleManager.Instance.Add("Eft_Hero11_xixue", "Eft_Hero11_xixue", 0, unitTf, false, false, null, 0);
                SuckBloodEffectCD = false;
                // The coroutine runs on this component, so disabling it before 0.4 seconds leaves
                // the flag false until it runs again.
                StartCoroutine(calculagraph());
            }
        }
    }
    IEnumerator calculagraph()
    {
        yield return new WaitForSeconds(0.4f);
        SuckBloodEffectCD = true;
    }
}
