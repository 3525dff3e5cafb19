/*
 * Picks a temporary scene effect at the unit for each attack-frame subState from 0 to 3. subState
 * 1 plays skill02 and subState 2 plays skill01, so subState numbers and resource numbers don't
 * line up.
 */
using UnityEngine;

public class Hero36EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero36_attack01", unitTf);
        }
        else if (subState == 1)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero36_skill02", unitTf);
        }
        else if (subState == 2)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero36_skill01", unitTf);
        }
        else if (subState == 3)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero36_skill03", unitTf);
        }
    }

    public override void PassiveSkillTrigger(int skillId)
    {

    }
}
