/*
 * Plays attack visuals by subState with delayed camera shakes. subState 2 spawns a ground effect
 * and shakes the camera 0.1 s later. Entering action 3 subState 1 spawns a charge effect and a
 * shake after 0.6 s, and passive skill 1300093 adds an effect on the unit.
 */
using UnityEngine;
using System.Collections;

public class Hero9EffectMgr : UnitEffectMgrBase
{
    Transform AttackEftPos;
    ParticleEntity GuanhuanBuff;

    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        AttackEftPos = unitTf.Find("AttackEftPos");
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {

        }
        else if (subState == 1)
        {
            // subState 1 only writes a log line here; its visuals come from OnEnterSubState.
            Debug.Log("播放特效");
        }
        else if(subState == 2)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero9_zhendi", unitTf);
            StartCoroutine(ShakeWait());
        }
        else if(subState == 3)
        {

        }
    }

    protected override void OnEnterSubState()
    {
        if (unitAction == 3 && subState == 1)
        {
            StartCoroutine(AttackSkill2Wait());
        }
    }

    IEnumerator AttackSkill2Wait()
    {
        yield return new WaitForSeconds(0.6f);
        // Nothing here cancels the coroutine, so the effect still appears 0.6 s after entry even
        // if the unit has moved on to another substate.
        ParticleEntity entity =  ParticleManager.Instance.Add("Eft_Hero9_chongfeng", "Eft_Hero9_chongfeng", 1f, unitTf, true);
        Global.sceneCtrl.StartShake(0, 3, 200, 4, 0.5f);
    }

    IEnumerator ShakeWait()
    {
        yield return new WaitForSeconds(0.1f);
        // The shake lands 0.1 s after the ground effect that starts this coroutine.
        Global.sceneCtrl.StartShake(0, 5, 200, 2, 2f);
    }

    public override void PassiveSkillTrigger(int skillId)
    {
        if(skillId == 1300093)
        {
            ParticleManager.Instance.Add("Eft_Hero9_xueshangxian", "Eft_Hero9_xueshangxian", 0, unitTf);
        }
    }

}
