/*
 * Init takes the Battle_Grenadier_bomb child as throwWeaponGO. ShowWeapon shows it, and the attack
 * callback hides it at subState 0.
 */
using UnityEngine;

public class EliteArmy105EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        throwWeaponGO = transform.Find("Battle_Grenadier_bomb").gameObject;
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
