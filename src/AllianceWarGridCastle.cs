/*
 * Behaviour for gate and base cells. It hangs a flag model under each child of the castle model
 * whose name contains Flag and sets each flag's render flag by alliance. Flags are only added once
 * the model exists, and SetName is overridden to do nothing, so castles show no name label. Flag
 * parents are found once per instance and kept across Clear; the flag entities are released on
 * Clear and created again by the next SetData.
 */
using System.Collections.Generic;
using UnityEngine;

public class AllianceWarGridCastle : AllianceWarGridBase
{
    private List<Transform> flagParents;
    private List<PrefabEntity> flagEntities;

    public override void SetData(WarMapData mapData)
    {
        base.SetData(mapData);
        if (mGameObject != null)
        {
            SetName("MapCastleName");
            SetFlag();
        }
    }

    public override void Update(bool isShow)
    {
        base.Update(isShow);
    }

    static Vector3 hpOffset = new Vector3(0, 0, 1);
    
    public override void Clear()
    {
        if (flagEntities != null)
        {
            foreach (PrefabEntity entity in flagEntities)
            {
                entity.Clear();
            }
            flagEntities.Clear();
            flagEntities = null;
        }
        base.Clear();
    }

    protected override void SetName(string prefab)
    {
    }

    private void SetFlag()
    {
        if (mapData.type == AllianceWarGridType.GATE)
        {
            GameUtils.Log("1");
        }
        // Children are scanned only once, and the list is kept even when it ends up empty.
        if (flagParents == null)
        {
            flagParents = new List<Transform>();
            int count = mTransform.childCount;
            for (int i = 0; i < count; i++)
            {
                Transform tf = mTransform.GetChild(i);
                if (tf.name.Contains("Flag"))
                {
                    flagParents.Add(tf);
                }
            }
        }
        // flagParents is always set by this point, so this branch runs whenever no entities exist.
        if (flagParents != null && flagEntities == null)
        {
            flagEntities = new List<PrefabEntity>();
            foreach (Transform parent in flagParents)
            {
                PrefabEntity entity = PrefabManager.Instance.Add("MapCastleFlag", "MapCastleFlag", parent, PrefabCallback);
                flagEntities.Add(entity);
                // Called directly as well as passed to Add, so an entity whose gameObject already
                // exists gets its render flag at once.
                PrefabCallback(entity);
            }
        }
        else if (flagEntities != null)
        {
            // Existing flags are updated again, because the cell's alliance may differ from the
            // previous data.
            foreach (PrefabEntity entity in flagEntities)
            {
                PrefabCallback(entity);
            }
        }
    }

    private void PrefabCallback(PrefabEntity data)
    {
        if (data != null && data.gameObject != null)
        {
            UnitObjRender uor = data.gameObject.GetComponent<UnitObjRender>();
            if (uor != null)
            {
                // The render flag is true when the cell's alliance is the player's own.
                uor.SetRender(DatabaseManager.PlayerDatabase.IsSameAlliance(mapData.allianceId));
            }
        }
    }
}
