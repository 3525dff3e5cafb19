/*
 * After the base Init, attaches the same continuous effect to two child transforms under
 * Model/Dummy001; the attack-frame hook is an empty override.
 */
using UnityEngine;

public class Army402EffectMgr : UnitEffectMgrBase
{
    Transform trailTfLeft;
    Transform trailTfRight;

    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        trailTfLeft = unitTf.Find("Model/Dummy001/Battle_organ_gun_wheel");
        trailTfRight = unitTf.Find("Model/Dummy001/对象001");
        AddContinueEft("Eft_zhuangche_lunyinTrail", trailTfLeft);
        AddContinueEft("Eft_zhuangche_lunyinTrail", trailTfRight);
    }

    protected override void AttackFrameCallback()
    {
    }
}
