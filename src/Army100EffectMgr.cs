/*
 * Sets ChangeTime to 0.5 after the base initialization runs.
 */
using UnityEngine;

public class Army100EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        ChangeTime = 0.5f;
    }
}
