/*
 * Building unit that skips the base constructor's setup, so InitBuilding must supply the
 * GameObject before SetData. SetData stores the prefab name. Only when an EffectPos1 child exists
 * does it attach (or reuse) a WallEffectMgr and initialise it with the building's transform.
 */
using UnityEngine;

public class BuildingUnitObj : UnitObjBase
{
    private Transform WallEffectPos;
    private WallEffectMgr WallEffectMgr;

    public BuildingUnitObj()
    {

    }

    public void InitBuilding(GameObject gameObject)
    {
        this.gameObject = gameObject;
        this.transform = gameObject.transform;
    }

    public override void SetData(eUnitTeam team, string prefabRes, int color)
    {
        this.prefabRes = prefabRes;
        
        WallEffectPos = transform.Find("EffectPos1");
        if (WallEffectPos != null)
        {
            if (WallEffectMgr == null)
            {
                WallEffectMgr = gameObject.AddComponent<WallEffectMgr>();
            }
            WallEffectMgr.Init(transform);
        }
    }

    public override void OnUpdate(float delta, float lerpPassTime)
    {

    }
}
