/*
 * Init takes a named Model child as throwWeaponGO, and .gameObject throws if that child is
 * missing. ShowWeapon shows it, and the attack callback hides it at subStates 0 and 1 only.
 */
using UnityEngine;

public class Hero13EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        throwWeaponGO = unitTf.Find("Model/Battle_hero_iroquois Prowler_weapon").gameObject;
    }

    void ShowWeapon()
    {
        ShowThrowWeapon();
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
            HideThrowWeapon();
        }
        else if (subState == 1)
        {
            HideThrowWeapon();
        }
        else if (subState == 2)
        {

        }
        else if (subState == 3)
        {

        }
    }
}
