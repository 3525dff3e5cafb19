/*
 * At Init it attaches the same trail effect to two wheel children. On attack frames it tints the
 * unit for subState 1 or spawns a scene effect for subState 2.
 */
using UnityEngine;

public class Hero1EffectMgr : UnitEffectMgrBase
{
    Transform atkEftPos;
    Transform trailTfLeft;
    Transform trailTfRight;

    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        atkEftPos = unitTf.Find("AttackEftPos");
        trailTfLeft = unitTf.Find("LeftLuntai");
        trailTfRight = unitTf.Find("RighttLuntai");
        // Find paths are literal child names under unitTf, and the same trail resource goes on
        // both sides.
        AddContinueEft("Eft_zhuangche_lunyinTrail", trailTfLeft);
        AddContinueEft("Eft_zhuangche_lunyinTrail", trailTfRight);
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 1)
        {
            StartLightEffect(new Color(0.75f, 0.75f, 0.75f, 0.75f), 0.5f);
        }
        else if(subState == 2)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero1_sanshe", unitTf);
        }
        else if(subState == 3)
        {

        }
    }
}
