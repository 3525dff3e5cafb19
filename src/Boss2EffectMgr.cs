/*
 * Handles a boss's thrown weapon and two long-lived effects. Init finds the weapon deep in the
 * bone hierarchy and stores a continuous effect in Skill01, which DeadEffectPlay removes.
 * OnEnterSubState creates entity on action 3, subState 1, and on any other sub-state entry hands
 * it to RemoveWaitTime with a one-second wait.
 */
using System.Collections.Generic;
using UnityEngine;

public class Boss2EffectMgr : UnitEffectMgrBase
{
    
    ParticleEntity entity;
    ParticleEntity Skill01;
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        entity = null;
        // Transform.Find returns null when this path does not match the model, and in that case
        // throwWeaponGO is left as base.Init set it.
        Transform weaponTf = this.gameObject.transform.Find("boss2RotateRoot/Dummy011/Dummy001/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Boss_Scythe_Chariot_man_javelin");
        if (weaponTf != null)
        {
            throwWeaponGO = weaponTf.gameObject;
        }
        Skill01 =AddContinueEft("Eft_boss2_skill01", unitTf);
    }

    protected override void AttackFrameCallback()
    {
        if (subState == 0)
        {
            HideThrowWeapon();
        }
    }

    public override void DeadEffectPlay()
    {
        base.DeadEffectPlay();

        ParticleManager.Instance.Remove(Skill01);
    }

    protected override void OnEnterSubState()
    {
        if (unitAction == 3 && subState == 1)
        {
            entity= ParticleManager.Instance.Add("Eft_boss2_skill02", "Eft_boss2_skill02", -1, unitTf, true, false, null, 0);

        }
        else
        {
            if (entity != null)
            {
                ParticleManager.Instance.RemoveWaitTime(entity, 1);
                // Clearing the reference keeps later sub-state entries from passing the same
                // entity to RemoveWaitTime again.
                entity = null;
            }

        }
    }
}
