/*
 * Plays this unit's attack and passive-skill visuals, and scales the unit up while one buff is
 * active. Init caches two attachment transforms and both target scales. AttackFrameCallback picks
 * an effect from subState. PassiveSkillTrigger shows a blood effect at most once per 0.4 seconds.
 * AddBuffEffect and RemoveEffect switch SizeGrowUp for buff config 1300164, and Update eases the
 * scale toward the matching target every frame.
 */
using UnityEngine;
using System.Collections;

public class Hero16EffectMgr : UnitEffectMgrBase
{
    Transform atk1EftPos;
    Transform AttackEftPos2;

    /// <summary>
    /// Throttle for the passive effect: true means the effect may play; the calculagraph coroutine
    /// sets it back to true.
    /// </summary>
    bool SuckBloodEffectCD;

    bool SizeGrowUp;
    Vector3 StartlocalScale;
    Vector3 EndLocalScale;

    Transform  modelTr;

    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        atk1EftPos = unitTf.Find("Model/AttackEftPos");
        AttackEftPos2 = unitTf.Find("Model/AttackEftPos2");
        SuckBloodEffectCD = true;

        SizeGrowUp = false;
        StartlocalScale = unitTf.localScale;
        // Both targets are captured once at Init, so later scale changes made elsewhere do not
        // move them; for example, a start of (2,2,2) gives a target of (3,3,3).
        EndLocalScale = unitTf.localScale * 1.5f;
    }
    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
            ParticleManager.Instance.Add("Eft_Hero16_attack01", "Eft_Hero16_attack01", 0, unitTf);
        }
        if (subState == 1)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero16_canbaodaji", atk1EftPos);
            StartCoroutine(StartShake());
        }
        if (subState == 2)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero16_xiafan", unitTf);
        }
    }

    public override void PassiveSkillTrigger(int skillId)
    {
        if (skillId == 1300163 && SuckBloodEffectCD == true)
        {
            ParticleManager.Instance.Add("Eft_Hero11_xixue", "Eft_Hero11_xixue", 0f, AttackEftPos2);
            SuckBloodEffectCD = false;
            // The flag stays false until the coroutine resets it, so triggers within 0.4 s of a
            // shown effect are dropped.
            StartCoroutine(calculagraph());
        }
    }

    public override void AddBuffEffect(int buffId, int buffconfigId, string effectRes, int posType, bool isContinue, float buffTime)
    {
        base.AddBuffEffect(buffId, buffconfigId, effectRes, posType, isContinue, buffTime);
        if(buffconfigId == 1300164)
        {
            SizeGrowUp = true;
        }
    }

    public override void RemoveEffect(int buffId, int buffConfigId)
    {
        base.RemoveEffect(buffId, buffConfigId);
        if(buffConfigId == 1300164)
        {
            SizeGrowUp = false;
        }
    }

    void Update()
    {
        if(SizeGrowUp == true)
        {
            unitTf.localScale = Vector3.Lerp(unitTf.localScale, EndLocalScale, 0.1f);
            // A lerp factor of 0.1 closes 10% of the remaining gap each frame and never quite
            // arrives, so the scale snaps once x is within 0.2 of the target; going from x 2 to 3,
            // that takes about 16 frames, and only x is tested.
            if (EndLocalScale.x - unitTf.localScale.x <= 0.2f)
            {
                unitTf.localScale = EndLocalScale;
            }
        }
        else
        {
            // Skipping equal scales stops any shrink work once the start scale has been restored.
            if(unitTf.localScale != StartlocalScale)
            {
                unitTf.localScale = Vector3.Lerp(unitTf.localScale, StartlocalScale, 0.1f);
                if (unitTf.localScale.x - StartlocalScale.x <= 0.2)
                {
                    unitTf.localScale = StartlocalScale;
                }
            }
        }
    }

    IEnumerator calculagraph()
    {
        yield return new WaitForSeconds(0.4f);
        SuckBloodEffectCD = true;
    }
     
    /// <summary>
    /// Delays the camera shake by 0.7 s after the subState 1 effect spawns.
    /// </summary>
    IEnumerator StartShake()
    {
        yield return new WaitForSeconds(0.7f);
        Global.sceneCtrl.StartShake(0f, 5f, 300, 2, 2f);
    }

}
