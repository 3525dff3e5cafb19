/*
 * Ties one particle effect to action 3. Entering its subState 2 spawns the effect, and entering a
 * substate of any other action removes it.
 */
using UnityEngine;

public class Hero29EffectMgr : UnitEffectMgrBase
{
    ParticleEntity effect;
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
    }

    protected override void OnEnterSubState()
    {
        if(unitAction == 3)
        {
            if(subState == 2)
            {
                effect = ParticleManager.Instance.Add("Eft_Hero29_skill04", "Eft_Hero29_skill04", 0f, unitTf);
            }
        }

        // Checked after the spawn branch; the two conditions never hold in the same call.
        if(unitAction != 3)
        {
            if(effect != null)
            {
                ParticleManager.Instance.Remove(effect);
                effect = null;
            }
        }

    }
}
