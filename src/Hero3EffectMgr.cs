/*
 * Plays this unit's attack visuals for subStates 0 to 4, attaching some to the AttackEftPos2 and
 * AttackEftPos3 children and others to the unit. When passive skill 1300034 fires, it plays the
 * skill04 resource as a particle.
 */
using UnityEngine;

public class Hero3EffectMgr : UnitEffectMgrBase
{
    Transform atkEftPos1;
    Transform atkEftPos2;
    Transform atkEftPos3;

    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        atkEftPos2 = unitTf.Find("AttackEftPos2");
        atkEftPos3 = unitTf.Find("AttackEftPos3");
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
            // atkEftPos3 is set in Init, so Init must run before the first attack frame.
            ParticleManager.Instance.Add("Eft_Hero3_daoguang", "Eft_Hero3_daoguang", 0, atkEftPos3);
        }
        else if(subState == 1)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero3_jineng2_juqi", unitTf);
        }
        else if(subState == 2)
        {
            // subState 2 is the only call here that passes the extra true argument.
            ParticleManager.Instance.Add("Eft_Hero3_jineng2_daoguang", "Eft_Hero3_jineng2_daoguang", 0, atkEftPos2, true);
        }
        else if(subState == 3)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero3_jineng3_dilie", unitTf);
        }
        else if(subState == 4)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_Hero3_skill04", unitTf);
        }

    }

    public override void PassiveSkillTrigger(int skillId)
    {
        if(skillId == 1300034)
        {
            // This is the same resource as subState 4, but added through ParticleManager rather
            // than as a scene effect. There is no throttle, so each trigger adds another copy.
            ParticleManager.Instance.Add("Eft_Hero3_skill04", "Eft_Hero3_skill04", 0, unitTf);
        }
    }
}
