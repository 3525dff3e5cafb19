/*
 * Attaches trail effects to two wheel children and caches an AttackPos child at Init; attack
 * frames play nothing.
 */
using UnityEngine;

public class Mech3EffectMgr : UnitEffectMgrBase
{
    Transform TraiTfLeft;
    Transform TraiTfRight;
    Transform AttackPos;
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        TraiTfLeft = unitTf.Find("LeftLuntai");
        TraiTfRight = unitTf.Find("RighttLuntai");
        AttackPos = unitTf.Find("AttackPos");
        AddContinueEft("Eft_zhuangche_lunyinTrail", TraiTfLeft);
        AddContinueEft("Eft_zhuangche_lunyinTrail", TraiTfRight);
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {

        }
    }
}
