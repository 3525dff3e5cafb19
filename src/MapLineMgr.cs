/*
 * Keeps every march line on the map keyed by march id, with two levels of pooling. Released
 * MapLine instances are stacked for reuse, and tile GameObjects are stacked per MapLineType.
 * MapLine instances call back into GetAtPool and AddToPool, so pooled tiles end up inactive under
 * the TileContainer child of the container. SetLine creates or updates a line, RemoveLine releases
 * it, and Dispose destroys everything.
 */
using UnityEngine;
using System.Collections.Generic;
public class MapLineMgr
{
    private Transform container;
    private Transform tileContainer;
    private Dictionary<long, MapLine> lineDic;
    private Stack<MapLine> linePools;
    private Dictionary<MapLineType, Stack<GameObject>> pools;
    /// <summary>
    /// The container needs a child named TileContainer. All four line types get a stack up front so
    /// AddToPool finds a pool for each.
    /// </summary>
    public MapLineMgr(Transform container)
    {
        this.container = container;
        tileContainer = container.Find("TileContainer");
        lineDic = new Dictionary<long, MapLine>();
        linePools = new Stack<MapLine>();
        pools = new Dictionary<MapLineType, Stack<GameObject>>();
        pools.Add(MapLineType.Normal, new Stack<GameObject>());
        pools.Add(MapLineType.Attack, new Stack<GameObject>());
        pools.Add(MapLineType.Trade, new Stack<GameObject>());
        pools.Add(MapLineType.Defend, new Stack<GameObject>());
    }
    /// <summary>
    /// Repeated calls with the same march id update the existing line instead of adding a new one.
    /// New ids reuse a pooled MapLine before a new one is constructed.
    /// </summary>
    public void SetLine(MarchData battleData)
    {
        MapLine mapLine;
        if (!lineDic.TryGetValue(battleData.id, out mapLine))
        {
            if (linePools.Count > 0)
            {
                mapLine = linePools.Pop();
            }
            else
            {
                mapLine = new MapLine(this);
            }
            lineDic.Add(battleData.id, mapLine);
        }
        mapLine.SetData(battleData, container);
    }
    /// <summary>
    /// Unknown ids are ignored. The line is cleared, which pools its tiles, before it is stacked
    /// for reuse.
    /// </summary>
    public void RemoveLine(long marchId)
    {
        MapLine mapLine;
        if (lineDic.TryGetValue(marchId, out mapLine))
        {
            lineDic.Remove(marchId);
            mapLine.Clear();
            linePools.Push(mapLine);
        }
    }
    public List<long> GetLines()
    {
        // Returns a copy, so callers can call RemoveLine while iterating over it.
        return new List<long>(lineDic.Keys);
    }
    public void Dispose()
    {
        // Lines are disposed first because disposing a line pushes its tiles into the type pools,
        // which are destroyed further down.
        if (lineDic != null)
        {
            foreach (MapLine mapLine in lineDic.Values)
            {
                mapLine.Dispose();
            }
            lineDic.Clear();
            lineDic = null;
        }
        if (linePools != null)
        {
            while (linePools.Count > 0)
            {
                linePools.Pop().Dispose();
            }
            linePools.Clear();
            linePools = null;
        }
        if (pools != null)
        {
            foreach (Stack<GameObject> pool in pools.Values)
            {
                while (pool.Count > 0)
                {
                    Object.DestroyImmediate(pool.Pop());
                }
                pool.Clear();
            }
            pools.Clear();
            pools = null;
        }
        container = null;
        tileContainer = null;
    }
    public void AddToPool(MapLineType type, GameObject obj)
    {
        Stack<GameObject> pool;
        if (pools.TryGetValue(type, out pool))
        {
            pool.Push(obj);
            // Pooled tiles are deactivated and reparented to TileContainer, taking them out of the
            // line's hierarchy.
            obj.SetActive(false);
            obj.transform.parent = tileContainer;
        }
    }
    public GameObject GetAtPool(MapLineType type)
    {
        GameObject go;
        Stack<GameObject> pool;
        if (pools.TryGetValue(type, out pool) && pool.Count > 0)
        {
            go = pool.Pop();
            go.SetActive(true);
            return go;
        }
        // An empty pool falls back to a new instance whose prefab name is "MapLine" followed by
        // the enum's integer value.
        go = ResourceManager.Instance.GetResourceGO("MapLine", "MapLine" + (int)type);
        GameUtils.ResetShader(go);
        return go;
    }
}
