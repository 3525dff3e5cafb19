/*
 * Sets ChangeTime to 0.9 after the base initialization runs.
 */
using UnityEngine;

public class Army1000EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        ChangeTime = 0.9f;
    }
}
