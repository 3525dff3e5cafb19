/*
 * Adds one continuous effect resource to each of two direct child transforms, found by name after
 * base initialization.
 */
using UnityEngine;

public class Army403EffectMgr : UnitEffectMgrBase
{
    Transform trailTfLeft;
    Transform trailTfRight;

    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        trailTfLeft = unitTf.Find("LeftLuntai");
        trailTfRight = unitTf.Find("RighttLuntai");
        AddContinueEft("Eft_zhuangche_lunyinTrail", trailTfLeft);
        AddContinueEft("Eft_zhuangche_lunyinTrail", trailTfRight);
    }
}
