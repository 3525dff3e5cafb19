/*
 * Spawns a temporary scene effect at the unit for attack frames in subState 0 or 1; it adds no
 * passive-skill visuals.
 */
using UnityEngine;

public class Hero19EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero19_attack01", unitTf);
        }
        if(subState == 1)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero19_skill01", unitTf);
        }

    }

    public override void PassiveSkillTrigger(int skillId)
    {

    }
}
