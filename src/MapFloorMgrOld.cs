/*
 * Keeps a grid of floor tiles that covers the visible map rectangle plus a margin. SetFloor turns
 * the rectangle's edges into ranges of grid columns and rows. It reuses tiles already placed under
 * the key "x_y", takes new ones from a stack of hidden tiles, and sends tiles that left the range
 * back to that stack. The map configs of all cells in range are gathered row by row and handed to
 * the decoration manager at the end of each SetFloor. Dispose destroys pooled and placed tiles and
 * nulls the collections, so SetFloor would throw after it.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapFloorMgrOld
{
    private Transform container;

    // floorHash
    private Dictionary<string, MapFloorOld> floorDic;

    // 黑色地板
    private MapFloorBlack floorBlack;

    /// <summary>
    /// Hidden tiles ready for reuse; AddToPool hides a tile before pushing it.
    /// </summary>
    private Stack<MapFloorOld> floorPool;
    private MapDatabase mapDatabase;
    private MapDecorateMgr mapDecorateMgr;
    /// <summary>
    /// Rebuilt on every SetFloor in row-major order from the top row down, null configs included,
    /// and passed to the decoration manager.
    /// </summary>
    private List<MapConfig> floorList;
    private NoiseProvider noiseProvider;

    public MapFloorMgrOld(Transform container,MapDecorateMgr mapDecorateMgr)
    {
        this.container = container;
        this.mapDecorateMgr = mapDecorateMgr;
        
        floorBlack = new MapFloorBlack();
        floorDic = new Dictionary<string, MapFloorOld>();
        floorPool = new Stack<MapFloorOld>();

        floorList = new List<MapConfig>();

        noiseProvider = new NoiseProvider();
        mapDatabase = DatabaseManager.MapDatabase;
    }

    public void SetFloor()
    {
        floorList.Clear();

        MapConfig mapConfig;
        MapFloorOld mapFloor;

        int x, y, startGridX, endGridX, startGridY, endGridY;
        float left, right, startWorldY, endWorldY;
        string hashKey;

        // 复制一份 用于最后移出多余地板
        List<string> removeHashKeyList = new List<string>(floorDic.Keys);

        // Margins of 3 on the left, right and bottom and 6 on top widen the rectangle, so tiles
        // exist slightly beyond the visible edges.
        left = MapUtils.rectLeftTopX - 3;
        right = MapUtils.rectRightBottomX + 3;
        startWorldY = MapUtils.rectLeftTopY + 6;
        endWorldY = MapUtils.rectRightBottomY - 3;

        // left
        startGridX = (int)(left / MapUtils.floorWidth);
        // Casting to int truncates toward zero, so a negative edge is stepped down one column to
        // reach the floor value: with a width of 10, left = -13 gives (int)-1.3 = -1, which
        // becomes -2.
        if (left < 0 && startGridX * MapUtils.floorWidth != left) startGridX--;
        // right
        endGridX = (int)(right / MapUtils.floorWidth);
        if (right < 0 && endGridX * MapUtils.floorWidth != right) endGridX--;
        // top
        startGridY = (int)(startWorldY / MapUtils.floorHeight);
        // World Y is negated into a row index; for a positive startWorldY of 25 and a height of
        // 10, (int)2.5 = 2 becomes -2, and since -20 differs from 25 it then becomes -3.
        if (startWorldY > 0)
        {
            startGridY = -startGridY;
            if (startGridY * MapUtils.floorHeight != startWorldY) startGridY--;
        }
        else startGridY = -startGridY;
        // bottom
        endGridY = (int)(endWorldY / MapUtils.floorHeight);
        // For a negative endWorldY such as -13 with a height of 10, (int)-1.3 = -1 takes the else
        // branch and becomes row 1.
        if (endWorldY > 0)
        {
            endGridY = -endGridY;
            if (endGridY * MapUtils.floorHeight != endWorldY) endGridY--;
        }
        else endGridY = -endGridY;

        for (y = startGridY; y <= endGridY; y++)
        {
            for (x = startGridX; x <= endGridX; x++)
            {
                hashKey = x + "_" + y;

                // The config is fetched even for reused tiles, so floorList holds one entry per
                // cell in range; GetMapFloor takes the row before the column.
                mapConfig = mapDatabase.GetMapFloor(y, x);
                // A tile already in place is kept as is, without a new SetData, and its key is
                // struck from the removal list so it survives this pass.
                if (floorDic.TryGetValue(hashKey, out mapFloor))
                {
                    removeHashKeyList.Remove(hashKey);
                }
                else
                {
                    mapFloor = GetAtPool();
                    mapFloor.SetData(x, y, mapConfig, container, noiseProvider);
                    floorDic.Add(hashKey, mapFloor);
                }

                floorList.Add(mapConfig);
            }
        }

        // 移出本次没有使用到的floor
        int removeHashKeyCount = removeHashKeyList.Count;
        // Keys still in the list were outside this pass's range, so their tiles are hidden and
        // pooled.
        for (x = 0; x < removeHashKeyCount; x++)
        {
            if (floorDic.TryGetValue(removeHashKeyList[x], out mapFloor))
            {
                floorDic.Remove(removeHashKeyList[x]);
                AddToPool(mapFloor);
            }
        }

        mapDecorateMgr.SetData(floorList);
    }

    public void Dispose()
    {
        // Pooled tiles are popped and destroyed first, then the placed ones in floorDic.
        if(floorPool != null)
        {
            while(floorPool.Count > 0)
            {
                floorPool.Pop().Dispose();
            }
            floorPool = null;
        }
        if(floorDic != null)
        {
            foreach(MapFloorOld floor in floorDic.Values)
            {
                floor.Dispose();
            }
            floorDic.Clear();
            floorDic = null;
        }
        if(floorList != null)
        {
            floorList.Clear();
            floorList = null;
        }

        container = null;
        mapDatabase = null;
        mapDecorateMgr = null;
    }

    private void AddToPool(MapFloorOld mapFloor)
    {
        mapFloor.Clear();
        floorPool.Push(mapFloor);
    }

    /// <summary>
    /// Returns a hidden tile from the stack or builds a new one with its own GameObject and mesh;
    /// the caller must then call SetData, which positions and reactivates it.
    /// </summary>
    private MapFloorOld GetAtPool()
    {
        if(floorPool.Count > 0)
        {
            return floorPool.Pop();
        }
        return new MapFloorOld();
    }
}
