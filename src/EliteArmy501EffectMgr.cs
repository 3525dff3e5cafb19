/*
 * Init gives two named child transforms the same continuous effect through AddContinueEft, and the
 * attack callback adds a temporary scene effect at the unit only when subState is 0.
 */
using UnityEngine;

public class EliteArmy501EffectMgr : UnitEffectMgrBase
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

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_BattleMech1_sklii", unitTf);
        }
    }
}
