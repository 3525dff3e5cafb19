/*
 * After base setup, attaches one continuous effect resource to each of two child transforms under
 * Model and makes attack frames do nothing.
 */
using UnityEngine;

public class Army401EffectMgr : UnitEffectMgrBase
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

        AttackEffectPos1 = unitTf.Find("Model/AttackEffectPos1");
    }

    /// <summary>
    /// Empty override, so attack frames trigger no unit-specific effect.
    /// </summary>
    protected override void AttackFrameCallback()
    {
    }
}
