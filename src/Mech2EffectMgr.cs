/*
 * Only attaches the same trail effect to two wheel children at Init, with no attack or passive
 * visuals of its own.
 */
using UnityEngine;

public class Mech2EffectMgr : UnitEffectMgrBase
{
    Transform TraiTfLeft;
    Transform TraiTfRight;

    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        TraiTfLeft = unitTf.Find("LeftLuntai");
        TraiTfRight = unitTf.Find("RighttLuntai");
        AddContinueEft("Eft_zhuangche_lunyinTrail", TraiTfLeft);
        AddContinueEft("Eft_zhuangche_lunyinTrail", TraiTfRight);
    }
}
