/*
 * Draws a march route on the map as a row of pooled tile objects laid along the straight line from
 * the march start position to its end. SetData picks a tile style from the march type and from
 * whether the attacker, defender, building or imperial city belongs to the local player or their
 * alliance. SetTile then places, reuses or releases the tiles. Tiles are borrowed from and
 * returned to the owning MapLineMgr keyed by the current type, so the type field must match the
 * pool the tiles came from. Clear and Dispose hand all tiles back before the root object is hidden
 * or destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using slg.protocol;
public class MapLine
{
    private GameObject mGameObject;
    private Transform mTransform;
    private MapLineType type;
    private MapLineMgr mapLineMgr;
    private Dictionary<int, GameObject> tileDic;
    private MarchData marchData;
    /// <summary>
    /// Each line owns one root GameObject and its tiles are parented under it, so hiding or
    /// destroying the root affects every tile.
    /// </summary>
    public MapLine(MapLineMgr mapLineMgr)
    {
        mGameObject = new GameObject();
        mTransform = mGameObject.transform;
        this.mapLineMgr = mapLineMgr;
        tileDic = new Dictionary<int, GameObject>();
    }
    /// <summary>
    /// Market marches are Trade. Reinforce and join marches are Attack when the attacker is
    /// friendly. EVP marches are Defend when the defender is friendly. Any other type checks the
    /// attacker first (Attack), then the defender, an alliance building or an imperial city held by
    /// the player's alliance (Defend), else Normal. Example: a plain march with a stranger as
    /// attacker and a target building carrying the player's alliance id yields Defend.
    /// </summary>
    public void SetData(MarchData marchData, Transform parent)
    {
        this.marchData = marchData;
        MapLineType lineType;
        if (marchData.type == MarchType.MARCH_MARKET)
        {
            lineType = MapLineType.Trade;
        }
        else if (marchData.type == MarchType.MARCH_REINFORCE || marchData.type == MarchType.MARCH_JOIN)
        {
            if (IsSelfOrSameAlliance(marchData.attacker))
            {
                lineType = MapLineType.Attack;
            }
            else
            {
                lineType = MapLineType.Normal;
            }
        }
        else if (marchData.type == MarchType.MARCH_EVP)
        {
            if (IsSelfOrSameAlliance(marchData.defencer))
            {
                lineType = MapLineType.Defend;
            }
            else
            {
                lineType = MapLineType.Normal;
            }
        }
        else
        {
            if (IsSelfOrSameAlliance(marchData.attacker))
            {
                lineType = MapLineType.Attack;
            }
            else if (IsSelfOrSameAlliance(marchData.defencer) || IsSelAllianceBuild(marchData.marchBuild) || IsSelfImperial(marchData.marchImperialCity))
            {
                lineType = MapLineType.Defend;
            }
            else
            {
                lineType = MapLineType.Normal;
            }
        }
        mTransform.parent = parent;
        // Tiles must go back to the pool under the type they were taken with, so RemoveTile runs
        // before type is overwritten. Same-type updates keep their tiles so SetTile can reposition
        // them.
        if (lineType != type)
        {
            RemoveTile();
            type = lineType;
        }
        SetTile();
        mTransform.name = "Line_" + marchData.startX + "_" + marchData.startY + "-" + marchData.endX + "_" + marchData.endY;
        mGameObject.SetActive(true);
    }
    private bool IsSelfOrSameAlliance(TroopPlayerDTO playerDTO)
    {
        if (playerDTO != null)
        {
            // A player with no alliance is checked with alliance id 0.
            long allianceId = playerDTO.alliance == null ? 0 : playerDTO.alliance.id;
            return DatabaseManager.PlayerDatabase.IsMyOrAlliancePlayer(playerDTO.id, allianceId);
        }
        return false;
    }
    private bool IsSelAllianceBuild(MarchBuildDTO marchBuild)
    {
        if (marchBuild != null)
        {
            long dtoAllianceId = marchBuild.allianceId;
            return DatabaseManager.PlayerDatabase.IsSameAlliance(dtoAllianceId);
        }
        return false;
    }
    private bool IsSelfImperial(ImperialCityDTO imperial)
    {
        if (imperial != null && imperial.occupyAlliance != null)
        {
            long allianceId = imperial.occupyAlliance.id;
            return DatabaseManager.PlayerDatabase.IsSameAlliance(allianceId);
        }
        return false;
    }
    /// <summary>
    /// Clear leaves the instance reusable: marchData is dropped and the tiles are pooled, but
    /// tileDic stays allocated, unlike in Dispose.
    /// </summary>
    public void Clear()
    {
        marchData = null;
        RemoveTile();
        mGameObject.SetActive(false);
    }
    public void Dispose()
    {
        Clear();
        mapLineMgr = null;
        tileDic = null;
        mTransform = null;
        if (mGameObject != null)
        {
            Object.DestroyImmediate(mGameObject);
            mGameObject = null;
        }
    }
    /// <summary>
    /// Steps along the start-to-end vector in fixed 0.32 increments, and the step index i is the
    /// tile key, so a tile at the same index is reused across updates.
    /// </summary>
    private void SetTile()
    {
        GameObject tileGo;
        Transform tileTf;
        Vector3 tilePos;
        int i, len;
        // Snapshot of the indices that already have tiles; any left over after the placement loop
        // are stale.
        List<int> keys = new List<int>(tileDic.Keys);
        Vector3 direction = marchData.endPos - marchData.startPos;
        float distance = direction.magnitude;
        direction = direction.normalized;
        // LookRotation points the tile along the march heading, and forcing the x euler angle to
        // 90 lays it flat on the ground while keeping that yaw.
        Quaternion q = Quaternion.LookRotation(direction, Vector3.up);
        Vector3 euler = q.eulerAngles;
        euler.x = 90;
        q.eulerAngles = euler;
        // Example: distance 1.0 gives ceil(3.125) = 4 steps at offsets 0, 0.32, 0.64 and 0.96. A
        // zero distance gives no steps, so every existing tile is released.
        len = Mathf.CeilToInt(distance / 0.32f);
        for (i = 0; i < len; i++)
        {
            tilePos = marchData.startPos;
            tilePos += direction * i * 0.32f;
            // Only steps inside the MapUtils rectangle get a tile, so only the part of the route
            // inside that rectangle is drawn.
            if (MapUtils.IsPointRect(tilePos.x, tilePos.z, MapUtils.rectLeftTopX, MapUtils.rectLeftTopY, MapUtils.rectRightBottomX, MapUtils.rectRightBottomY))
            {
                if (tileDic.TryGetValue(i, out tileGo))
                {
                    tileTf = tileGo.transform;
                    // Removing the index marks this reused tile as still in use, so the release
                    // loop below leaves it alone.
                    keys.Remove(i);
                }
                else
                {
                    tileGo = mapLineMgr.GetAtPool(type);
                    tileGo.name = "Tile_" + i;
                    tileTf = tileGo.transform;
                    tileTf.parent = mTransform;
                    tileDic.Add(i, tileGo);
                }
                // Tiles sit at height 0.01 rather than exactly 0.
                tilePos.y = 0.01f;
                tileTf.position = tilePos;
                tileTf.rotation = q;
            }
        }
        // Indices still in keys had a tile that was not placed this pass, because it fell outside
        // the rectangle or beyond the new length. Those tiles go back to the pool under the
        // current type.
        len = keys.Count;
        for (i = 0; i < len; i++)
        {
            if (tileDic.TryGetValue(keys[i], out tileGo))
            {
                tileDic.Remove(keys[i]);
                mapLineMgr.AddToPool(type, tileGo);
            }
        }
    }
    private void RemoveTile()
    {
        // tileDic is null only after Dispose.
        if (tileDic != null)
        {
            foreach (GameObject tileGo in tileDic.Values)
            {
                mapLineMgr.AddToPool(type, tileGo);
            }
            tileDic.Clear();
        }
    }
}
