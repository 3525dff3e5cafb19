/*
 * After base initialization, finds two transforms under Model/Dummy001 and gives each the same
 * continuous effect resource.
 */
using UnityEngine;

public class Army406EffectMgr : UnitEffectMgrBase
{
    Transform trailTfLeft;
    Transform trailTfRight;

    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        trailTfLeft = unitTf.Find("Model/Dummy001/对象001");
        trailTfRight = unitTf.Find("Model/Dummy001/Battle_howitzer_wheel");
        AddContinueEft("Eft_zhuangche_lunyinTrail", trailTfLeft);
        AddContinueEft("Eft_zhuangche_lunyinTrail", trailTfRight);
    }
}
