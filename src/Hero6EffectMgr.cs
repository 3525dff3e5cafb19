/*
 * On attack frames in subState 1 it spawns a world-space effect at the Skill1EftPos child and
 * shakes the camera. Passive skill 1300063 adds an effect on the unit. Fireeffect repeats another
 * world-space effect every 0.1 seconds while FireEffectTime is at most 4.
 */
using UnityEngine;
using System.Collections;

public class Hero6EffectMgr : UnitEffectMgrBase
{
    Transform skill1EffectPos;

    int FireEffectTime;

    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        skill1EffectPos = unitTf.Find("Skill1EftPos");
    }

    protected override void AttackFrameCallback()
    {
        if(subState == 1)
        {
            SceneEffectMgr.AddTempSceneEffectInWorldSpace("Eft_Hero6_miaozhunsheji", skill1EffectPos, 0);
            Global.sceneCtrl.StartShake(0, 4, 200, 2, 2f);
        }
        if(subState == 2)
        {
        }
        if(subState == 3)
        {

        }
    }

    IEnumerator Fireeffect()
    {
        // Counting from the default of 0, the loop runs five times, about 0.5 s in all. The
        // counter is never reset, so a later run that starts at 5 spawns nothing.
        while(FireEffectTime <= 4)
        {
            SceneEffectMgr.AddTempSceneEffectInWorldSpace("Eft_Hero6_kaihuo", skill1EffectPos, 0);
            yield return new WaitForSeconds(0.1f);
            FireEffectTime++;
        }
    }

    public override void PassiveSkillTrigger(int skillId)
    {
        if(skillId == 1300063)
        {
            ParticleManager.Instance.Add("Eft_fanshang_xiaoguo", "Eft_fanshang_xiaoguo", 0, unitTf);
        }
    }

}
