/*
 * Init gives two named child transforms the same continuous effect through AddContinueEft, and the
 * attack callback adds a temporary scene effect at the unit only when subState is 0.
 */
using UnityEngine;

public class EliteArmy504EffectMgr : UnitEffectMgrBase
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

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_BattleArmy504_huo", unitTf);
        }
    }
}
