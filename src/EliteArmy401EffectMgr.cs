/*
 * Init gives two model children the same continuous effect through AddContinueEft and stores the
 * AttackEffectPos1 child. The attack callback has an empty body, so no attack-frame effect is
 * added here.
 */
using UnityEngine;

public class EliteArmy401EffectMgr : UnitEffectMgrBase
{
    Transform trailTfLeft;
    Transform trailTfRight;
    Transform leftYanPrrent;
    Transform rightYanPrrent;
    Transform AttackEffectPos1;

    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        trailTfLeft = unitTf.Find("Model/Battle_mortar 1");
        trailTfRight = unitTf.Find("Model/Battle_mortar 3");
        AddContinueEft("Eft_zhuangche_lunyinTrail", trailTfLeft);
        AddContinueEft("Eft_zhuangche_lunyinTrail", trailTfRight);
        AttackEffectPos1= unitTf.Find("Model/AttackEffectPos1");
    }
    protected override void AttackFrameCallback()
    {
    }
}
