/*
 * Spawns a temporary scene effect at the unit for attack frames in subState 0 or 1; passive skills
 * show nothing.
 */
using UnityEngine;

public class Hero28EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero28_attac01", unitTf);
        }
        if(subState == 1)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero28_skill04", unitTf);
        }
    }

    public override void PassiveSkillTrigger(int skillId)
    {

    }
}
