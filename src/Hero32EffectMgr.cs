/*
 * Binds the spear child as the thrown weapon, and .gameObject throws if that child is missing.
 * ShowWeapon and HideWeapon wrap the base show and hide calls, and no attack or passive visuals
 * are played.
 */
using UnityEngine;

public class Hero32EffectMgr : UnitEffectMgrBase
{   
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);

        throwWeaponGO = this.transform.Find("Battle_hero_Shaka_Short_spear").gameObject;
    }

    void ShowWeapon()//显示武器
    {
        ShowThrowWeapon();
    }
    void HideWeapon()//脱下武器
    {
        HideThrowWeapon();
    }
    protected override void AttackFrameCallback()
    {

    }
    public override void PassiveSkillTrigger(int skillId)
    {
        
    }
}
