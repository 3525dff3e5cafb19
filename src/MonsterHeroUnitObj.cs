/*
 * Monster hero unit that adds the same continuous ring effect after the base setup, without any
 * team tinting, and hides the effect's object when the unit dies.
 */
using UnityEngine;

public class MonsterHeroUnitObj : UnitObjBase
{
    private ParticleEntity entity;

    public MonsterHeroUnitObj(GameObject gameObject)
        : base(gameObject)
    {

    }

    public override void SetData(eUnitTeam team, string prefabRes, int color)
    {
        base.SetData(team, prefabRes, color);
        entity = unitEffectMgr.AddContinueEft("Eft_yingxiong guangquan", transform);
    }

    public override void SetDeath()
    {
        base.SetDeath();
        if (entity.transform != null)
        {
            entity.transform.gameObject.SetActive(false);
        }
    }    
}
