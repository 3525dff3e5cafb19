/*
 * Plays one particle effect on the unit when an attack frame fires in subState 3; other subStates
 * and passive skills show nothing.
 */
using UnityEngine;

public class Hero22EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
    }

    protected override void AttackFrameCallback()
    {
        if(subState == 3)
        {
            ParticleManager.Instance.Add("Eft_Hero22_skill04", "Eft_Hero22_skill04", 0, unitTf);
        }
    }

    public override void PassiveSkillTrigger(int skillId)
    {
   
    }
}
