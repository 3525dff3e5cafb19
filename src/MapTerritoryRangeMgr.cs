/*
 * Keeps the tinted territory tiles and alliance border ranges on the map in step with the
 * territory data in mapDatabase. GridTerritoryRange maps each grid key to the alliances that claim
 * it. AllianceTerritoryRange maps each alliance to its grid keys. tempTerritoryRangeList lists
 * extra grid keys that count as the player's alliance. SetData draws only when isDraw is set, and
 * SetClash(true) must run before DrawEdge because DrawEdge reads the clash lists that SetClash
 * fills. Sprites and ranges are reused between passes, and entries not reached in a pass are
 * removed.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapTerritoryRangeMgr
{
    private Transform container;
    /// <summary>
    /// Tile sprites keyed by packed grid key (MapUtils.P2V form); only grids inside the visible
    /// rect have an entry.
    /// </summary>
    private Dictionary<int, MapGridSprite> territorySpriteDic;
    /// <summary>
    /// Border ranges keyed by alliance id, plus the fixed keys -101 and -102 that DrawEdge uses for
    /// clash borders.
    /// </summary>
    private Dictionary<long, MapTerritoryRange> rangeDict;
    /// <summary>
    /// For each alliance other than the player's, the grid keys it shares with at least one other
    /// alliance.
    /// </summary>
    private Dictionary<long, List<int>> otherClashGridDict;
    /// <summary>
    /// Grid keys that the player's alliance shares with at least one other alliance.
    /// </summary>
    private List<int> myClashGridList;
    private MapDatabase mapDatabase;
    /// <summary>
    /// Request flag that SetData consumes; SetData does nothing while it is false.
    /// </summary>
    public bool isDraw;

    public MapTerritoryRangeMgr(Transform container)
    {
        this.container = container;
        territorySpriteDic = new Dictionary<int, MapGridSprite>();
        rangeDict = new Dictionary<long, MapTerritoryRange>();
        otherClashGridDict = new Dictionary<long, List<int>>();
        myClashGridList = new List<int>();
        mapDatabase = DatabaseManager.MapDatabase;
    }

    public void SetData()
    {
        if (isDraw)
        {
            // The flag is cleared before drawing, so several SetData calls after one request draw
            // only once.
            isDraw = false;
            SetClash(true);
            DrawEdge();
        }
    }

    /// <summary>
    /// Must be the last call: afterwards territorySpriteDic, mapDatabase and container are null,
    /// and SetData with isDraw set would fail. The static pools of MapTerritoryRange and
    /// MapTerritory are disposed here too.
    /// </summary>
    public void Dispose()
    {
        if (territorySpriteDic != null)
        {
            foreach (var territorySlot in territorySpriteDic)
            {
                territorySlot.Value.Dispose();
            }

            territorySpriteDic.Clear();
            territorySpriteDic = null;
        }

        if (rangeDict != null)
        {
            foreach (var rangeSlot in rangeDict)
            {
                rangeSlot.Value.Dispose();
                MapTerritoryRange.pool.Add(rangeSlot.Value);
            }
            rangeDict.Clear();
        }

        MapTerritoryRange.pool.Dispose();
        MapTerritory.pool.Dispose();

        otherClashGridDict.Clear();
        myClashGridList.Clear();

        mapDatabase = null;
        container = null;
    }

    /// <summary>
    /// 获取临时领土范围
    /// </summary>
    private Dictionary<int, List<long>> GetTempGridTerritoryRange()
    {
        // When there are no temporary keys, the database's own dictionary is returned rather than
        // a copy, so callers must only read it.
        long allianceId = DatabaseManager.PlayerDatabase.Player.allianceId;
        int tempKey;
        int tempAllianceRangeCount = mapDatabase.tempTerritoryRangeList.Count;

        if (tempAllianceRangeCount <= 0)
        {
            return mapDatabase.GridTerritoryRange;
        }

        Dictionary<int, List<long>> returnGidTerritoryRange = new Dictionary<int, List<long>>();
        List<long> clashAllianceList;

        foreach (KeyValuePair<int, List<long>> kvp in mapDatabase.GridTerritoryRange)
        {
            // Copies each list, so adding the player's alliance below leaves the database lists
            // unchanged.
            clashAllianceList = new List<long>(kvp.Value);
            returnGidTerritoryRange.Add(kvp.Key, clashAllianceList);
        }

        // Marks each temporary grid as claimed by the player's alliance, with no duplicates.
        // Example: grid K claimed by [7], K in the temporary list, player alliance 3; the copy
        // becomes [7, 3], which GetGridType turns into MyRed.
        for (int i = 0; i < tempAllianceRangeCount; i++)
        {
            tempKey = mapDatabase.tempTerritoryRangeList[i];
            if (!returnGidTerritoryRange.TryGetValue(tempKey, out clashAllianceList))
            {
                clashAllianceList = new List<long>();
            }

            if (!clashAllianceList.Contains(allianceId))
            {
                clashAllianceList.Add(allianceId);
            }

            returnGidTerritoryRange[tempKey] = clashAllianceList;
        }

        return returnGidTerritoryRange;
    }

    /// <summary>
    /// 设置格子
    /// </summary>
    public void SetClash(bool isDraw)
    {
        // Clears both clash collections on each pass because SetAllianceClashGrid only appends to
        // them. removeKeys starts with every existing sprite key, and each grid drawn this pass is
        // taken out of it. Whatever remains is removed at the end.
        otherClashGridDict.Clear();
        myClashGridList.Clear();

        int key;
        int posX, posY;
        float px, py;
        MapGridSprite sprite;
        MapGridSpriteType type;
        List<int> removeKeys = new List<int>(territorySpriteDic.Keys);
        long allianceId = DatabaseManager.PlayerDatabase.Player.allianceId;

        Dictionary<int, List<long>> temptGridTerritoryRange = GetTempGridTerritoryRange();

        foreach (KeyValuePair<int, List<long>> kvp in temptGridTerritoryRange)
        {
            key = kvp.Key;

            if (mapDatabase.IsObstacle(key))
                continue;


            // Clash data is recorded before the visible-rect check, so it covers off-screen grids
            // too, while sprites exist only for visible ones.
            if (isDraw)
                SetAllianceClashGrid(key, kvp.Value, allianceId);

            MapUtils.V2P(key, out posX, out posY);
            HexUtils.GridToWorld(posX, posY, out px, out py);

            // Tests against the shared rect in MapUtils; a grid outside it gets no sprite and
            // keeps its key in removeKeys.
            if (!MapUtils.IsPointRect(px, py, MapUtils.rectLeftTopX, MapUtils.rectLeftTopY, MapUtils.rectRightBottomX, MapUtils.rectRightBottomY))
                continue;

            removeKeys.Remove(key);

            type = GetGridType(key, kvp.Value, allianceId);

            if (!territorySpriteDic.TryGetValue(key, out sprite))
            {
                // A new sprite gets its position and alpha once; only its Type is updated on later
                // passes.
                sprite = MapGridSprite.Create(type, container);
                sprite.SetPosition(posX, posY);
                sprite.SetAlpha(0.3f);
                territorySpriteDic.Add(key, sprite);
            }

            sprite.Type = type;
        }

        for (int i = 0, length = removeKeys.Count; i < length; i++)
        {
            if (territorySpriteDic.TryGetValue(removeKeys[i], out sprite))
            {
                sprite.Remove();
                territorySpriteDic.Remove(removeKeys[i]);
            }
        }
    }

    private void SetAllianceClashGrid(int posKey, List<long> g_aList, long allianceId)
    {
        int length = g_aList.Count;
        long key = 0;

        // A grid with a single claimant is not a clash.
        if (length < 2)
        {
            return;
        }

        List<int> list;

        // Example: grid K claimed by [3, 7, 9] with player alliance 3 adds K to myClashGridList
        // and to the lists for 7 and 9.
        for (int i = 0; i < length; i++)
        {
            key = g_aList[i];
            if (allianceId == key)
            {
                myClashGridList.Add(posKey);
                continue;
            }

            if (!otherClashGridDict.TryGetValue(key, out list))
            {
                list = new List<int>();
                otherClashGridDict.Add(key, list);
            }

            list.Add(posKey);
        }
    }

    private bool IsClashGrid(long allianceId, int posKey)
    {
        // Used as the per-grid callback given to MapTerritoryRange.SetData; it checks the clash
        // list that belongs to the asked alliance.
        if (allianceId == DatabaseManager.PlayerDatabase.Player.allianceId)
        {
            return myClashGridList.Contains(posKey);
        }

        List<int> list;
        if (otherClashGridDict.TryGetValue(allianceId, out list))
        {
            return list.Contains(posKey);
        }

        return false;
    }

    private bool IsMyClashGrid(long key, int posKey)
    {
        // Ignores key and checks only the player's clash list; DrawEdge uses it for the combined
        // border of other alliances' clashes.
        return myClashGridList.Contains(posKey);
    }

    private MapGridSpriteType GetGridType(int posKey, List<long> g_aList, long allianceId)
    {
        int length = g_aList.Count;
        // Two or more claimants give a red type, MyRed if the player's alliance is one of them.
        // One claimant gives Blue for the player and Orange otherwise. The list must not be empty,
        // or g_aList[0] throws.
        if (length >= 2)
        {
            for (int i = 0; i < length; i++)
            {
                if (g_aList[i] == allianceId)
                {
                    return MapGridSpriteType.MyRed;
                }
            }
            return MapGridSpriteType.OtherRed;
        }

        return g_aList[0] == allianceId ? MapGridSpriteType.Blue : MapGridSpriteType.Orange;
    }

    /// <summary>
    /// 添加临时领土范围
    /// </summary>
    private List<int> AddTempTerritory(List<int> a_gList)
    {
        // A null list (the player's alliance has no territory) yields the database's temporary
        // list itself, which may be empty.
        if (a_gList == null)
            return mapDatabase.tempTerritoryRangeList;

        List<int> returnGridRange = a_gList;
        int tempAllianceRangeCount = mapDatabase.tempTerritoryRangeList.Count;
        int tempKey = 0;

        // With no temporary keys the input list is returned as it is. Otherwise a copy gets the
        // temporary keys added without duplicates: [A, B] plus temporary [B, C] gives [A, B, C].
        if (tempAllianceRangeCount > 0)
        {
            returnGridRange = new List<int>(a_gList);

            for (int i = 0; i < tempAllianceRangeCount; i++)
            {
                tempKey = mapDatabase.tempTerritoryRangeList[i];
                if (!returnGridRange.Contains(tempKey))
                {
                    returnGridRange.Add(tempKey);
                }
            }
        }

        return returnGridRange;
    }

    private void DrawEdge()
    {
        long tempKey;
        // removeList starts with every existing range key, and each range drawn below takes its
        // key out. Any key left over has its range returned to the pool.
        List<long> removeList = new List<long>(rangeDict.Keys);
        MapTerritoryRange range;
        Dictionary<long, List<int>> allianceGridDict = mapDatabase.AllianceTerritoryRange;
        long allianceId = DatabaseManager.PlayerDatabase.Player.allianceId;
        List<int> myTerritoryRange;

        // Leaves myTerritoryRange null if the player's alliance owns nothing; AddTempTerritory
        // handles that case.
        allianceGridDict.TryGetValue(allianceId, out myTerritoryRange);

        List<int> myGridTerritoryRange = AddTempTerritory(myTerritoryRange);

        if (myGridTerritoryRange.Count > 0)
        {
            removeList.Remove(allianceId);
            range = CreateMapTerritoryRange(allianceId);
            range.SetData(container, allianceId, myGridTerritoryRange, IsClashGrid);
        }

        // The player's alliance is skipped here because its range was built above with the
        // temporary grids included.
        foreach (KeyValuePair<long, List<int>> kvp in allianceGridDict)
        {
            tempKey = kvp.Key;

            if (tempKey == allianceId)
            {
                continue;
            }

            removeList.Remove(tempKey);

            range = CreateMapTerritoryRange(tempKey);
            range.SetData(container, tempKey, kvp.Value, IsClashGrid);
        }

        // Draws one border around every grid where other alliances clash, using IsMyClashGrid as
        // the per-grid check.
        if (otherClashGridDict.Count > 0)
        {
            tempKey = -102;
            removeList.Remove(tempKey);
            range = CreateMapTerritoryRange(tempKey);
            range.SetData(container, tempKey, GetOtherClashGridList(), IsMyClashGrid);
        }

        if (myClashGridList.Count > 0)
        {
            tempKey = -101;
            removeList.Remove(tempKey);
            range = CreateMapTerritoryRange(tempKey);
            // Draws the player's clash grids with no per-grid callback.
            range.SetData(container, tempKey, myClashGridList, null);
        }

        for (int i = 0; i < removeList.Count; i++)
        {
            tempKey = removeList[i];
            if (rangeDict.TryGetValue(removeList[i], out range))
            {
                rangeDict.Remove(tempKey);
                MapTerritoryRange.pool.Add(range);
            }
        }
    }

    /// <summary>
    /// Reuses the range already stored under key, or takes one from the pool and stores it.
    /// </summary>
    private MapTerritoryRange CreateMapTerritoryRange(long key)
    {
        MapTerritoryRange range;
        if (!rangeDict.TryGetValue(key, out range))
        {
            range = MapTerritoryRange.pool.Get();
            rangeDict.Add(key, range);
        }

        return range;
    }

    /// <summary>
    /// Merges all other alliances' clash grids into one list without duplicates, in order of first
    /// appearance. Example: {7: [K, L], 9: [K]} gives [K, L].
    /// </summary>
    private List<int> GetOtherClashGridList()
    {
        int singleAllianceGridCount = 0;
        int posKey = 0;
        List<int> allAllianceClashGridList = new List<int>();

        foreach (KeyValuePair<long, List<int>> kvp in otherClashGridDict)
        {
            singleAllianceGridCount = kvp.Value.Count;
            for (int i = 0; i < singleAllianceGridCount; i++)
            {
                posKey = kvp.Value[i];
                if (!allAllianceClashGridList.Contains(posKey))
                {
                    allAllianceClashGridList.Add(posKey);
                }
            }
        }

        return allAllianceClashGridList;
    }
}
