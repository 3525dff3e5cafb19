/*
 * Attaches track trail effects at Init and holds at most one position effect. PlayPosEffect spawns
 * it only when none is held. OnEnterSubState removes it when any substate other than action 3
 * subState 1 is entered.
 */
using UnityEngine;

public class Hero23EffectMgr : UnitEffectMgrBase
{
    Transform trailTfLeft;
    Transform trailTfRight;

    ParticleEntity effect;

    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        trailTfLeft = unitTf.Find("LeftTuoWeiParent");
        trailTfRight = unitTf.Find("RightTuoWeiParent");
        AddContinueEft("Eft_tanke_lvdaiTrail", trailTfLeft);
        AddContinueEft("Eft_tanke_lvdaiTrail", trailTfRight);
    }

    protected override void OnEnterSubState()
    {
        // The condition holds for every substate except action 3 subState 1, so the held effect
        // lasts only through that step.
        if(unitAction != 3 || subState != 1)
        {
            if(effect != null)
            {
                ParticleManager.Instance.Remove(effect);
                effect = null;
            }
        }
    }

    public override void PlayPosEffect(Vector3 fromPos, string effectName)
    {
        // Ignoring calls while an effect is held keeps repeated requests from stacking copies at
        // new positions.
        if(effect == null)
        {
            effect = SceneEffectMgr.AddTempSceneEffect(effectName, fromPos, 0f);
        }
    }

}
