/*
 * Lets a list row be swiped sideways so its "Item" child slides by offsetX and back, with at most
 * one row open per type. The static tweenDic holds, for each type, the Item record of the row that
 * is open or tweening. UIScrollView.IsLock stays set from the moment a row opens until its closing
 * tween ends. SetType(type) must run before any drag or click, because those handlers index
 * tweenDic[type] directly.
 */
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class DragItem : MonoBehaviour
{
	public static void SetType(int type)
	{
		if (!DragItem.tweenDic.ContainsKey(type))
		{
			DragItem.tweenDic.Add(type, null);
		}
	}

	private void Awake()
	{
		this.itemTf = base.transform.Find("Item");
		this.itemCollider = base.GetComponent<BoxCollider>();
		// The collider centre is stored truncated to ints, and these values are restored whenever
		// a row closes.
		this.startColliderX = (int)this.itemCollider.center.x;
		this.startColliderY = (int)this.itemCollider.center.y;
		this.tweenPos = this.itemTf.gameObject.AddComponent<TweenPosition>();
		this.tweenPos.enabled = false;
		this.tweenPos.duration = 0.2f;
		this.originalXPos = 0f;
	}

	private void OnEnable()
	{
		this.isDraging = false;
		// dragDuration replaces the default 0.2 second tween only when it is positive.
		if (this.dragDuration > 0f)
		{
			this.tweenPos.duration = this.dragDuration;
		}
	}

	private void OnDisable()
	{
		this.ResetPosition();
	}

	public void Init(int type, float offsetX, ScrollController scrollCtl, GameObject button, DragItem.CallBack callBack)
	{
		this.type = type;
		this.offsetX = offsetX;
		this.scrollCtl = scrollCtl;
		this.button = button;
		this.callBack = callBack;
		UIEventListener.Get(base.gameObject).onDragStart = new UIEventListener.VoidDelegate(this.OnDragStartItem);
		UIEventListener.Get(base.gameObject).onDrag = new UIEventListener.VectorDelegate(this.OnDragItem);
		UIEventListener.Get(button).onClick = new UIEventListener.VoidDelegate(this.OnClickItem);
	}

	/// <summary>
	/// Snaps the row stored for this type, which may be another instance, back using this
	/// instance's originalXPos and collider centre. It then frees the slot and unlocks scrolling.
	/// </summary>
	private void ResetPosition()
	{
		DragItem.Item item;
		if (DragItem.tweenDic.TryGetValue(this.type, out item))
		{
			if (item != null)
			{
				item.transform.localPosition = new Vector2(this.originalXPos, item.transform.localPosition.y);
				item.collider.center = new Vector2(startColliderX, startColliderY);
			}
			DragItem.tweenDic[this.type] = null;
			UIScrollView.IsLock = false;
		}
	}

	/// <summary>
	/// Returns true only if a row of this type was open and its tween was idle. That row is then
	/// tweened offsetX back to the right.
	/// </summary>
	public bool Reset()
	{
		DragItem.Item item;
		if (DragItem.tweenDic.TryGetValue(this.type, out item))
		{
			if (item != null && !item.tweenPos.enabled)
			{
				Vector3 localPosition = item.transform.localPosition;
				Vector2 vector = new Vector3(localPosition.x + this.offsetX, localPosition.y);
				item.collider.center = new Vector2(startColliderX, startColliderY);
				this.PlayTweenPos(false, localPosition, vector);
				return true;
			}
		}
		return false;
	}

	private void OnDragStartItem(GameObject go)
	{
		if (!this.isDraging)
		{
			this.dragPos = UICamera.currentTouch.totalDelta;
		}
	}

	private void OnDragItem(GameObject go, Vector2 delta)
	{
		if (!this.isDraging)
		{
			this.dragPos += delta;
			if (this.isDrag && Mathf.Abs(delta.x) >= 5f)
			{
				Vector2 vector = (delta.x <= 0f) ? Vector2.left : Vector2.right;
				// Angle in degrees between this frame's direction and the whole drag. Example:
				// dragPos (30, 5) moving right gives about 9.5 degrees and passes the test; (10,
				// 10) gives 45 degrees and is ignored.
				float num = Mathf.Acos(Vector3.Dot(vector, this.dragPos.normalized)) * 57.29578f;
				if (Mathf.Abs(num) <= 15f)
				{
					// A swipe moves this row only if no row of its type is open or this row is the
					// open one. Otherwise the swipe closes the other row.
					if (DragItem.tweenDic[this.type] == null || DragItem.tweenDic[this.type].tweenPos == this.tweenPos)
					{
						this.DragItemHandler(delta);
					}
					else
					{
						this.Reset();
					}
				}
			}
		}
	}

	private void DragItemHandler(Vector2 delta)
	{
		if (!this.tweenPos.enabled)
		{
			float y = this.itemTf.localPosition.y;
			float num = 0f;
			if (delta.x < 0f)
			{
				// The comparison is exact, so a row that has partly moved does not open. With
				// originalXPos 0 and offsetX 120, the child tweens from 0 to -120 and the collider
				// centre shifts left by 120 to follow it.
				if (this.itemTf.localPosition.x == this.originalXPos)
				{
					num = this.originalXPos - this.offsetX;
					if (DragItem.tweenDic[this.type] == null || DragItem.tweenDic[this.type].tweenPos != this.tweenPos)
					{
						this.PlayTweenPos(true, new Vector2(this.originalXPos, y), new Vector2(num, y));
						this.itemCollider.center = new Vector2(startColliderX - this.offsetX, startColliderY);
					}
					return;
				}
			}
			if (delta.x <= 0f)
			{
				return;
			}
			// Only a row sitting exactly at the open position closes on a right swipe.
			if (this.itemTf.localPosition.x == this.originalXPos - this.offsetX)
			{
				num = this.originalXPos;
				if (DragItem.tweenDic[this.type] == null || DragItem.tweenDic[this.type].tweenPos == this.tweenPos)
				{
					this.PlayTweenPos(false, this.itemTf.localPosition, new Vector2(num, y));
					this.itemCollider.center = new Vector2(startColliderX, startColliderY);
				}
			}
		}
	}

	private void OnClickItem(GameObject obj)
	{
		// Clicking while a row is open only closes that row. The callback fires only when no row
		// of this type is open or tweening.
		if (!this.Reset() && DragItem.tweenDic[this.type] == null && this.callBack != null)
		{
			this.callBack(obj);
		}
	}

	private void PlayTweenPos(bool isInitPlay, Vector2 from, Vector2 to)
	{
		// Drops the handlers from this row's previous play so they do not fire again.
		this.tweenPos.onFinished.Clear();
		if (isInitPlay)
		{
			this.dragItem.transform = this.itemTf;
			this.dragItem.tweenPos = this.tweenPos;
			this.dragItem.collider = this.itemCollider;
			DragItem.tweenDic[this.type] = this.dragItem;
			UIScrollView.IsLock = true;
		}
		else
		{
			// A row being closed that was never registered is registered here, so the lookup below
			// finds a tween.
			if (DragItem.tweenDic[this.type] == null)
			{
				this.dragItem.transform = this.itemTf;
				this.dragItem.tweenPos = this.tweenPos;
				this.dragItem.collider = this.itemCollider;
				DragItem.tweenDic[this.type] = this.dragItem;
			}
			EventDelegate.Add(DragItem.tweenDic[this.type].tweenPos.onFinished, new EventDelegate.Callback(this.DragStop));
			EventDelegate.Add(DragItem.tweenDic[this.type].tweenPos.onFinished, new EventDelegate.Callback(this.ResetTween));
		}
		EventDelegate.Add(DragItem.tweenDic[this.type].tweenPos.onFinished, new EventDelegate.Callback(this.DragEnd));
		// isDraging blocks this row's drag input until the tween finishes.
		this.isDraging = true;
		TweenPosition tweenPos = DragItem.tweenDic[this.type].tweenPos;
		tweenPos.from = from;
		tweenPos.to = to;
		tweenPos.ResetToBeginning();
		tweenPos.PlayForward();
	}

	private void DragEnd()
	{
		this.isDraging = false;
	}

	private void DragStop()
	{
		UIScrollView.IsLock = false;
	}

	private void ResetTween()
	{
		DragItem.tweenDic[this.type] = null;
	}

	/// <summary>
	/// For each type, the open or tweening row, or null; shared by all instances.
	/// </summary>
	private static Dictionary<int, DragItem.Item> tweenDic = new Dictionary<int, DragItem.Item>();

	private int type;

	[HideInInspector]
	public bool isDrag = true;

	private float offsetX;

	private ScrollController scrollCtl;

	private GameObject button;

	private DragItem.CallBack callBack;

	private float dragDuration;

	private TweenPosition tweenPos;

	private float originalXPos;

	private bool isDraging;

	private Vector2 dragPos;

	private Transform itemTf;

	private BoxCollider itemCollider;

	private int startColliderX;

	private int startColliderY;

	private DragItem.Item dragItem = new DragItem.Item();

	[NoToLua]
	public class Item
	{
		public Item()
		{
		}

		public Transform transform;

		public TweenPosition tweenPos;

		public BoxCollider collider;
	}

	public delegate void CallBack(GameObject obj);
}
