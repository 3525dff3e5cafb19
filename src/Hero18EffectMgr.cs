/*
 * Caches two attachment points. For passive skill 1300183 it spawns a particle effect held in the
 * base field gi; the attack-frame callback plays nothing.
 */
using UnityEngine;

public class Hero18EffectMgr : UnitEffectMgrBase
{
    Transform atkEftPos1;
    Transform atkEftPos2;
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        // This searches under this component's own transform, not unitTf as the next lookup does.
        atkEftPos1 = this.transform.Find("Bone032/AttackEftPos1");
        atkEftPos2 = unitTf.Find("Model/AttackEftPos2");
    }

    protected override void AttackFrameCallback()
    {
        
    }

    public override void PassiveSkillTrigger(int skillId)
    {
        if (skillId == 1300183)
        {
            // The gi null check keeps repeated triggers from stacking copies; the third argument
            // is -1 here.
            if (gi == null)
                gi = ParticleManager.Instance.Add("Eft_Hero18_skill03", "Eft_Hero18_skill03", -1, unitTf);
        }
    }
}
