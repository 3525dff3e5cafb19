/*
 * Draws the formation overlay on the battle grid, with one flat sprite per occupied cell coloured
 * by its unit's display state, overlapping cells in red and separate red markers for cells out of
 * range. ShowFormationData records which unit owns each cell and redraws a unit only when its
 * state or cells change. SetSamePosition recolours the cells that overlap. Every sprite comes from
 * one pool and goes back to it. ResetPlace clears all state, and Dispose also destroys the pooled
 * objects.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 布阵格子的显示：部队占用的格子按选中状态着色，重叠格子和越界格子标红。
/// </summary>
public class EmbattleUIMgr
{
	/// <summary>
	/// Display state 1 uses normalColor, 2 (the current unit) uses choosedColor and 3 uses
	/// otherColor; wrongColor marks overlapping or out-of-range cells.
	/// </summary>
	private static readonly Color normalColor = new Color(1f, 1f, 1f, 0.3f);
	private static readonly Color choosedColor = new Color(0f, 1f, 0f, 0.5f);
	private static readonly Color otherColor = new Color(0f, 0.6f, 1f, 0.4f);
	private static readonly Color wrongColor = new Color(1f, 0f, 0f, 0.5f);

	private Transform container;
	private int xPosMin;
	private int xPosMax;
	private int yPosMax;
	// 部队 -> 当前显示的状态
	private Dictionary<EmbattleData, int> showStateDic = new Dictionary<EmbattleData, int>();
	// 格子 -> 占用它的部队
	private Dictionary<int, EmbattleData> placeDic = new Dictionary<int, EmbattleData>();
	/// <summary>
	/// Both are keyed by the packed cell value pv; cellDic holds occupied cells and outDic the
	/// markers from AddOutPosition, so a pv can be in both.
	/// </summary>
	private Dictionary<int, SpriteRenderer> cellDic = new Dictionary<int, SpriteRenderer>();
	private Dictionary<int, SpriteRenderer> outDic = new Dictionary<int, SpriteRenderer>();
	private Stack<SpriteRenderer> pool = new Stack<SpriteRenderer>();
	private List<int> sameIds = new List<int>();

	public EmbattleUIMgr()
	{
	}

	/// <summary>
	/// Must run before any sprite is made, since new sprites are parented under container.
	/// </summary>
	public void Init(Transform container, int xPosMin, int xPosMax, int yPosMax)
	{
		this.container = container;
		this.xPosMin = xPosMin;
		this.xPosMax = xPosMax;
		this.yPosMax = yPosMax;
	}

	/// <summary>显示部队占用的格子，状态有变化时返回true</summary>
	public bool ShowFormationData(EmbattleData data, bool isCurChoosed, bool isShow, bool isOtherChoosed)
	{
		// Hidden gives 0, and 2 wins over 3, which wins over 1; for example shown, not current and
		// other-chosen gives 3.
		int state = !isShow ? 0 : (isCurChoosed ? 2 : (isOtherChoosed ? 3 : 1));
		int oldState;
		bool moved = false;
		// A cell still owned by data but missing from posVList means the unit has left it.
		foreach (KeyValuePair<int, EmbattleData> kv in placeDic)
		{
			if (kv.Value == data && !data.posVList.Contains(kv.Key))
			{
				moved = true;
				break;
			}
		}
		// 重叠时别的部队可能占走或撤走了它的格子
		EmbattleData owner;
		// Skipped when hiding, since all cells are removed anyway.
		for (int i = 0; state != 0 && i < data.posVList.Count; i++)
		{
			if (!placeDic.TryGetValue(data.posVList[i], out owner) || owner != data) moved = true;
		}
		if (showStateDic.TryGetValue(data, out oldState) && oldState == state && !moved)
		{
			return false;
		}
		// All of data's cells go back to the pool first, so the redraw starts from nothing.
		RemovePlace(data);
		if (state == 0)
		{
			showStateDic.Remove(data);
			return true;
		}
		showStateDic[data] = state;
		Color color = state == 2 ? choosedColor : (state == 3 ? otherColor : normalColor);
		for (int i = 0; i < data.posVList.Count; i++)
		{
			int pv = data.posVList[i];
			// This takes the cell from any other unit, which then finds it foreign on its next
			// call and redraws. An existing sprite at pv is reused and only recoloured.
			placeDic[pv] = data;
			SetCell(cellDic, pv, sameIds.Contains(pv) ? wrongColor : color);
		}
		return true;
	}

	/// <summary>重叠的格子标红或恢复</summary>
	public void SetSamePosition(bool isSame, List<int> ids)
	{
		for (int i = 0; i < ids.Count; i++)
		{
			int pv = ids[i];
			if (isSame)
			{
				if (!sameIds.Contains(pv)) sameIds.Add(pv);
			}
			else
			{
				sameIds.Remove(pv);
			}
			EmbattleData data;
			SpriteRenderer cell;
			// Only cells with both a sprite and an owner are recoloured; unmarking restores the
			// owner's state colour, and a missing state gives 0, so normalColor.
			if (cellDic.TryGetValue(pv, out cell) && placeDic.TryGetValue(pv, out data))
			{
				int state;
				showStateDic.TryGetValue(data, out state);
				cell.color = isSame ? wrongColor : (state == 2 ? choosedColor : (state == 3 ? otherColor : normalColor));
			}
		}
	}

	/// <summary>越界的格子</summary>
	public void AddOutPosition(int x, int y, int pv)
	{
		// Bounds are half-open, x in [xPosMin, xPosMax) and y in [0, yPosMax); a cell inside gets
		// no marker.
		if (x >= xPosMin && x < xPosMax && y >= 0 && y < yPosMax)
		{
			return;
		}
		SetCell(outDic, pv, wrongColor);
	}

	public void ResetOutPosition()
	{
		foreach (SpriteRenderer cell in outDic.Values)
		{
			AddToPool(cell);
		}
		outDic.Clear();
	}

	public void ResetPlace()
	{
		foreach (SpriteRenderer cell in cellDic.Values)
		{
			AddToPool(cell);
		}
		cellDic.Clear();
		placeDic.Clear();
		showStateDic.Clear();
		sameIds.Clear();
		ResetOutPosition();
	}

	public void Dispose()
	{
		ResetPlace();
		// ResetPlace has just pooled every active sprite, so this destroys them all.
		while (pool.Count > 0)
		{
			SpriteRenderer cell = pool.Pop();
			if (cell != null) Object.Destroy(cell.gameObject);
		}
		container = null;
	}

	private void RemovePlace(EmbattleData data)
	{
		// Keys are gathered first because placeDic cannot change while it is enumerated.
		List<int> keys = new List<int>();
		foreach (KeyValuePair<int, EmbattleData> kv in placeDic)
		{
			if (kv.Value == data) keys.Add(kv.Key);
		}
		for (int i = 0; i < keys.Count; i++)
		{
			placeDic.Remove(keys[i]);
			SpriteRenderer cell;
			if (cellDic.TryGetValue(keys[i], out cell))
			{
				cellDic.Remove(keys[i]);
				AddToPool(cell);
			}
		}
	}

	private void SetCell(Dictionary<int, SpriteRenderer> dic, int pv, Color color)
	{
		SpriteRenderer cell;
		if (!dic.TryGetValue(pv, out cell))
		{
			cell = GetAtPool();
			int x, y;
			float px, pz;
			SBattleGridUtils.V2P(pv, out x, out y);
			CBattleGridUtils.PlaceGridToPos(x, y, out px, out pz);
			cell.transform.localPosition = new Vector3(px, 0.1f, pz);
			dic[pv] = cell;
		}
		cell.color = color;
	}

	private SpriteRenderer GetAtPool()
	{
		SpriteRenderer cell;
		if (pool.Count > 0)
		{
			cell = pool.Pop();
			cell.gameObject.SetActive(true);
			return cell;
		}
		GameObject go = new GameObject("EmbattleCell");
		go.transform.SetParent(container, false);
		// Turned 90 degrees about x so the sprite lies in the horizontal plane, and scaled to one
		// grid cell.
		go.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
		go.transform.localScale = Vector3.one * CBattleGridUtils.placeSide;
		cell = go.AddComponent<SpriteRenderer>();
		cell.sprite = ResourceManager.Instance.GetSprite("MapRes", "Tex_MapGridWhite");
		return cell;
	}

	private void AddToPool(SpriteRenderer cell)
	{
		if (cell == null) return;
		cell.gameObject.SetActive(false);
		pool.Push(cell);
	}
}
