/*
 * Spawns one particle effect on the unit when an attack frame fires in subState 1; every other
 * subState plays nothing.
 */
using UnityEngine;

public class Hero17EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 1)
        {
            ParticleManager.Instance.Add("Eft_Hero17_skill01", "Eft_Hero17_skill01", 0, unitTf);
        }
    }
}
