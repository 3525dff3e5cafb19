/*
 * Caches four effect points and plays attack visuals for subStates 0, 2, 3 and 4, three of them at
 * those points. Entering action 3 subState 1 spawns a charge effect with one camera shake straight
 * away and a second shake 0.8 seconds later.
 */
using UnityEngine;
using System.Collections;

public class Hero5EffectMgr : UnitEffectMgrBase
{
    Transform atkEftPos1;
    Transform skill1EffectPos;
    Transform skill2EffectPos;
    Transform skill3EffectPos;
    Transform skill4EffectPos;

    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);

        // The transforms are cached once here; the attack-frame effects read them afterwards.
        skill1EffectPos = unitTf.Find("effect1Pos");
        skill2EffectPos = unitTf.Find("effect2Pos");
        skill3EffectPos = unitTf.Find("effect3Pos");
        skill4EffectPos = unitTf.Find("effect4Pos");
    }

    protected override void AttackFrameCallback()
    {
        // These are separate ifs, but each tests a different value, so at most one runs; subState
        // 1 has no attack-frame effect.
        if (subState == 0)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero5_pugong", skill3EffectPos);
        }
        if (subState == 2)
        {
            ParticleManager.Instance.Add("Eft_Hero5_citu", "Eft_Hero5_citu", 0, skill4EffectPos, true);
        }
        if (subState == 3)
        {
            ParticleManager.Instance.Add("Eft_Hero5_jianta", "Eft_Hero5_jianta", 0, unitTf, true);
        }
        if(subState == 4)
        {
            ParticleManager.Instance.Add("Eft_Hero5_skill04", "Eft_Hero5_skill04", 0, skill3EffectPos, true);
        }
    }

    protected override void OnEnterSubState()
    {
        if (unitAction == 3 && subState == 1)
        {
            // The third argument is 1.6 here, where the attack-frame calls pass 0.
            ParticleEntity entity = ParticleManager.Instance.Add("Eft_Hero5_chongfeng", "Eft_Hero5_chongfeng", 1.6f, unitTf, true);
            Global.sceneCtrl.StartShake(0, 3, 200, 4, 0.5f);
            // With the shake just above, this gives two identical shakes 0.8 s apart.
            StartCoroutine(StartShakeCamere());
        }
        else
        {
         
        }

    }

    IEnumerator StartShakeCamere()
    {
        yield return new WaitForSeconds(0.8f);
        Global.sceneCtrl.StartShake(0, 3, 200, 4, 0.5f);
    }
}
