/*
 * Init finds two named children, logs the left one, and gives both the same continuous effect
 * through AddContinueEft.
 */
using UnityEngine;

public class EliteArmy403EffectMgr : UnitEffectMgrBase
{
    Transform trailTfLeft;
    Transform trailTfRight;
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        trailTfLeft = unitTf.Find("LeftLuntai");
        trailTfRight = unitTf.Find("RighttLuntai");
        Debug.Log("轮胎：" + trailTfLeft);
        AddContinueEft("Eft_zhuangche_lunyinTrail", trailTfLeft);
        AddContinueEft("Eft_zhuangche_lunyinTrail", trailTfRight);
    }
}
