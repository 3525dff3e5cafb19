// Stand-in for NGUI's UIGrid, UITable and UIScrollView. The grid lays its active children out on cells
// (Reposition, at Start and when repositionNow is set); the scroll view only moves its own transform.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow;
	public System.Comparison<Transform> onCustomSort;

	private void Start()
	{
		Reposition();
	}

	private void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public void AddChild(Transform trans)
	{
		if (trans == null) return;
		trans.SetParent(transform, false);
		Reposition();
	}

	public bool RemoveChild(Transform trans)
	{
		if (trans == null || trans.parent != transform) return false;
		trans.SetParent(null, false);
		Reposition();
		return true;
	}

	// Cells run left to right (Horizontal) or top to bottom (Vertical), maxPerLine to a line when above 0.
	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (t.gameObject.activeSelf) list.Add(t);
		}
		if (onCustomSort != null) list.Sort(onCustomSort);
		for (int i = 0; i < list.Count; i++)
		{
			int a = maxPerLine > 0 ? i % maxPerLine : i;
			int b = maxPerLine > 0 ? i / maxPerLine : 0;
			float z = list[i].localPosition.z;
			list[i].localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(a * cellWidth, -b * cellHeight, z)
				: new Vector3(b * cellWidth, -a * cellHeight, z);
		}
	}
}

public class UITable : UIWidgetContainer
{
	// Active children are stacked downwards, each taking its widget's height.
	public void Reposition()
	{
		float y = 0f;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeSelf) continue;
			t.localPosition = new Vector3(0f, y, t.localPosition.z);
			UIWidget w = t.GetComponent<UIWidget>();
			y -= w != null ? w.height : 0f;
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();

	// The project's own switch: while set, the scroll views hold still for another drag.
	public static bool IsLock;

	public bool canMoveHorizontally { get; set; }
	public bool canMoveVertically { get; set; } = true;
	public OnDragNotification onDragStarted;
	protected float mScroll;

	public virtual void MoveRelative(Vector3 relative)
	{
		transform.localPosition = transform.localPosition + relative;
	}

	public virtual bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
	{
		return false;
	}

	public void ResetPosition()
	{
	}
}
