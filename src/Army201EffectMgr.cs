/*
 * Uses a named child as the throw weapon after base setup, hiding it on each attack frame where
 * subState is 0.
 */
using UnityEngine;

public class Army201EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        throwWeaponGO = this.transform.Find("Battle_slinger_weapon").gameObject;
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
