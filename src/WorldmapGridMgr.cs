/*
 * Shows castle markers for grid cells whose world position falls inside the visible rectangle.
 * gridList holds flat x, y pairs, one per server in order. SetGrid creates markers for newly
 * visible cells, keeps existing ones keyed "x_y", and clears and pools those no longer visible.
 * Pooled markers are reused before new ones are created.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldmapGridMgr {
	private UnityEngine.Transform container;
	private SceneController sceneCtl;
	private List<int> gridList;
	private Dictionary<string, WorldMapGrid> gridDic;
	private Stack<WorldMapGrid> pools;

	public WorldmapGridMgr(SceneController sceneCtl, UnityEngine.Transform container, List<int> gridList) {
		this.container = container;
		this.sceneCtl = sceneCtl;
		this.gridList = gridList;
		this.gridDic = new Dictionary<string, WorldMapGrid>();
		this.pools = new Stack<WorldMapGrid>();
	}

	public void SetGrid() {
		List<string> list = new List<string>(this.gridDic.Keys);
		int count = this.gridList.Count;
		int num = 0;
		// Pairs are read two at a time, so the list needs an even count.
		for (int i = 0; i < count; i += 2) {
			int num2 = this.gridList[i];
			int num3 = this.gridList[i + 1];
			Vector3 zero = Vector3.zero;
			MapUtils.RectGridToWorld(num2, num3, out zero.x, out zero.z, MapUtils.worldMapGridWidth, MapUtils.worldMapGridHeight);
			if (MapUtils.IsPointRect(zero.x, zero.z, MapUtils.rectLeftTopX, MapUtils.rectLeftTopY, MapUtils.rectRightBottomX, MapUtils.rectRightBottomY)) {
				string text = num2 + "_" + num3;
				WorldMapGrid worldMapGrid;
				if (this.gridDic.TryGetValue(text, out worldMapGrid)) {
					list.Remove(text);
				} else {
					// The pair index plus one is the server number: i 4 is pair 2, which is server
					// 3.
					ServerData serverDataByNo = DatabaseManager.ServerListDatabase.GetServerData((i >> 1) + 1);
					// A cell whose server has no data gets no marker.
					if (serverDataByNo != null) {
						worldMapGrid = this.GetAtPool();
						worldMapGrid.SetData(serverDataByNo, num2, num3, this.container);
						// num counts pairs, so the object name matches the pair index.
						worldMapGrid.name = num.ToString();
						this.gridDic.Add(text, worldMapGrid);
					}
				}
			}
			num++;
		}
		count = list.Count;
		for (int i = 0; i < count; i++) {
			WorldMapGrid worldMapGrid;
			if (this.gridDic.TryGetValue(list[i], out worldMapGrid)) {
				worldMapGrid.Clear();
				this.gridDic.Remove(list[i]);
				this.pools.Push(worldMapGrid);
			}
		}
	}

	public Vector2 GetWorldPos(string key) {
		WorldMapGrid worldMapGrid;
		if (this.gridDic.TryGetValue(key, out worldMapGrid)) {
			// Only x and y of the local position survive the conversion to Vector2.
			return worldMapGrid.transform.localPosition;
		}
		return Vector3.zero;
	}

	public void Dispose() {
		if (this.gridDic != null) {
			foreach (WorldMapGrid worldMapGrid in this.gridDic.Values) {
				worldMapGrid.Dispose();
			}
			this.gridDic.Clear();
			this.gridDic = null;
		}
		if (this.gridList != null) {
			// This is the list given to the constructor, so the caller's list is emptied too.
			this.gridList.Clear();
			this.gridList = null;
		}
		if (this.pools != null) {
			while (this.pools.Count > 0) {
				this.pools.Pop().Dispose();
			}
			this.pools = null;
		}
		this.container = null;
		this.sceneCtl = null;
	}

	private WorldMapGrid GetAtPool() {
		if (this.pools.Count > 0) {
			return this.pools.Pop();
		}
		return WorldMapGrid.Create();
	}
}
