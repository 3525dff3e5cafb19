/*
 * Spawns one temporary scene effect at the unit on attack frames in subState 0; passive skills
 * show nothing.
 */
using UnityEngine;

public class Hero26EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero26_attack01", unitTf);
        }
    }

    public override void PassiveSkillTrigger(int skillId)
    {
    }
}
