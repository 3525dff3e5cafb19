/*
 * Shows the floor tiles covering the camera rectangle plus a margin, reusing tiles through a stack
 * pool. SetFloor works out the column and row range and keeps tiles already shown. It takes new
 * tiles from the pool, pools tiles that left the range and collects each in-range floor's
 * MapConfig into floorList. That list goes to obstacles first and then decorations, so both follow
 * the same range in one call. The list instance is shared and cleared at the start of every call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>世界地图地板：镜头范围内的地板块，并把它们的配置交给障碍物和装饰物</summary>
public class MapFloorMgr
{
	private Transform container;
	private MapObstacleMgr mapObstacleMgr;
	private MapDecorateMgr mapDecorateMgr;
	private MapDatabase mapDatabase;
	private Dictionary<int, MapFloor> floorDic = new Dictionary<int, MapFloor>();
	private Stack<MapFloor> floorPool = new Stack<MapFloor>();
	private List<MapConfig> floorList = new List<MapConfig>();

	public MapFloorMgr(Transform container, MapObstacleMgr mapObstacleMgr, MapDecorateMgr mapDecorateMgr)
	{
		this.container = container;
		this.mapObstacleMgr = mapObstacleMgr;
		this.mapDecorateMgr = mapDecorateMgr;
		mapDatabase = DatabaseManager.MapDatabase;
	}

	public void SetFloor()
	{
		floorList.Clear();
		// A 3-unit margin on each side; with rectLeftTopX 25 and floorWidth 10, startCol is
		// floor(22 / 10) = 2.
		int startCol = Mathf.FloorToInt((MapUtils.rectLeftTopX - 3f) / MapUtils.floorWidth);
		int endCol = Mathf.FloorToInt((MapUtils.rectRightBottomX + 3f) / MapUtils.floorWidth);
		// 行号随世界z减小而增大
		int startRow = Mathf.FloorToInt(-(MapUtils.rectLeftTopY + 6f) / MapUtils.floorHeight);
		int endRow = Mathf.FloorToInt(-(MapUtils.rectRightBottomY - 3f) / MapUtils.floorHeight);
		List<int> removeKeys = new List<int>(floorDic.Keys);
		for (int row = startRow; row <= endRow; row++)
		{
			for (int col = startCol; col <= endCol; col++)
			{
				// Near the map edge the range can start below zero; those cells have no tile.
				if (col < 0 || row < 0) continue;
				int key = MapUtils.P2V(col, row);
				MapFloor floor;
				if (floorDic.TryGetValue(key, out floor))
				{
					removeKeys.Remove(key);
				}
				else
				{
					floor = floorPool.Count > 0 ? floorPool.Pop() : new MapFloor();
					floor.SetData(col, row, container);
					floorDic.Add(key, floor);
				}
				// Added for every in-range floor, kept or new, with row passed before column;
				// MapDecorateMgr skips null entries.
				floorList.Add(mapDatabase.GetMapFloor(row, col));
			}
		}
		// Tiles that left the range are hidden and pooled, not destroyed.
		for (int i = 0; i < removeKeys.Count; i++)
		{
			MapFloor floor = floorDic[removeKeys[i]];
			floorDic.Remove(removeKeys[i]);
			floor.Clear();
			floorPool.Push(floor);
		}
		mapObstacleMgr.SetObstacle(floorList);
		mapDecorateMgr.SetData(floorList);
	}

	public void Dispose()
	{
		foreach (MapFloor floor in floorDic.Values) floor.Dispose();
		floorDic.Clear();
		while (floorPool.Count > 0) floorPool.Pop().Dispose();
		floorList.Clear();
		container = null;
		mapObstacleMgr = null;
		mapDecorateMgr = null;
		mapDatabase = null;
	}
}
