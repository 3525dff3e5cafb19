/*
 * Init finds two children under Model/Dummy001 and gives both the same continuous effect through
 * AddContinueEft; there is no attack callback override.
 */
using UnityEngine;

public class EliteArmy405EffectMgr : UnitEffectMgrBase
{
    Transform trailTfLeft;
    Transform trailTfRight;

    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        trailTfLeft = unitTf.Find("Model/Dummy001/对象003");
        trailTfRight = unitTf.Find("Model/Dummy001/Battle_Gatling_gun_wheel");
        AddContinueEft("Eft_zhuangche_lunyinTrail", trailTfLeft);
        AddContinueEft("Eft_zhuangche_lunyinTrail", trailTfRight);
    }
}
