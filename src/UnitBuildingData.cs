/*
 * Holds a defense building as one wall, with a position and hp, plus a list of towers. Each
 * SetTowerData call appends a new TowerData without checking the building id, so two calls with
 * the same id give two towers.
 */
using System.Collections.Generic;

using FixedMath;

/// <summary>
/// 建筑物数据
/// </summary>
public class UnitBuildingData
{
    public Vector2F worldPos;
    public double hp;

    public List<TowerData> towerList;

    public UnitBuildingData()
    {
        towerList = new List<TowerData>();
    }

    public void SetWallData(Vector2F worldPos, double hp)
    {
        this.worldPos = worldPos;
        this.hp = hp;
    }

    public void SetTowerData(int buildingId, Vector2F towerPos, int ammoCount, double damage, bool aoe)
    {
        TowerData tData = new TowerData();
        tData.buildingId = buildingId;
        tData.position = towerPos;
        tData.ammoCount = ammoCount;
        tData.damage = damage;
        tData.aoe = aoe;

        towerList.Add(tData);
    }

    public class TowerData
    {
        public int buildingId;
        public Vector2F position;
        public double damage;
        public int ammoCount;
        public bool aoe;
    }
}
