/*
 * Adds one effect at the unit for each of subStates 0, 1 and 2 of action 3. It removes the stored
 * effect when a sub-state of any other action is entered.
 */
using System.Collections.Generic;
using UnityEngine;

public class Boss3EffectMgr : UnitEffectMgrBase
{
    ParticleEntity effect;
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
    }

    protected override void OnEnterSubState()
    {
        if (unitAction == 3 && subState == 0)
        {
            // Only the latest effect is held in the field, so moving from subState 0 to 1 replaces
            // the stored reference. Only that latest effect is removed on leaving action 3.
            effect = ParticleManager.Instance.Add("Eft_boss3_attack01", "Eft_boss3_attack01", 0, unitTf, false, false, null, 0);
        }
        if (unitAction == 3 && subState == 1)
        {
            effect = ParticleManager.Instance.Add("Eft_boss3_skill01", "Eft_boss3_skill01", 0, unitTf, false, false, null, 0);
        }
        if (unitAction == 3 && subState == 2)
        {
            effect = ParticleManager.Instance.Add("Eft_boss3_skill02", "Eft_boss3_skill02", 0, unitTf, false, false, null, 0);
        }
        if (unitAction != 3 && effect != null)
        {
            ParticleManager.Instance.Remove(effect);
            effect = null;
        }
    }
}
