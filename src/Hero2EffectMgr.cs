/*
 * Plays this unit's attack visuals by subState, with a camera shake on subState 1. For passive
 * skill 1300023 it shows a body effect at most once per 0.4 seconds. CanDoIt is the throttle:
 * PassiveSkillTrigger clears it and the calculagraph coroutine sets it back.
 */
using UnityEngine;
using System.Collections;

public class Hero2EffectMgr : UnitEffectMgrBase
{
    Transform atkEftPos;
    bool CanDoIt;
    Transform AttackEftPos2;

    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        atkEftPos = unitTf.Find("AttackEftPos0");
        // This is the anchor for the passive effect, read from the child named AttackEftPos1.
        AttackEftPos2 = unitTf.Find("AttackEftPos1");
        CanDoIt = true;
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
            ParticleManager.Instance.Add("Eft_Hero2_leonidas", "Eft_Hero2_leonidas", 0, atkEftPos, true);
        }
        else if (subState == 1)
        {
            // The shake starts in the same frame as the effect, with no delay.
            Global.sceneCtrl.StartShake(0, 5, 300, 2, 2f);
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero2_leonidas_skill2", unitTf);
        }
        else if(subState == 2)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero2_leonidas_skill1", unitTf);
        }
        else if (subState == 3)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero2_skill04", unitTf);
        }
    }

    public override void PassiveSkillTrigger(int skillId)
    {
        if(skillId == 1300023 && CanDoIt == true)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_fanshang_shenti", AttackEftPos2);
            CanDoIt = false;
            // Triggers within 0.4 s of a shown effect are dropped; for example, hits at 0, 0.2 and
            // 0.5 s show effects at 0 and 0.5 only.
            StartCoroutine(calculagraph());
        }
    }

    IEnumerator calculagraph()
    {
        yield return new WaitForSeconds(0.4f);
        CanDoIt = true;
    }
}
