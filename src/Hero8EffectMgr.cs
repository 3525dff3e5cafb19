/*
 * Attaches track trail effects at Init. For passive skill 1300083 it keeps a single effect in gi
 * and adds a second effect on every trigger.
 */
using UnityEngine;

public class Hero8EffectMgr : UnitEffectMgrBase
{
    Transform trailTfLeft;
    Transform trailTfRight;

    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        trailTfLeft = unitTf.Find("LeftTuoWeiParent");
        trailTfRight = unitTf.Find("RightTuoWeiParent");
        AddContinueEft("Eft_tanke_lvdaiTrail", trailTfLeft);
        AddContinueEft("Eft_tanke_lvdaiTrail", trailTfRight);
    }

    public override void PassiveSkillTrigger(int skillId)
    {
        if(skillId == 1300083)
        {
            // The null check limits the gi effect to one copy; the line after it runs on every
            // trigger.
            if (gi == null)
                gi = ParticleManager.Instance.Add("Eft_jiagongji_guangquan", "Eft_jiagongji_guangquan", -1, unitTf);

            ParticleManager.Instance.Add("Eft_jiagongji_xiaoguo", "Eft_jiagongji_xiaoguo", 0, unitTf);
        }
    }
}
