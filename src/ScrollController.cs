/*
 * Virtualised scrolling list on an NGUI scroll view. Entries are laid out end to end along one
 * axis, and only those overlapping the viewport get a pooled or freshly instantiated GameObject.
 * Dragging does not move the panel: MoveRelative shifts rect, the viewport in content coordinates,
 * and SetItems places the shown items relative to it. Horizontal positions grow from 0 and
 * vertical ones fall from 0, so scrollSize is negative for vertical lists. SetParent must run
 * before any layout, and LateUpdate eases rect toward movePos while a move is pending.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class ScrollController : UIScrollView
{
	public ScrollController()
	{
	}

	private void Start()
	{
		base.onDragStarted = new UIScrollView.OnDragNotification(this.OnDragStart);
	}

	private void LateUpdate()
	{
		this.CheckMove();
	}

	/// <summary>
	/// Times each drag and listens once for its end; OnDragEnd unsubscribes itself.
	/// </summary>
	private void OnDragStart()
	{
		this.startTime = Time.realtimeSinceStartup;
		UICamera.onDragEnd += new UICamera.VoidDelegate(this.OnDragEnd);
	}

	private void OnDragEnd(GameObject obj)
	{
		UICamera.onDragEnd -= new UICamera.VoidDelegate(this.OnDragEnd);
		float num = Time.realtimeSinceStartup - this.startTime;
		// A drag of 0.3 seconds or less counts as a flick and coasts 20 times the last drag step.
		// A slower drag springs back only if it ended outside the content.
		if (num <= 0.3f)
		{
			this.SetMovePos(true);
		}
		else
		{
			this.RestrictWithinBounds(false, this.canMoveHorizontally, this.canMoveVertically);
		}
	}

	[NoToLua]
	public override void MoveRelative(Vector3 relative)
	{
		// A user drag cancels any pending eased move.
		this.isMove = false;
		this.direction = relative;
		// rect moves against the drag, so dragging up (a positive relative.y) lowers rect.y
		// further into the list.
		if (this.canMoveHorizontally)
		{
			this.rect.x = this.rect.x - relative.x;
		}
		else
		{
			this.rect.y = this.rect.y - relative.y;
		}
		// While the last entry is in view, the Lua view's ScrollCallBack runs on every drag step.
		if (this.IsOnBottom)
		{
			this.CallLuaFunction();
		}
		this.SetItems(false);
	}

	[NoToLua]
	public override bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
	{
		if (!instant)
		{
			if (horizontal)
			{
				// At or past either end, SetMovePos clamps the coasting target into range, and the
				// base view's mScroll is cleared.
				if (this.rect.x <= 0f || this.rect.x >= this.scrollSize - this.rect.width)
				{
					this.SetMovePos(true);
					this.mScroll = 0f;
					return true;
				}
			}
			else if (vertical && (this.rect.y >= 0f || this.rect.y <= this.scrollSize + this.rect.height))
			{
				this.SetMovePos(true);
				this.mScroll = 0f;
				return true;
			}
		}
		return false;
	}

	public void SetParent(GameObject parent)
	{
		// Sets the viewport size from the panel's view size and places it at the content start.
		// Spawned items take their parent and layer from this object.
		this.parent = parent;
		this.parentTf = parent.transform;
		this.panel = parent.GetComponent<UIPanel>();
		Vector2 viewSize = this.panel.GetViewSize();
		this.rect = new Rect(0f, 0f, viewSize.x, viewSize.y);
	}

	public void AddPrefab(string prefab, UnityEngine.Object obj)
	{
		// The first object registered under a key wins, and later ones are ignored.
		if (!this.prefabDic.ContainsKey(prefab))
		{
			this.prefabDic.Add(prefab, obj);
		}
	}

	public ScrollController.ScrollCallBack MoveCallBack
	{
		set
		{
			this.moveCallBack = value;
		}
	}

	public LuaView NowView
	{
		set
		{
			this.nowView = value;
		}
	}

	[NoToLua]
	public void SetData(List<ScrollData> list, bool resetRect = true)
	{
		// Clear returns every shown item to the pool, then entries are added without layout and
		// one refreshing layout follows. With resetRect false, the old scroll offset is kept but
		// clamped to the new content size.
		this.Clear(resetRect);
		int i = 0;
		int count = list.Count;
		while (i < count)
		{
			this.Add(list[i], false);
			i++;
		}
		if (!resetRect)
		{
			this.LimitRect();
		}
		this.SetItems(true);
		this.CheckDrag();
	}

	public void SetDataLua(object list, bool resetRect)
	{
		this.Clear(resetRect);
		// Every table element must be a ScrollData.
		object[] array = ((LuaTable)list).ToArray();
		int i = 0;
		int num = array.Length;
		while (i < num)
		{
			this.Add((ScrollData)array[i], false);
			i++;
		}
		if (!resetRect)
		{
			this.LimitRect();
		}
		this.SetItems(true);
		this.CheckDrag();
	}

	private void LimitRect()
	{
		// Clamps rect.x into 0 to scrollSize - width, applying the upper bound first, so short
		// content ends at 0. Example: scrollSize 300 and width 500 give min(x, -200), then
		// max(-200, 0) = 0. rect.y is clamped into scrollSize + height to 0 in the same way.
		if (this.canMoveHorizontally)
		{
			this.rect.x = ((this.rect.x <= this.scrollSize - this.rect.width) ? this.rect.x : (this.scrollSize - this.rect.width));
			this.rect.x = ((this.rect.x >= 0f) ? this.rect.x : 0f);
		}
		else
		{
			this.rect.y = ((this.rect.y >= this.scrollSize + this.rect.height) ? this.rect.y : (this.scrollSize + this.rect.height));
			this.rect.y = ((this.rect.y <= 0f) ? this.rect.y : 0f);
		}
	}

	public void Add(ScrollData data)
	{
		this.Add(data, true);
		this.CheckDrag();
	}

	private void Add(ScrollData data, bool refresh)
	{
		// ids are not reset by Clear.
		data.id = this.dataId++;
		// Each entry starts where the previous one ended. Example: vertical heights 100 and 80
		// give positions 0 and -100 and a scrollSize of -180.
		data.position = this.scrollSize;
		this.datas.Add(data);
		this.scrollSize += ((!this.canMoveHorizontally) ? (-data.height) : data.width);
		if (refresh)
		{
			this.SetItems(false);
		}
	}

	/// <summary>
	/// Unknown entries are ignored. A size change shifts every later entry and scrollSize, and
	/// vertical growth is negative: a height changed from 80 to 120 moves later entries by -40. No
	/// layout runs here, so call Refresh afterwards.
	/// </summary>
	public void SetSize(ScrollData data, float size)
	{
		int num = this.datas.IndexOf(data);
		if (num >= 0)
		{
			float num2;
			if (this.canMoveHorizontally)
			{
				num2 = size - data.width;
				data.width = size;
			}
			else
			{
				num2 = data.height - size;
				data.height = size;
			}
			int i = num + 1;
			int count = this.datas.Count;
			while (i < count)
			{
				this.datas[i].position += num2;
				i++;
			}
			this.scrollSize += num2;
		}
	}

	public ScrollData GetData(int index)
	{
		return this.datas[index];
	}

	public int GetIndex(ScrollData data)
	{
		return this.datas.IndexOf(data);
	}

	public int Length
	{
		get
		{
			return this.datas.Count;
		}
	}

	public int FirstIndex
	{
		get
		{
			return this.firstIndex;
		}
	}

	public int LastIndex
	{
		get
		{
			return this.lastIndex;
		}
	}

	/// <summary>
	/// Returns -1 when the entry lies wholly before the viewport (left of it or above it), 1 when
	/// it lies wholly after, and 0 when they overlap.
	/// </summary>
	public int GetDataPos(ScrollData data)
	{
		if (this.canMoveHorizontally)
		{
			if (data.position + data.width < this.rect.x)
			{
				return -1;
			}
			if (data.position > this.rect.x + this.rect.width)
			{
				return 1;
			}
		}
		else
		{
			if (data.position - data.height > this.rect.y)
			{
				return -1;
			}
			if (data.position < this.rect.y - this.rect.height)
			{
				return 1;
			}
		}
		return 0;
	}

	public void Refresh()
	{
		this.SetItems(true);
	}

	public void MoveToPosition(float position, bool isRefresh)
	{
		if (this.canMoveHorizontally)
		{
			this.rect.x = position;
		}
		else
		{
			this.rect.y = position;
		}
		this.LimitRect();
		this.SetItems(isRefresh);
	}

	/// <summary>
	/// Jumps to the entry's start with no LimitRect and no easing; indexes at or beyond Count do
	/// nothing.
	/// </summary>
	public void MoveTo(int index, bool isRefresh)
	{
		if (index < this.datas.Count)
		{
			ScrollData scrollData = this.datas[index];
			if (this.canMoveHorizontally)
			{
				this.rect.x = scrollData.position;
			}
			else
			{
				this.rect.y = scrollData.position;
			}
			this.SetItems(isRefresh);
		}
	}

	/// <summary>
	/// Picks movePos, then either eases there through CheckMove or jumps and lays out. isTop aligns
	/// the entry's start with the viewport start, clamped so the viewport stays inside the content.
	/// Otherwise the view scrolls only as far as needed to show the entry's far end. Content
	/// shorter than the viewport always targets 0.
	/// </summary>
	public void MoveTo(ScrollData data, bool isTop = true, bool isTween = true, bool isRefresh = false)
	{
		if (this.canMoveHorizontally)
		{
			if (isTop)
			{
				if (this.scrollSize - this.rect.width < 0f)
				{
					this.movePos = 0f;
				}
				else if (data.position + this.rect.width < this.scrollSize)
				{
					this.movePos = data.position;
				}
				else
				{
					this.movePos = this.scrollSize - this.rect.width;
				}
			}
			else if (this.scrollSize < this.rect.width)
			{
				this.movePos = 0f;
			}
			else
			{
				float num = data.position + data.width;
				float num2 = this.rect.x + this.rect.width;
				if (num > num2)
				{
					// Shifts right by the overflow. Example: rect.x 100, width 400 and an entry
					// spanning 520 to 580 give a movePos of 180.
					this.movePos = this.rect.x + num - num2;
				}
				else if (num > this.scrollSize)
				{
					this.movePos = this.scrollSize - this.rect.width;
				}
				else
				{
					this.movePos = this.rect.x;
					this.movePos = ((this.movePos <= this.scrollSize - this.rect.width) ? this.movePos : (this.scrollSize - this.rect.width));
				}
			}
		}
		else if (isTop)
		{
			if (this.scrollSize + this.rect.height > 0f)
			{
				this.movePos = 0f;
			}
			else if (data.position - this.rect.height < this.scrollSize)
			{
				this.movePos = this.scrollSize + this.rect.height;
			}
			else
			{
				this.movePos = data.position;
			}
		}
		else if (this.scrollSize + this.rect.height > 0f)
		{
			this.movePos = 0f;
		}
		else
		{
			float num3 = data.position - data.height;
			float num4 = this.rect.y - this.rect.height;
			if (num3 < num4)
			{
				// Shifts down by how far the entry's bottom overflows the viewport's bottom.
				this.movePos = this.rect.y + num3 - num4;
			}
			else if (num3 < this.scrollSize)
			{
				this.movePos = this.scrollSize + this.rect.height;
			}
			else
			{
				this.movePos = this.rect.y;
				this.movePos = ((this.movePos >= this.scrollSize + this.rect.height) ? this.movePos : (this.scrollSize + this.rect.height));
			}
		}
		if (isTween)
		{
			this.isMove = true;
			this.isMoveRefresh = isRefresh;
		}
		else
		{
			if (this.canMoveHorizontally)
			{
				this.rect.x = this.movePos;
			}
			else
			{
				this.rect.y = this.movePos;
			}
			this.isMove = false;
			this.isMoveRefresh = false;
			this.SetItems(isRefresh);
		}
	}

	public bool IsRectFull()
	{
		int count = this.datas.Count;
		if (count > 0)
		{
			ScrollData scrollData = this.datas[count - 1];
			if (this.canMoveHorizontally)
			{
				return scrollData.position - this.rect.x + scrollData.width >= this.scrollSize;
			}
			return scrollData.position - this.rect.y - scrollData.height <= this.scrollSize;
		}
		return false;
	}

	private void CheckMove()
	{
		if (this.isMove)
		{
			// The refresh flag is read before it may be cleared, so the final step still
			// refreshes.
			bool flag = this.isMoveRefresh;
			if (this.canMoveHorizontally)
			{
				float num = this.movePos - this.rect.x;
				if (Mathf.Abs(num) < 1f)
				{
					this.rect.x = this.movePos;
					this.isMove = false;
					this.isMoveRefresh = false;
				}
				else
				{
					// Each frame covers a deltaTime * 10 fraction of the remaining gap, about 16
					// of 100 units at 60 frames per second, and snaps once within 1 unit.
					this.rect.x = Mathf.Lerp(this.rect.x, this.movePos, Time.deltaTime * 10f);
				}
			}
			else
			{
				float num2 = this.movePos - this.rect.y;
				if (Mathf.Abs(num2) < 1f)
				{
					this.rect.y = this.movePos;
					this.isMove = false;
					this.isMoveRefresh = false;
				}
				else
				{
					this.rect.y = Mathf.Lerp(this.rect.y, this.movePos, Time.deltaTime * 10f);
				}
			}
			this.SetItems(flag);
		}
	}

	/// <summary>
	/// Sets the coasting target. With isSpeed it projects 20 times the last drag step, so rect.x
	/// 200 after a step of -15 targets 500, which is then clamped into the scroll range. Setting
	/// isMove starts the easing.
	/// </summary>
	private void SetMovePos(bool isSpeed)
	{
		if (this.canMoveHorizontally)
		{
			if (this.scrollSize - this.rect.width < 0f)
			{
				this.movePos = 0f;
			}
			else
			{
				this.movePos = ((!isSpeed) ? this.rect.x : (this.rect.x - this.direction.x * 20f));
				this.movePos = ((this.movePos >= 0f) ? this.movePos : 0f);
				this.movePos = ((this.movePos <= this.scrollSize - this.rect.width) ? this.movePos : (this.scrollSize - this.rect.width));
			}
		}
		else if (this.scrollSize + this.rect.height > 0f)
		{
			this.movePos = 0f;
		}
		else
		{
			this.movePos = ((!isSpeed) ? this.rect.y : (this.rect.y - this.direction.y * 20f));
			this.movePos = ((this.movePos <= 0f) ? this.movePos : 0f);
			this.movePos = ((this.movePos >= this.scrollSize + this.rect.height) ? this.movePos : (this.scrollSize + this.rect.height));
		}
		this.isMove = true;
	}

	/// <summary>
	/// Resets layout and motion, and returns each shown item to the pool under its GameObject name,
	/// which GetAtPool set to the prefab key.
	/// </summary>
	public void Clear(bool resetRect = true)
	{
		this.scrollSize = 0f;
		if (resetRect)
		{
			this.rect.x = 0f;
			this.rect.y = 0f;
		}
		this.direction.x = 0f;
		this.direction.y = 0f;
		this.isMove = false;
		if (this.datas != null)
		{
			this.datas.Clear();
		}
		if (this.itemDic != null)
		{
			foreach (ScrollItem scrollItem in this.itemDic.Values)
			{
				this.AddToPool(scrollItem.name, scrollItem);
			}
			this.itemDic.Clear();
		}
	}

	public void Dispose()
	{
		this.Clear(true);
		// Removes the drag-end listener in case a drag is still in progress. The lists are then
		// nulled, so the controller is not reusable.
		UICamera.onDragEnd -= new UICamera.VoidDelegate(this.OnDragEnd);
		this.datas = null;
		this.itemDic = null;
		this.parent = null;
		this.parentTf = null;
		this.moveCallBack = null;
		if (this.prefabDic != null)
		{
			this.prefabDic.Clear();
			this.prefabDic = null;
		}
	}

	private void CheckDrag()
	{
	}

	private void SetItems(bool refresh)
	{
		// Clipping is ConstrainButDontClip while items move and is set to SoftClip afterwards,
		// whatever it was before. moveCallBack runs after every layout, including each easing
		// frame.
		this.panel.clipping = UIDrawCall.Clipping.ConstrainButDontClip;
		if (this.canMoveHorizontally)
		{
			this.SetHorizontal(refresh);
		}
		else
		{
			this.SetVertical(refresh);
		}
		this.panel.clipping = UIDrawCall.Clipping.SoftClip;
		if (this.moveCallBack != null)
		{
			this.moveCallBack();
		}
	}

	private void SetHorizontal(bool refresh)
	{
		// Every shown id starts as a removal candidate. Ids that are still visible are struck off,
		// and the rest go back to the pool at the end.
		List<int> list = new List<int>();
		if (this.itemDic.Count > 0)
		{
			foreach (int item in this.itemDic.Keys)
			{
				list.Add(item);
			}
		}
		float num = this.rect.x + this.rect.width;
		int count = this.datas.Count;
		// Walks forward from the first entry overlapping the left edge until an entry starts past
		// the right edge. Example: ten entries 100 wide, rect.x 250 and width 300 give first index
		// 2, show entries 2 to 5 at x -50 to 250, stop at 6, and set lastIndex to 5.
		this.firstIndex = this.GetHorizontalIndex(this.rect.x);
		this.lastIndex = 0;
		int i = this.firstIndex;
		while (i < count)
		{
			ScrollData scrollData = this.datas[i];
			if (scrollData.position + scrollData.width >= this.rect.x && scrollData.position <= num)
			{
				ScrollItem scrollItem;
				// Existing items are rebound to their data only on refresh, while new ones are
				// always bound.
				if (this.itemDic.TryGetValue(scrollData.id, out scrollItem))
				{
					list.Remove(scrollData.id);
					if (refresh)
					{
						scrollItem.SetData(scrollData);
					}
				}
				else
				{
					scrollItem = this.GetAtPool(scrollData.prefab);
					scrollItem.SetData(scrollData);
					this.itemDic.Add(scrollData.id, scrollItem);
				}
				scrollItem.SetPosition(scrollData.position - this.rect.x, scrollData.axisPos);
			}
			else
			{
				this.lastIndex = ((i >= count - 1) ? i : (i - 1));
				break;
			}
			i++;
		}
		// If the loop never broke, every entry to the end is visible and lastIndex becomes count -
		// 1.
		this.lastIndex = ((this.lastIndex != 0) ? this.lastIndex : ((count != i) ? i : (count - 1)));
		count = list.Count;
		i = 0;
		while (i < count)
		{
			ScrollItem scrollItem2;
			if (this.itemDic.TryGetValue(list[i], out scrollItem2))
			{
				this.itemDic.Remove(list[i]);
				this.AddToPool(scrollItem2.name, scrollItem2);
			}
			i++;
		}
	}

	/// <summary>
	/// Binary search for the entry containing value. It returns 0 when there are fewer than two
	/// entries or none matches, for example a negative offset while overscrolled.
	/// </summary>
	private int GetHorizontalIndex(float value)
	{
		int num = this.datas.Count - 1;
		if (num > 0)
		{
			int i = 0;
			int num2 = 0;
			while (i <= num)
			{
				num2 = i + num >> 1;
				ScrollData scrollData = this.datas[num2];
				if (scrollData.position <= value && scrollData.position + scrollData.width >= value)
				{
					return num2;
				}
				if (scrollData.position > value)
				{
					num = num2 - 1;
				}
				else if (scrollData.position < value)
				{
					i = num2 + 1;
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Mirrors SetHorizontal for downward positions. An entry shows while its top is at or above
	/// the viewport bottom and its bottom is at or below rect.y, and it sits at y = position -
	/// rect.y.
	/// </summary>
	private void SetVertical(bool refresh)
	{
		List<int> list = new List<int>();
		if (this.itemDic.Count > 0)
		{
			foreach (int item in this.itemDic.Keys)
			{
				list.Add(item);
			}
		}
		float num = this.rect.y - this.rect.height;
		int count = this.datas.Count;
		this.firstIndex = this.GetVerticalIndex(this.rect.y);
		this.lastIndex = 0;
		int i = this.firstIndex;
		while (i < count)
		{
			ScrollData scrollData = this.datas[i];
			if (scrollData.position - scrollData.height <= this.rect.y && scrollData.position >= num)
			{
				ScrollItem scrollItem;
				if (this.itemDic.TryGetValue(scrollData.id, out scrollItem))
				{
					list.Remove(scrollData.id);
					if (refresh)
					{
						scrollItem.SetData(scrollData);
					}
				}
				else
				{
					scrollItem = this.GetAtPool(scrollData.prefab);
					scrollItem.SetData(scrollData);
					this.itemDic.Add(scrollData.id, scrollItem);
				}
				scrollItem.SetPosition(scrollData.axisPos, scrollData.position - this.rect.y);
			}
			else
			{
				this.lastIndex = ((i > count - 1) ? i : (i - 1));
				break;
			}
			i++;
		}
		this.lastIndex = ((this.lastIndex != 0) ? this.lastIndex : ((count != i) ? i : (count - 1)));
		count = list.Count;
		i = 0;
		while (i < count)
		{
			ScrollItem scrollItem2;
			if (this.itemDic.TryGetValue(list[i], out scrollItem2))
			{
				this.itemDic.Remove(list[i]);
				this.AddToPool(scrollItem2.name, scrollItem2);
			}
			i++;
		}
	}

	/// <summary>
	/// The halves are swapped relative to the horizontal search because positions fall as the index
	/// rises.
	/// </summary>
	private int GetVerticalIndex(float value)
	{
		int num = this.datas.Count - 1;
		if (num > 0)
		{
			int i = 0;
			int num2 = 0;
			while (i <= num)
			{
				num2 = i + num >> 1;
				ScrollData scrollData = this.datas[num2];
				if (scrollData.position >= value && scrollData.position - scrollData.height <= value)
				{
					return num2;
				}
				if (scrollData.position > value)
				{
					i = num2 + 1;
				}
				else if (scrollData.position < value)
				{
					num = num2 - 1;
				}
			}
		}
		return 0;
	}

	private void AddToPool(string prefab, ScrollItem item)
	{
		// Clear hides the object and notifies Lua before the pool takes it.
		item.Clear();
		PoolManager.Instance.AddToPool(prefab, item.mGameObject);
	}

	/// <summary>
	/// A pooled object is used as it is, and Init runs only on newly instantiated ones. A new
	/// object is named after the key, so AddToPool returns it to the same pool, and it gets the
	/// parent's layer. Null is returned when the key is neither pooled nor registered.
	/// </summary>
	private ScrollItem GetAtPool(string prefab)
	{
		GameObject atPool = PoolManager.Instance.GetAtPool(prefab, this.parentTf);
		if (atPool)
		{
			return atPool.GetComponent<ScrollItem>();
		}
		UnityEngine.Object original;
		if (this.prefabDic.TryGetValue(prefab, out original))
		{
			atPool = (GameObject)UnityEngine.Object.Instantiate(original);
			atPool.name = prefab;
			Transform transform = atPool.transform;
			transform.parent = this.parentTf;
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.identity;
			transform.localScale = Vector3.one;
			atPool.layer = this.parent.layer;
			ScrollItem component = atPool.GetComponent<ScrollItem>();
			component.Init(this);
			return component;
		}
		return null;
	}

	public bool IsOnBottom
	{
		get
		{
			return this.CheckOnBottom();
		}
	}

	/// <summary>
	/// True when the last entry has been laid out and its bottom edge is at or above the viewport's
	/// bottom.
	/// </summary>
	private bool CheckOnBottom()
	{
		int count = this.datas.Count;
		if (count == 0 || this.lastIndex < count - 1)
		{
			return false;
		}
		ScrollData scrollData = this.datas[this.lastIndex];
		return scrollData.position - scrollData.height >= this.rect.y - this.rect.height;
	}

	[NoToLua]
	public void CallLuaFunction()
	{
		if (this.nowView != null)
		{
			this.nowView.ScrollCallBack();
		}
	}

	/// <summary>
	/// True only when the entry lies wholly inside the viewport; false when neither axis scrolls.
	/// </summary>
	public bool IsDataInRect(ScrollData data)
	{
		if (this.canMoveHorizontally)
		{
			return data.position + data.width <= this.rect.x + this.rect.width && data.position >= this.rect.x;
		}
		return this.canMoveVertically && (data.position - data.height >= this.rect.y - this.rect.height && data.position <= this.rect.y);
	}

	/// <summary>
	/// Targets the offset that centres the entry, clamped to the content ends. Example: width 400
	/// and an entry at 1000 with width 100 give 1050 - 200 = 850 once scrollSize exceeds 1250. If
	/// both axes scroll, the vertical result replaces the horizontal one.
	/// </summary>
	public void MoveToCenter(ScrollData scrollData, bool isTween = true, bool isRefresh = false)
	{
		if (this.canMoveHorizontally)
		{
			if (this.scrollSize <= this.rect.width)
			{
				this.movePos = 0f;
			}
			else if (scrollData.position + scrollData.width / 2f <= this.rect.width / 2f)
			{
				this.movePos = 0f;
			}
			else if (scrollData.position + scrollData.width / 2f >= this.scrollSize - this.rect.width / 2f)
			{
				this.movePos = this.scrollSize - this.rect.width;
			}
			else
			{
				this.movePos = scrollData.position + scrollData.width / 2f - this.rect.width / 2f;
			}
		}
		if (this.canMoveVertically)
		{
			if (this.scrollSize + this.rect.height >= 0f)
			{
				this.movePos = 0f;
			}
			else if (scrollData.position - scrollData.height / 2f >= -this.rect.height / 2f)
			{
				this.movePos = 0f;
			}
			else if (scrollData.position - scrollData.height / 2f <= this.scrollSize + this.rect.height / 2f)
			{
				this.movePos = this.scrollSize + this.rect.height;
			}
			else
			{
				this.movePos = scrollData.position - scrollData.height / 2f + this.rect.height / 2f;
			}
		}
		if (isTween)
		{
			this.isMove = true;
			this.isMoveRefresh = isRefresh;
		}
		else
		{
			if (this.canMoveHorizontally)
			{
				this.rect.x = this.movePos;
			}
			else
			{
				this.rect.y = this.movePos;
			}
			this.isMove = false;
			this.isMoveRefresh = false;
			this.SetItems(isRefresh);
		}
	}

	private int dataId;

	private GameObject parent;

	private Transform parentTf;

	private UIPanel panel;

	/// <summary>
	/// Viewport in content coordinates: x is the left offset and y the top offset, 0 at the start
	/// and negative further down.
	/// </summary>
	private Rect rect;

	private int firstIndex;

	private int lastIndex;

	/// <summary>
	/// Total content length, positive horizontally and negative vertically.
	/// </summary>
	private float scrollSize;

	private bool isMove;

	private bool isMoveRefresh;

	/// <summary>
	/// Target offset that CheckMove eases toward while isMove is set.
	/// </summary>
	private float movePos;

	private float startTime;

	/// <summary>
	/// Last drag step, used to project a flick.
	/// </summary>
	private Vector3 direction;

	private ScrollController.ScrollCallBack moveCallBack;

	private LuaView nowView;

	private List<ScrollData> datas = new List<ScrollData>();

	private Dictionary<string, UnityEngine.Object> prefabDic = new Dictionary<string, UnityEngine.Object>();

	/// <summary>
	/// Shown items keyed by entry id.
	/// </summary>
	private Dictionary<int, ScrollItem> itemDic = new Dictionary<int, ScrollItem>();

	public delegate void ScrollCallBack();
}
