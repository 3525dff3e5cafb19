/*
 * Static map geometry helpers. They cover map size chosen by isBigMap, rectangular and mini-map
 * grid/world conversion, packing grid coordinates into one int key, point and line tests against a
 * rectangle, and a spiral offset walk. World y falls as grid y rises, so the "left top" corner of
 * a rect has the larger y. The rect fields are shared global state set by callers and read by
 * users of IsPointRect, such as MapTerritoryRangeMgr.SetClash.
 */
using System.Collections.Generic;
using UnityEngine;

public static class MapUtils
{
	public static bool isBigMap = true;

	public static float floorWidth = 11.55f;
	public static float floorHeight = 13.337f;

	public static float floorOffsetX = 5.77f;
	public static float floorOffsetY = 6.668f;

	public static float worldMapGridWidth = 2f;
	public static float worldMapGridHeight = 2f;

	public static int MaxPosX
	{
		get
		{
			return isBigMap ? 599 : 199;
		}
	}

	public static int MaxPosY
	{
		get
		{
			return isBigMap ? 599 : 199;
		}
	}
	public static float MiniMapScale
	{
		get
		{
			return isBigMap ? 0.00333f : 0.01f;
		}
	}

	public static Vector4 GetSceneBound()
	{
		// Returns (left, top, right, bottom). On the big map right = 599 × 11.55 × 0.1 + 3 =
		// 694.845 and bottom = -(599 × 13.337 × 0.1 + 3) = -801.8863.
		return new Vector4(-3f, 3f, MaxPosX * floorWidth * 0.1f + 3f, -(MaxPosY * floorHeight * 0.1f + 3f));
	}

	public static void RectGridToWorld(int x, int y, out float px, out float py, float width, float height)
	{
		px = x * width;
		py = y * height;

		py = -py;
	}

	public static void RectWorldToGrid(float x, float y, out int gx, out int gy, float width, float height)
	{
		// The int cast truncates toward zero before the sign flip: y = -5 with height 2 gives
		// (int)(-2.5) = -2, so gy = 2.
		gx = (int)(x / width);
		gy = (int)(y / height);

		gy = (-gy);

	}

	/// <summary>
	/// 判断点是否在矩形内部
	/// </summary>
	public static bool IsPointRect(float x, float y, float rectLeftTopX, float rectLeftTopY, float rectRightBottomX, float rectRightBottomY)
	{
		// Bounds are inclusive, and y must lie between the bottom (smaller) and the top (larger).
		if (x >= rectLeftTopX && x <= rectRightBottomX && y <= rectLeftTopY && y >= rectRightBottomY)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// 设置判断点是否在矩形内部
	/// </summary>
	public static float rectLeftTopX;
	public static float rectLeftTopY;
	public static float rectRightBottomX;
	public static float rectRightBottomY;

	/// <summary>
	/// 判断线条是否穿过矩形
	/// </summary>
	public static bool IsLineIntersectRect(float lineX0, float lineY0, float lineX1, float lineY1, float rectLeftTopX, float rectLeftTopY, float rectRightBottomX, float rectRightBottomY)
	{
		// Writes the line through both points as x·X + y·Y + c = 0. A corner pair on opposite
		// sides of the line, or on it, means the infinite line crosses the rect. The corners are
		// then reordered, and the segment is rejected if both ends lie past the same edge.
		float x = lineY0 - lineY1;
		float y = lineX1 - lineX0;
		float c = lineX0 * lineY1 - lineX1 * lineY0;

		bool flag = ((x * rectLeftTopX + y * rectLeftTopY + c >= 0 && x * rectRightBottomX + y * rectRightBottomY + c <= 0) ||
								 (x * rectLeftTopX + y * rectLeftTopY + c <= 0 && x * rectRightBottomX + y * rectRightBottomY + c >= 0) ||
								 (x * rectLeftTopX + y * rectRightBottomY + c >= 0 && x * rectRightBottomX + y * rectLeftTopY + c <= 0) ||
								 (x * rectLeftTopX + y * rectRightBottomY + c <= 0 && x * rectRightBottomX + y * rectLeftTopY + c >= 0));
		if (flag)
		{
			if (rectLeftTopX > rectRightBottomX)
			{
				float temp = rectLeftTopX;
				rectLeftTopX = rectRightBottomX;
				rectRightBottomX = temp;
			}

			if (rectLeftTopY < rectRightBottomY)
			{
				float temp2 = rectLeftTopY;
				rectLeftTopY = rectRightBottomY;
				rectRightBottomY = temp2;
			}

			if ((lineX0 < rectLeftTopX && lineX1 < rectLeftTopX) ||
								(lineX0 > rectRightBottomX && lineX1 > rectRightBottomX) ||
								(lineY0 > rectLeftTopY && lineY1 > rectLeftTopY) ||
								(lineY0 < rectRightBottomY && lineY1 < rectRightBottomY))
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		else
		{
			return false;
		}
	}

	public static void MiniMapGridToWorld(int gx, int gy, out float px, out float py)
	{
		HexUtils.GridToWorld(gx, gy, out px, out py);

		// Example on the big map: a world x of 300 maps to 300 × 0.00333 = 0.999.
		px = px * MiniMapScale;
		py = py * MiniMapScale;
	}

	public static void MiniMapWorldToGrid(float px, float py, out int gx, out int gy)
	{
		px /= MiniMapScale;
		py /= MiniMapScale;

		HexUtils.WorldToGrid(px, py, out gx, out gy);
	}

	public static int P2V(int posX, int posY)
	{
		// Puts x in the high 16 bits and y in the low 16: (3, 5) gives 196613. V2P reverses this
		// for coordinates from 0 to 65535.
		return (posX << 16) + posY;
	}

	public static void V2P(int v, out int x, out int y)
	{
		x = (v >> 16) & 0xffff;
		y = v & 0xffff;
	}

	/// <summary>
	/// 获取世界地图数据
	/// </summary>
	public static List<int> GetWorldMapData(int count, out int fold)
	{
		// Returns flat x, y pairs that walk a square spiral from the origin: +x 1, +y 1, -x 2, -y
		// 2, +x 3, and so on. For count 3 it gives (0,0), (1,0), (1,1), (0,1). When count is 1 or
		// less, only the origin is returned and fold is 0.
		fold = count <= 1 ? 0 : 1;
		int i = 0;
		bool isPositive = true;
		bool isX = true;

		List<int> returnList = new List<int>();

		int posX = 0;
		int posY = 0;

		returnList.Add(posX);
		returnList.Add(posY);

		if (fold < 1)
			return returnList;

		while (true)
		{
			while (fold > i)
			{
				posX = isX ? posX + (isPositive ? 1 : -1) : posX;
				posY = !isX ? posY + (isPositive ? 1 : -1) : posY;

				returnList.Add(posX);
				returnList.Add(posY);

				i++;
				count--;

				if (count <= 0)
				{
					return returnList;
				}
			}
			i = 0;
			// After each y leg the direction flips and the next pair of legs is one step longer.
			if (!isX) isPositive = !isPositive;
			if (!isX) fold++;
			isX = !isX;
		}
	}
}
