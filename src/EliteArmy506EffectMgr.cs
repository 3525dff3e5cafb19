/*
 * Init looks up two named child transforms and gives each the same continuous effect through
 * AddContinueEft; there is no attack callback override.
 */
using UnityEngine;

public class EliteArmy506EffectMgr : UnitEffectMgrBase
{
    Transform TraiTfLeft;
    Transform TraiTfRight;
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        TraiTfLeft = unitTf.Find("TraiTfLeft");
        TraiTfRight = unitTf.Find("TraiTfRight");
        AddContinueEft("Eft_tanke_lvdaiTrail", TraiTfLeft);
        AddContinueEft("Eft_tanke_lvdaiTrail", TraiTfRight);
    }
}
