/*
 * Binds a named child as the throw weapon after base setup, and hides it on each attack frame
 * while subState is 0.
 */
using UnityEngine;

public class Army105EffectMgr : UnitEffectMgrBase
{
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        throwWeaponGO = this.transform.Find("Battle_Grenadier_bomb").gameObject;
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
