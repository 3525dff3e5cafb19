/*
 * Only runs the base Init; no unit-specific effects are added.
 */
using UnityEngine;

public class EliteArmy303EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
    }

}
