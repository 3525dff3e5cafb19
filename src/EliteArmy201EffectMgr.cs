/*
 * Init takes the Battle_slinger_weapon child as throwWeaponGO. ShowWeapon shows it, and the attack
 * callback hides it at subState 0.
 */
using UnityEngine;

public class EliteArmy201EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        throwWeaponGO = transform.Find("Battle_slinger_weapon").gameObject;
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
    }
}
