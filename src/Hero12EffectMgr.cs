/*
 * Adds effects for attack subStates 1 and 3; subStates 0 and 2 do nothing. SubState 1 adds a scene
 * effect at a bone-mounted anchor and shakes the scene, and subState 3 adds a world-space scene
 * effect. Passive skill 1300123 triggers the effects in PassiveSkillTrigger.
 */
using UnityEngine;

public class Hero12EffectMgr : UnitEffectMgrBase
{
    Transform AttackEftPos2;
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        AttackEftPos2 = unitTf.Find("Model/Bip001/Bip001 Prop1/Bone040/AttackEftPos2");
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
        }
        else if (subState == 1)
        {
            SceneEffectMgr.AddTempSceneEffect("Eft_shifangguang", AttackEftPos2);
            Global.sceneCtrl.StartShake(0, 5, 200, 2, 2);
        }
        else if (subState == 2)
        {
        }
        else if (subState == 3)
        {
            SceneEffectMgr.AddTempSceneEffectInWorldSpace("Eft_Hero12_skill04", unitTf, 3);
        }
    }
    public override void PassiveSkillTrigger(int skillId)
    {
        if (skillId == 1300123)
        {
            // The effect stored in gi is created only while gi is null, so repeated triggers keep
            // one instance. The second effect below is added on every trigger.
            if (gi == null)
            {
                gi = ParticleManager.Instance.Add("Eft_jianshang_guangquan", "Eft_jianshang_guangquan", -1, unitTf, false, false, null, 0);
            }

            ParticleManager.Instance.Add("Eft_jianshang_xiaoguo", "Eft_jianshang_xiaoguo", 0, unitTf, false, false, null, 0);
        }
    }
}
