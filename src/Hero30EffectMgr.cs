/*
 * Adds nothing to the base behaviour: Init only calls the base, and both effect overrides are
 * empty.
 */
using UnityEngine;

public class Hero30EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
    }

    protected override void AttackFrameCallback()
    {
    
    }

    public override void PassiveSkillTrigger(int skillId)
    {
    
    }
}
