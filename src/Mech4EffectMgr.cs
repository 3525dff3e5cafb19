/*
 * Attaches wheel trail effects, binds a missile child as the thrown weapon and hides it on attack
 * frames in subState 0. ShowWeapon shows the missile again, and AttackEffect spawns a scene effect
 * at the unit.
 */
using UnityEngine;

public class Mech4EffectMgr : UnitEffectMgrBase
{
    Transform TraiTfLeft;
    Transform TraiTfRight;
    Transform AttackPos;

    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        TraiTfLeft = unitTf.Find("LeftLuntai");
        TraiTfRight = unitTf.Find("RighttLuntai");
        AttackPos = unitTf.Find("AttackPos");

        // .gameObject throws if this path is missing, so Init then stops before the trails are
        // added.
        throwWeaponGO = unitTf.Find("Model/Dummy001/Sw_tactical_ missile_bullet").gameObject;

        AddContinueEft("Eft_zhuangche_lunyinTrail", TraiTfLeft);
        AddContinueEft("Eft_zhuangche_lunyinTrail", TraiTfRight);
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
    }

    void AttackEffect()
    {
        SceneEffectMgr.AddTempSceneEffect("Eft_BattleMech4_skill01", unitTf);
    }
}
