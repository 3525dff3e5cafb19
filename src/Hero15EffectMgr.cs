/*
 * Init stores the AttackEftPos child and gives two trail children the same continuous effect
 * through AddContinueEft. The attack callback adds a temporary scene effect at the unit only when
 * subState is 2.
 */
using UnityEngine;

public class Hero15EffectMgr : UnitEffectMgrBase
{
    Transform atkEftPos1;
    Transform traiTfLeft;
    Transform traiTfRight;
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        atkEftPos1 = unitTf.Find("AttackEftPos");
        traiTfLeft = unitTf.Find("TraiTfLeft");
        traiTfRight = unitTf.Find("TraiTfRight");
        AddContinueEft("Eft_Hero15_lunyinTrail", traiTfLeft);
        AddContinueEft("Eft_Hero15_lunyinTrail", traiTfRight);
    }
    protected override void AttackFrameCallback()
    {
        if (subState == 2)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero15_skill04", unitTf);

        }
    }
}
