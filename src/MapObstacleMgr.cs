/*
 * Keeps obstacle objects in line with a list of floor configs, keyed by packed cell value, and
 * recycles them through a stack per resource. SetObstacle records each valid obstacle in the map
 * database and creates or reuses a MapObstacle for its cell. Cells missing from the new list go
 * back to their pool. Dispose destroys both pooled and active obstacles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MapObstacleMgr
{
    private SceneController sceneCtrl;
    private Transform container;
    private MapDatabase mapDatabase;
    private Dictionary<int, MapObstacle> obstacleDic;
    /// <summary>
    /// Idle obstacles by resId; each has already had Clear called and is inactive.
    /// </summary>
    private Dictionary<string, Stack<MapObstacle>> poolDic;

    public MapObstacleMgr(SceneController sceneCtrl, Transform container)
    {
        this.sceneCtrl = sceneCtrl;
        this.container = container;
        obstacleDic = new Dictionary<int, MapObstacle>();
        poolDic = new Dictionary<string, Stack<MapObstacle>>();
        mapDatabase = DatabaseManager.MapDatabase;
    }

    public void SetObstacle(List<MapConfig> floorList)
    {
        MapObstacle mapObstacle;
        MapConfig mapConfig;
        MapObstacleConfig obstacleConfig;
        // Starts with every active cell. Cells found in this pass are removed, so what remains is
        // stale.
        List<int> delList = new List<int>(obstacleDic.Keys);
        int len = floorList.Count;
        int i;
        int gridPosV;

        for (i = 0; i < len; i++)
        {
            mapConfig = floorList[i];

            // Entries with a negative obstacleId are skipped; if their cell was active before, it
            // is pooled at the end.
            if (mapConfig != null && mapConfig.obstacleId > -1)
            {
                gridPosV = mapConfig.obstaclePosV;
                obstacleConfig = mapDatabase.GetMapObstacleConfig(mapConfig.obstacleId);

                if (obstacleConfig != null)
                {
                    // Registers the obstacle in the map database before the object is built.
                    mapDatabase.SetMapObstacle(gridPosV, obstacleConfig);
                    delList.Remove(gridPosV);

                    if (!obstacleDic.TryGetValue(gridPosV, out mapObstacle))
                    {
                        // Taken from the pool for the same resId, so a reused instance usually
                        // already holds the matching prefab.
                        mapObstacle = GetAtPool(obstacleConfig.mode);
                        obstacleDic.Add(gridPosV, mapObstacle);
                    }

                    // Runs for new and existing cells alike, so position, material and rotation
                    // follow the latest config.
                    mapObstacle.SetData(gridPosV, obstacleConfig);
                }
            }
        }

        len = delList.Count;
        for (i = 0; i < len; i++)
        {
            if (obstacleDic.TryGetValue(delList[i], out mapObstacle))
            {
                obstacleDic.Remove(delList[i]);
                // Removed from the active map before pooling. An obstacle therefore sits in only
                // one of the two dictionaries, and Dispose never disposes it twice.
                AddToPool(mapObstacle);
            }
        }
    }

    public void Dispose()
    {
        if (poolDic != null)
        {
            foreach (Stack<MapObstacle> objStack in poolDic.Values)
            {
                while (objStack.Count > 0)
                {
                    objStack.Pop().Dispose();
                }
            }

            poolDic.Clear();
            poolDic = null;
        }

        if (obstacleDic != null)
        {
            foreach (MapObstacle mapObstacle in obstacleDic.Values)
            {
                mapObstacle.Dispose();
            }

            obstacleDic.Clear();
            obstacleDic = null;
        }

        container = null;
        mapDatabase = null;
        sceneCtrl = null;
    }

    private void AddToPool(MapObstacle mapObstacle)
    {
        Stack<MapObstacle> mapObstacleStack;

        if (!poolDic.TryGetValue(mapObstacle.resId, out mapObstacleStack))
        {
            mapObstacleStack = new Stack<MapObstacle>();
            poolDic.Add(mapObstacle.resId, mapObstacleStack);
        }

        mapObstacle.Clear();
        mapObstacleStack.Push(mapObstacle);
    }

    private MapObstacle GetAtPool(string resId)
    {
        Stack<MapObstacle> mapObstacleStack;

        if (poolDic.TryGetValue(resId, out mapObstacleStack) && mapObstacleStack.Count > 0)
        {
            return mapObstacleStack.Pop();
        }

        // If the stack is empty or missing, a new instance is made under the shared container.
        return new MapObstacle(container);
    }
} // MapObstacleMgr
