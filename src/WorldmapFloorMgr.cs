/*
 * Keeps floor tiles covering the visible map rectangle plus a margin. SetFloor turns the rectangle
 * into column and row ranges and keeps tiles already keyed "column_row". It places new tiles from
 * a per-type pool and returns tiles outside the range to that pool. Dispose destroys pooled and
 * active tiles alike.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldmapFloorMgr {
	private UnityEngine.Transform container;
	private Dictionary<string, WorldMapFloor> floorDic;
	private Dictionary<string, Stack<WorldMapFloor>> floorPool;

	public WorldmapFloorMgr(UnityEngine.Transform container) {
		this.container = container;
		this.floorDic = new Dictionary<string, WorldMapFloor>();
		this.floorPool = new Dictionary<string, Stack<WorldMapFloor>>();
	}

	public void SetFloor() {
		WorldMapFloor item;
		// This starts as every current key. Keys still in range are removed, which leaves only the
		// tiles to recycle.
		List<string> list = new List<string>(this.floorDic.Keys);
		// A margin of 6 is added on the top edge and 3 on the other edges of the visible
		// rectangle.
		float num = MapUtils.rectLeftTopX - 3f;
		float num2 = MapUtils.rectRightBottomX + 3f;
		float num3 = MapUtils.rectLeftTopY + 6f;
		float num4 = MapUtils.rectRightBottomY - 3f;
		int num5 = (int)(num / MapUtils.floorWidth);
		// Truncation rounds negatives toward zero, so an inexact negative steps down one: x -5
		// with width 2 gives -2, then -3.
		if (num < 0f && num5 * MapUtils.floorWidth != num) {
			num5 -= 1;
		}
		int num6 = (int)(num2 / MapUtils.floorWidth);
		if (num2 < 0f && num6 * MapUtils.floorWidth != num2) {
			num6 -= 1;
		}
		int num7;
		if (num3 > 0f) {
			// Rows are numbered with negated y. A top of 7 with height 2 gives -3, then -4 after
			// the adjustment.
			num7 = -(int)(num3 / MapUtils.floorHeight);
			if (num7 * MapUtils.floorHeight != num3) {
				num7 -= 1;
			}
		} else {
			num7 = -(int)(num3 / MapUtils.floorHeight);
		}
		int num8;
		if (num4 > 0f) {
			num8 = -(int)(num4 / MapUtils.floorHeight);
			if (num8 * MapUtils.floorHeight != num4) {
				num8 -= 1;
			}
		} else {
			num8 = -(int)(num4 / MapUtils.floorHeight);
		}
		for (int i = num7; i <= num8; i++) {
			for (int j = num5; j <= num6; j++) {
				string key = j + "_" + i;
				WorldMapFloor worldMapFloor;
				if (this.floorDic.TryGetValue(key, out worldMapFloor)) {
					list.Remove(key);
				} else {
					worldMapFloor = this.GetAtPool();
					worldMapFloor.SetData(j, i, this.container);
					this.floorDic.Add(key, worldMapFloor);
				}
			}
		}
		int count = list.Count;
		for (int i = 0; i < count; i++) {
			if (this.floorDic.TryGetValue(list[i], out item)) {
				this.floorDic.Remove(list[i]);
				this.AddToPool(item);
			}
		}
	}

	public void Dispose() {
		if (this.floorPool != null) {
			foreach (KeyValuePair<string, Stack<WorldMapFloor>> keyValuePair in this.floorPool) {
				KeyValuePair<string, Stack<WorldMapFloor>> keyValuePair2 = keyValuePair;
				while (keyValuePair2.Value.Count > 0) {
					keyValuePair2.Value.Pop().Dispose();
				}
			}
			this.floorPool.Clear();
			this.floorPool = null;
		}
		if (this.floorDic != null) {
			foreach (WorldMapFloor worldMapFloor in this.floorDic.Values) {
				worldMapFloor.Dispose();
			}
			this.floorDic.Clear();
			this.floorDic = null;
		}
		this.container = null;
	}

	private void AddToPool(WorldMapFloor worldMapFloor) {
		Stack<WorldMapFloor> stack;
		if (!this.floorPool.TryGetValue(worldMapFloor.type, out stack)) {
			stack = new Stack<WorldMapFloor>();
			this.floorPool.Add(worldMapFloor.type, stack);
		}
		worldMapFloor.Clear();
		stack.Push(worldMapFloor);
	}

	private WorldMapFloor GetAtPool() {
		string text = "MapFloor15";
		Stack<WorldMapFloor> stack;
		// Every tile is requested as "MapFloor15", so only that type's stack is drawn from.
		if (this.floorPool.TryGetValue(text, out stack) && stack.Count > 0) {
			return stack.Pop();
		}
		return WorldMapFloor.Create(text);
	}
}
