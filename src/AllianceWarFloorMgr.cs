/*
 * Works out which floor tiles cover the current view plus a margin, keeps a MapFloor for each of
 * those tiles and pools the rest, then hands the tiles' map configs to the decoration manager.
 * Tiles are named "col_row" and kept in floorDic. Each SetFloor call starts with every current
 * name as a removal candidate and strikes off each tile that is still in range. Rows are the
 * negated quotient of world y, so positive y gives negative rows. The view rectangle is read from
 * MapUtils on each call; no earlier bounds are kept.
 */
using System.Collections.Generic;
using UnityEngine;

public class AllianceWarFloorMgr
{
    private Transform container;

    private Dictionary<string, MapFloor> floorDic;
    private Stack<MapFloor> floorPool;
    private AllianceWarDatabase allianceWarDatabase;
    private AllianceWarDecorateMgr allianceWarDecorateMgr;
    /// <summary>
    /// Configs of the tiles in range from the last SetFloor, in column-then-row order; entries may
    /// be null.
    /// </summary>
    private List<MapConfig> floorList;

    public AllianceWarFloorMgr(Transform container, AllianceWarDecorateMgr allianceWarDecorateMgr)
    {
        this.container = container;
        this.allianceWarDecorateMgr = allianceWarDecorateMgr;

        floorDic = new Dictionary<string, MapFloor>();
        floorPool = new Stack<MapFloor>();
        floorList = new List<MapConfig>();

        allianceWarDatabase = DatabaseManager.AllianceWarDatabase;
    }

    public void SetFloor()
    {
        floorList.Clear();

        MapConfig mapConfig;
        MapFloor mapFloor;
        //世界地图左上角和右下角的坐标边界
        float leftTopX = MapUtils.rectLeftTopX - 3f;
        // The rectangle is widened by 3 on the left, right and bottom and by 6 on top (leftTopY
        // grows upward), so tiles just outside the view are already in place.
        float rightBottomX = MapUtils.rectRightBottomX + 3f;
        float leftTopY = MapUtils.rectLeftTopY + 6f;
        float rightBottomY = MapUtils.rectRightBottomY - 3f;

        int i;
        int j;
        int disappearCount;
        string floorName;

        //如果改坐标不在是可定位的范围，就把其在场景中的GameObject回收，并转移记录到disappearList中
        List<string> disappearList = new List<string>(floorDic.Keys);

        //计算该坐标的瓦砾列表的起始列，结束列，起始行，结束行
        int startCol = (int)(leftTopX / MapUtils.floorWidth);
        // The cast truncates toward zero, so a negative quotient with a remainder moves down one.
        // With width 2, -3 / 2 casts to -1, -1 * 2 = -2 differs from -3, and the column becomes
        // -2.
        if (leftTopX < 0 && startCol * MapUtils.floorWidth != leftTopX)
            startCol--;
        int endCol = (int)(rightBottomX / MapUtils.floorWidth);
        if (rightBottomX < 0 && endCol * MapUtils.floorWidth != rightBottomX)
            endCol--;
        int startRow = (int)(leftTopY / MapUtils.floorHeight);
        // For positive y the quotient is negated and then, since a negative row times the height
        // never equals a positive y, lowered by one: y 7 with height 2 casts to 3, becomes -3 and
        // then -4.
        if (leftTopY > 0)
        {
            startRow = -startRow;
            if (startRow * MapUtils.floorHeight != leftTopY)
                startRow--;
        }
        else
        {
            // For y at or below zero the quotient is only negated, e.g. y -5 with height 2 gives
            // row 2.
            startRow = -startRow;
        }
        // endRow follows the same rules as startRow.
        int endRow = (int)(rightBottomY / MapUtils.floorHeight);
        if (rightBottomY > 0)
        {
            endRow = -endRow;
            if (endRow * MapUtils.floorHeight != rightBottomY)
                endRow--;
        }
        else
        {
            endRow = -endRow;
        }

        //更据起始，结束的行，列信息设置或者新建瓦砾信息
        for (i = startCol; i <= endCol; i++)
        {
            for (j = startRow; j <= endRow; j++)
            {
                // e.g. column 3 and row -4 give the name "3_-4".
                floorName = i + "_" + j;
                // Looked up for every tile in range, kept or new, so floorList covers the whole
                // range.
                mapConfig = allianceWarDatabase.GetMapFloor(i, j);

                if (floorDic.TryGetValue(floorName, out mapFloor))
                {
                    //如果在瓦砾字典列表中获取其信息成功时，就将其移除消失瓦砾的记录
                    disappearList.Remove(floorName);
                }
                else
                {
                    //如果在其字典列表中获取其信息不成功时，就从瓦砾池中获取信息，否则就新立一个存在
                    mapFloor = GetAtPool();
                    // Gives a pooled or new floor its column, row and parent.
                    mapFloor.SetAllianceWarData(i, j, container);
                    floorDic.Add(floorName, mapFloor);
                }
                // May add null when the database has no config for the tile; the decoration
                // manager skips those entries.
                floorList.Add(mapConfig);
            }
        }

        //将不在需要显示的瓦砾隐藏
        disappearCount = disappearList.Count;
        for (i = 0; i < disappearCount; i++)
        {
            if (floorDic.TryGetValue(disappearList[i], out mapFloor))
            {
                floorDic.Remove(disappearList[i]);
                AddToPool(mapFloor);
            }
        }

        // Decorations are refreshed after the floors, using the same tile range.
        allianceWarDecorateMgr.SetData(floorList);
    }

    public void Dispose()
    {
        if (floorPool != null)
        {
            while (floorPool.Count > 0)
            {
                MapFloor obj = floorPool.Pop();
                obj.Dispose();
            }
            floorPool = null;
        }

        if (floorDic != null)
        {
            foreach (MapFloor item in floorDic.Values)
            {
                item.Dispose();
            }
            floorDic.Clear();
            floorDic = null;
        }

        if (floorList != null)
        {
            floorList.Clear();
            floorList = null;
        }

        container = null;
        allianceWarDatabase = null;
        allianceWarDecorateMgr = null;
    }

    private void AddToPool(MapFloor mapFloor)
    {
        // Floors are cleared, not disposed, on return, so GetAtPool can hand them out again.
        mapFloor.Clear();
        floorPool.Push(mapFloor);
    }

    private MapFloor GetAtPool()
    {
        if (floorPool.Count > 0)
        {
            return floorPool.Pop();
        }
        else
        {
            return new MapFloor();
        }
    }
}
