/*
 * Unit effect manager that only runs the shared base initialization.
 */
using UnityEngine;

public class Army101EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
    }
}
