/*
 * Places decoration objects on hex cells. These are the door decorations listed in the
 * AllianceWarDoorUp and AllianceWarDoorDown parameters, plus the trees in the decorate config of
 * each floor tile that the floor manager passes in. Decorations are keyed by the cell index from
 * MapUtils.P2V. Each SetData call starts with all current keys as removal candidates, strikes off
 * every cell that is still wanted, and pools whatever remains. Pools are separate stacks per
 * resource id, so a reused object has the resource it is requested for. Cells that hold map data
 * in the database get no decoration.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllianceWarDecorateMgr
{
    private Transform container;
    private AllianceWarDatabase allianceWarDatabase;

    /// <summary>
    /// Live decorations by cell index, at most one per cell.
    /// </summary>
    private Dictionary<int, AllianceWarMapDecorate> decorateDic;
    /// <summary>
    /// Idle decorations by resource id, filled by AddToPool after Clear.
    /// </summary>
    private Dictionary<string, Stack<AllianceWarMapDecorate>> pools;

    public AllianceWarDecorateMgr(Transform container)
    {
        this.container = container;

        decorateDic = new Dictionary<int, AllianceWarMapDecorate>();
        pools = new Dictionary<string, Stack<AllianceWarMapDecorate>>();
        allianceWarDatabase = DatabaseManager.AllianceWarDatabase;
    }

    public void SetData(List<MapConfig> floorList)
    {
        //如果该位置不再需要这现装饰品
        List<int> disappearList = new List<int>(decorateDic.Keys);
        // Reused for every cell; GridToWorld overwrites x and z, and y stays 0.
        Vector3 pos = Vector3.zero;

        //初始化联盟战基地门的装饰品
        string[] strs = new string[2] { "AllianceWarDoorUp", "AllianceWarDoorDown" };
        var it = 0;
        // Pass 0 reads the up door cells and pass 1 the down door cells.
        for (it = 0; it < 2; it++)
        {
            List<int> list = new List<int>();
            ShareUtils.String2Ints(DatabaseManager.PlayerDatabase.GetParameter(strs[it]), ConfigManager.Comma_Semicolon, ref list);
            int index = 0;
            // Each parameter is a flat list of x,y pairs, so index steps by 2; a list of 6 ints
            // gives three cells.
            for (index = 0; index < list.Count; index += 2)
            {
                int x = list[index];
                // Reading index + 1 requires each parameter to hold complete x,y pairs.
                int y = list[index + 1];
                int pos2Index = MapUtils.P2V(x, y);
                HexUtils.GridToWorld(x, y, out pos.x, out pos.z);

                // 特殊点不放装饰物
                if (allianceWarDatabase.HasMapData(pos2Index)) continue;

                AllianceWarMapDecorate mapDecorate;
                // A door cell that is already decorated is kept and struck off the removal list.
                // Unlike trees, doors are placed without the view rectangle test.
                if (decorateDic.TryGetValue(pos2Index, out mapDecorate))
                {
                    disappearList.Remove(pos2Index);
                }
                else
                {
                    string resId = "MapAllianceWarDoor";
                    mapDecorate = GetAtPool(resId);
                    mapDecorate.SetData(resId, container, ref pos, pos2Index);
                    decorateDic.Add(pos2Index, mapDecorate);
                }
            }
        }

        int count = floorList.Count;
        for (it = 0; it < count; it++)
        {
            MapConfig mapConfig = floorList[it];
            // floorList may contain null for tiles without config; those tiles are skipped.
            if (mapConfig != null)
            {
                MapDecorateConfig mapDecorateConfig = allianceWarDatabase.GetMapDecorate(mapConfig.decorate);
                if (mapDecorateConfig != null)
                {
                    // area[0] and area[1] are the tile's origin cell, and the grid offsets are
                    // added to it: origin (4, 6) with offset (2, 1) gives cell (6, 7).
                    int startPosX = mapConfig.area[0];
                    int startPosY = mapConfig.area[1];
                    int length = mapDecorateConfig.grids.Length;
                    int i = 0;
                    for (i = 0; i < length; ++i)
                    {
                        MapDecorateGrid grid = mapDecorateConfig.grids[i];
                        int posX = startPosX + grid.posX;
                        int posY = startPosY + grid.posY;
                        int pos2Index = MapUtils.P2V(posX, posY);
                        // Cells with x above 14 or y above 21 get no decoration.
                        if (posX > 14 || posY > 21) continue;
                        // 特殊点不放装饰物
                        if (allianceWarDatabase.HasMapData(pos2Index)) continue;
                        HexUtils.GridToWorld(posX, posY, out pos.x, out pos.z);
                        // Trees appear only where the cell's world position is inside the view
                        // rectangle; a cell that falls outside and was decorated before stays on
                        // the removal list and is pooled at the end.
                        if (MapUtils.IsPointRect(pos.x, pos.z, MapUtils.rectLeftTopX, MapUtils.rectLeftTopY, MapUtils.rectRightBottomX, MapUtils.rectRightBottomY))
                        {
                            AllianceWarMapDecorate mapDecorate;
                            if (decorateDic.TryGetValue(pos2Index, out mapDecorate))
                            {
                                disappearList.Remove(pos2Index);
                            }
                            else
                            {
                                // grid.resId picks one of four tree variants, e.g. resId 6 gives 6
                                // % 4 + 1 = 3, which is MapAllianceWarTree3.
                                string resId = string.Format("MapAllianceWarTree{0}", grid.resId % 4 + 1);
                                mapDecorate = GetAtPool(resId);
                                // A pooled decoration may have served another cell; SetData gives
                                // it the resource, parent, position and cell index again.
                                mapDecorate.SetData(resId, container, ref pos, pos2Index);
                                decorateDic.Add(pos2Index, mapDecorate);
                            }
                        }
                    }
                }
            }
        }
        // Any cell still listed was not claimed by a door or a tree in this pass, so its
        // decoration goes back to its pool.
        count = disappearList.Count;
        for (int index = 0; index < count; index++)
        {
            AllianceWarMapDecorate mapDecorate;
            if (decorateDic.TryGetValue(disappearList[index], out mapDecorate))
            {
                decorateDic.Remove(disappearList[index]);
                AddToPool(mapDecorate);
            }
        }
    }

    public void Dispose()
    {
        if (decorateDic != null)
        {
            foreach (var item in decorateDic.Values)
            {
                item.Dispose();
            }
            decorateDic.Clear();
            decorateDic = null;
        }
        if (pools != null)
        {
            // Pooled decorations are disposed here as well, because after AddToPool they are no
            // longer in decorateDic.
            foreach (var pool in pools.Values)
            {
                while (pool.Count > 0)
                {
                    AllianceWarMapDecorate item = pool.Pop();
                    item.Dispose();
                }
            }
            pools.Clear();
            pools = null;
        }

        container = null;
        allianceWarDatabase = null;
    }


    private void AddToPool(AllianceWarMapDecorate mapDecorate)
    {
        Stack<AllianceWarMapDecorate> pool;
        // The pool key is the decoration's own resId, which SetData must have set before the
        // decoration is pooled.
        if (!pools.TryGetValue(mapDecorate.resId, out pool))
        {
            pool = new Stack<AllianceWarMapDecorate>();
            pools.Add(mapDecorate.resId, pool);
        }
        mapDecorate.Clear();
        pool.Push(mapDecorate);
    }

    private AllianceWarMapDecorate GetAtPool(string resId)
    {
        Stack<AllianceWarMapDecorate> pool;
        // A new decoration is empty until its SetData call, which both callers make right after
        // this.
        if (pools.TryGetValue(resId, out pool) && pool.Count > 0)
        {
            AllianceWarMapDecorate item = pool.Pop();
            return item;
        }
        return new AllianceWarMapDecorate();
    }
}
