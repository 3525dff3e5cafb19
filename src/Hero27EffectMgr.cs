/*
 * Binds the hammer child as the thrown weapon and hides it on attack frames in subStates 0 to 2.
 * ShowWeapon shows it again. On death it also removes the held effect, if there is one.
 */
using UnityEngine;

public class Hero27EffectMgr : UnitEffectMgrBase
{
    ParticleEntity effect;

    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);

        // Find runs on this component's transform, and .gameObject throws if the child is missing,
        // so the hammer must exist before Init.
        throwWeaponGO = this.transform.Find("Battle_hero_hammer").gameObject;
    }

    public override void PassiveSkillTrigger(int skillId)
    {
        if (skillId == 1300273)
        {
        }
    }
    public override void DeadEffectPlay()
    {
        base.DeadEffectPlay();
        if (effect != null)
            ParticleManager.Instance.Remove(effect);
    }

    void ShowWeapon()//显示武器
    {
        ShowThrowWeapon();
    }
    /// <summary>
    /// Every branch hides the weapon, so any of these three subStates leaves it hidden until
    /// ShowWeapon runs.
    /// </summary>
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
        else if(subState == 2)
        {
            HideThrowWeapon();
        }

    }

}
