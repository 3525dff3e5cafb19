/*
 * Binds the weapon prop as the thrown weapon and hides it on attack frames in subStates 0 and 1,
 * with a camera shake on 1. For passive skill 1300043 it adds two particle effects, keeping the
 * first one in gi.
 */
using UnityEngine;

public class Hero4EffectMgr : UnitEffectMgrBase
{
    Transform atkEftPos1;
    Transform atkEftPos2;

    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        // Looks under this component's transform, and .gameObject throws if the path is missing.
        throwWeaponGO = gameObject.transform.Find("Bip001 Prop1/Battle_hero_centurion_weapon").gameObject;
    }

    void ShowWeapon()//显示武器
    {
        ShowThrowWeapon();
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
            HideThrowWeapon();
        }
        if (subState == 1)
        {
            HideThrowWeapon();
            Global.sceneCtrl.StartShake(0, 5, 300, 2, 2f);

        }
    }

    public override void PassiveSkillTrigger(int skillId)
    {
        if (skillId == 1300043)
        {
            // Each trigger spawns a new copy and overwrites gi without a null check, so gi refers
            // only to the latest one.
            gi = ParticleManager.Instance.Add("Eft_jiasu_guangquan", "Eft_jiasu_guangquan", -1, unitTf);

            ParticleManager.Instance.Add("Eft_jiasu_xiaoguo", "Eft_jiasu_xiaoguo", 0, unitTf);
        }
    }
}
