/*
 * Spawns particle effects on attack frames in subStates 0 and 2, keeping the newest one in effect.
 * It removes that effect when the unit enters a substate of any action other than 3.
 */
using UnityEngine;

public class Hero24EffectMgr : UnitEffectMgrBase
{
    ParticleEntity effect;
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
            // Assigning over effect replaces the earlier reference, so OnEnterSubState can remove
            // only the most recent spawn.
            effect = ParticleManager.Instance.Add("Eft_Hero24_attack01", "Eft_Hero24_attack01", 0, unitTf);
        }
        if (subState == 2)
        {
            effect = ParticleManager.Instance.Add("Eft_Hero24_skill02", "Eft_Hero24_skill02", 0, unitTf);
        }
    }

    protected override void OnEnterSubState()
    {
        if(unitAction != 3)
        {
            if (effect != null)
            {
                ParticleManager.Instance.Remove(effect);
                effect = null;
            }
        }
    }
}
