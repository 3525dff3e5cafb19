/*
 * Overrides the attack-frame callback with branches for subStates 0 to 3 that all do nothing, so
 * the unit shows no attack visuals.
 */
using UnityEngine;

public class Hero7EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {

        }
        else if (subState == 1||subState == 2)
        {

        }
        else if(subState == 3)
        {

        }
    }

    
}
