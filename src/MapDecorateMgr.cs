/*
 * Places pooled decoration objects on free cells inside the camera rectangle, driven by each
 * floor's decorate config. SetData works out which cells should carry a decoration. It keeps the
 * decorations already on those cells, builds missing ones from a per-resource pool and returns
 * every other shown decoration to that pool. decorateDic and pools together hold every decoration
 * created here. Dispose destroys both and nulls the container and database, so the manager is not
 * usable afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>世界地图装饰物：按地板配置在空格子上放树等装饰</summary>
public class MapDecorateMgr
{
	private Transform container;
	private MapDatabase mapDatabase;
	/// <summary>
	/// Shown decorations keyed by the MapUtils.P2V cell key, so a cell holds at most one.
	/// </summary>
	private Dictionary<int, AllianceWarMapDecorate> decorateDic = new Dictionary<int, AllianceWarMapDecorate>();
	/// <summary>
	/// Released decorations, keyed by the full resource id ("MapDecorate" + grid resId), so a
	/// popped object always matches the requested resource.
	/// </summary>
	private Dictionary<string, Stack<AllianceWarMapDecorate>> pools = new Dictionary<string, Stack<AllianceWarMapDecorate>>();

	public MapDecorateMgr(Transform container)
	{
		this.container = container;
		mapDatabase = DatabaseManager.MapDatabase;
	}

	public void SetData(List<MapConfig> floorList)
	{
		// Starts as every shown key; each key found again below is taken out, so what is left
		// after the loop left the view, became occupied or is no longer configured.
		List<int> removeKeys = new List<int>(decorateDic.Keys);
		Vector3 pos = Vector3.zero;
		for (int i = 0; i < floorList.Count; i++)
		{
			MapConfig mapConfig = floorList[i];
			// area must hold at least the floor's origin x and y, which offset every grid of its
			// decorate config.
			if (mapConfig == null || mapConfig.area == null || mapConfig.area.Length < 2) continue;
			MapDecorateConfig decorateConfig = ConfigManager.Instance.GetConfig<int, MapDecorateConfig>(mapConfig.decorate);
			if (decorateConfig == null) continue;
			for (int j = 0; j < decorateConfig.grids.Length; j++)
			{
				MapDecorateGrid grid = decorateConfig.grids[j];
				// Grid positions are relative to the floor origin: area {20, 30} with grid (3, 4)
				// gives cell (23, 34).
				int posX = mapConfig.area[0] + grid.posX;
				int posY = mapConfig.area[1] + grid.posY;
				int key = MapUtils.P2V(posX, posY);
				// 有东西或障碍的格子不放装饰
				if (mapDatabase.GetMapData(key, true) != null || mapDatabase.IsObstacle(key)) continue;
				// pos is reused across iterations; only x and z are written, so y stays 0.
				HexUtils.GridToWorld(posX, posY, out pos.x, out pos.z);
				// Cells outside the camera rectangle are skipped, which leaves their keys in
				// removeKeys and pools their decorations.
				if (!MapUtils.IsPointRect(pos.x, pos.z, MapUtils.rectLeftTopX, MapUtils.rectLeftTopY, MapUtils.rectRightBottomX, MapUtils.rectRightBottomY)) continue;
				// An already shown cell is kept as it is; its resource is not compared, so a
				// changed resId for the same cell keeps the old object.
				if (decorateDic.ContainsKey(key))
				{
					removeKeys.Remove(key);
					continue;
				}
				string resId = "MapDecorate" + grid.resId;
				AllianceWarMapDecorate decorate = GetAtPool(resId);
				decorate.SetData(resId, container, ref pos, key);
				decorateDic.Add(key, decorate);
			}
		}
		// Release runs only after all floors are scanned, so a key kept by any floor is never
		// pooled.
		for (int i = 0; i < removeKeys.Count; i++)
		{
			AllianceWarMapDecorate decorate = decorateDic[removeKeys[i]];
			decorateDic.Remove(removeKeys[i]);
			AddToPool(decorate);
		}
	}

	private AllianceWarMapDecorate GetAtPool(string resId)
	{
		Stack<AllianceWarMapDecorate> pool;
		// A pool exists only after AddToPool ran for that resId, so until then a new object is
		// built.
		if (pools.TryGetValue(resId, out pool) && pool.Count > 0) return pool.Pop();
		return new AllianceWarMapDecorate();
	}

	private void AddToPool(AllianceWarMapDecorate decorate)
	{
		Stack<AllianceWarMapDecorate> pool;
		if (!pools.TryGetValue(decorate.resId, out pool))
		{
			pool = new Stack<AllianceWarMapDecorate>();
			pools.Add(decorate.resId, pool);
		}
		// Cleared before it is pushed, so pooled decorations sit idle until SetData is called on
		// them again.
		decorate.Clear();
		pool.Push(decorate);
	}

	public void Dispose()
	{
		foreach (AllianceWarMapDecorate decorate in decorateDic.Values) decorate.Dispose();
		decorateDic.Clear();
		foreach (Stack<AllianceWarMapDecorate> pool in pools.Values)
		{
			while (pool.Count > 0) pool.Pop().Dispose();
		}
		pools.Clear();
		container = null;
		mapDatabase = null;
	}
}
