/*
 * Runs a looping carousel over a wrapped data list using the object's children. The first and last
 * children wait hidden at the edges, and the children between are the visible slots, whose
 * starting positions and scales are saved as grids. Init wraps the children and gives them panel
 * depths that rise toward the middle. SetData or SetLuaData supplies the list, and SetItemData
 * binds it around a chosen middle index. A click, drag or TurnNext moves the data one step, feeds
 * the incoming edge item through setDataCallBack, tweens every visible item one slot over and
 * rotates the item lists. When a position tween ends, NextDrag parks the newly hidden items and
 * reports the middle item through finishCallBack.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

//拖动界面
public class DragPanel : MonoBehaviour
{
    /// <summary>
    /// Local position and scale of one child taken at Init, used as a fixed slot.
    /// </summary>
    [NoToLua]
    public struct Grid
    {
        public Vector3 position;
        public Vector3 scale;

        public Grid(Vector3 position, Vector3 scale)
        {
            this.position = position;
            this.scale = scale;
        }
    }

    /// <summary>
    /// Handles to one child and the tweens added to it. As a struct it is copied into the lists,
    /// but every field is a reference, so each copy drives the same components.
    /// </summary>
    [NoToLua]
    public struct Item
    {
        public GameObject gameObject;
        public Transform transform;
        public TweenPosition tweenPos;
        public TweenScale tweenScale;
        public TweenAlpha tweenAlpha;
        public UIPanel panel;

        /// <summary>
        /// Adds position, scale and alpha tweens, reuses an existing UIPanel or adds one, and
        /// points the position and scale tweens from and to the current transform so they start as
        /// no-ops.
        /// </summary>
        public Item(GameObject obj, float duration = 0.5f)
        {
            gameObject = obj;
            transform = gameObject.transform;

            Vector3 grid_pos = transform.localPosition;
            Vector3 grid_scale = transform.localScale;

            tweenPos = gameObject.AddComponent<TweenPosition>();
            tweenScale = gameObject.AddComponent<TweenScale>();
            tweenAlpha = gameObject.AddComponent<TweenAlpha>();
            panel = gameObject.GetComponent<UIPanel>();
            if (panel == null)
            {
                panel = gameObject.AddComponent<UIPanel>();
            }

            tweenPos.from = grid_pos;
            tweenScale.from = grid_scale;
            tweenPos.to = grid_pos;
            tweenScale.to = grid_scale;

            tweenPos.duration = duration;
            tweenScale.duration = duration;
            tweenAlpha.duration = duration;

            transform.localPosition = grid_pos;
            transform.localScale = grid_scale;
        }
    }
    public delegate void CallBack(GameObject obj, object data);

    private Transform mTransform;

    //原始数据
    private List<object> dataList;
    /// <summary>
    /// Depth of the hidden edge items and of the outermost visible slots. showItemDepth is derived
    /// from it only in InitItem.
    /// </summary>
    private int minDepth = 111;
    //所有item
    private List<Item> itemList = new List<Item>();
    //显示的item
    private List<Item> showItemList = new List<Item>();
    //显示的第一个item
    private Item leftItem;
    //显示的最后一个item
    private Item rightItem;
    //是否拖拽结束
    private bool isDragEnd = true;

    //显示item的左边界，可以判断item要不要加数据
    //显示item的右边界，可以判断item要不要加数据
    //显示item的中间，用作中心点判断
    private int leftFlankIndex;
    /// <summary>
    /// Flank values are data indices, not slot indices. After GetShowData they point at the data on
    /// the outermost visible items.
    /// </summary>
    private int rightFlankIndex;
    private int middleFlankIndex;
    /// <summary>
    /// Slot of the middle visible item, equal to itemCount - 1.
    /// </summary>
    private int middleItemIndex;
    /// <summary>
    /// Number of visible slots from the middle to one edge inclusive, which is the visible count
    /// divided by two and rounded up.
    /// </summary>
    private int itemCount;

    private Grid leftGrid;
    private Grid rightGrid;
    private List<Grid> showItemGrid = new List<Grid>();
    /// <summary>
    /// Panel depth per visible slot, fixed at Init. SideDrag shifts live depths so each slot's item
    /// ends with this value again.
    /// </summary>
    private List<int> showItemDepth = new List<int>();

    //数据回调
    private CallBack setDataCallBack;
    //结束回调
    private CallBack finishCallBack;

    /// <summary>
    /// Child order decides the roles: index 0 becomes leftItem, the last child becomes rightItem,
    /// and the rest are visible slots. Every child, the hidden ones included, gets the drag and
    /// click listeners and has NextDrag on its position tween.
    /// </summary>
    private void InitItem()
    {
        int count = mTransform.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform child = mTransform.GetChild(i);
            GameObject childObj = child.gameObject;
            UIEventListener.Get(childObj).onDrag = OnDragItem;
            UIEventListener.Get(childObj).onClick = OnClickItem;
            Item item = new Item(childObj);
            itemList.Add(item);
            EventDelegate.Add(item.tweenPos.onFinished, NextDrag);

            if (i == 0)
            {
                leftItem = item;
                leftGrid = new Grid(child.localPosition, child.localScale);
            }
            else if (i == count - 1)
            {
                rightItem = item;
                rightGrid = new Grid(child.localPosition, child.localScale);
            }
            else
            {
                showItemList.Add(item);
                showItemGrid.Add(new Grid(child.localPosition, child.localScale));
                showItemDepth.Add(0);
            }
        }
        count = showItemList.Count;
        // Example: 5 visible slots give itemCount (5>>1)+1 = 3 and middleItemIndex 2.
        itemCount = (count >> 1) + count % 2;
        middleItemIndex = itemCount - 1;
        leftItem.panel.alpha = 0;
        rightItem.panel.alpha = 0;
        int depth = minDepth;
        count = showItemDepth.Count;
        // Depths climb toward the middle and then fall. With minDepth 111 and 5 slots they are
        // 111, 112, 113, 112, 111, so the middle item has the highest depth.
        for (int i = 0; i < count; i++)
        {
            if (i < middleItemIndex)
            {
                showItemDepth[i] = depth;
                ++depth;
            }
            else if (i >= middleItemIndex)
            {
                showItemDepth[i] = depth;
                --depth;
            }
        }
        SetPanelDepth();
    }

    private void SetPanelDepth()
    {
        leftItem.panel.depth = minDepth;
        rightItem.panel.depth = minDepth;
        for (int i = 0, j = showItemList.Count; i < j; i++)
        {
            showItemList[i].panel.depth = showItemDepth[i];
        }
    }

    public void SetMinDepth(int depth)
    {
        minDepth = depth;
    }

    /// <summary>
    /// Must run before the other members, since it captures the children, grids and depths.
    /// </summary>
    public void Init(CallBack setDataCallBack, CallBack finishCallBack)
    {
        mTransform = this.transform;
        this.setDataCallBack = setDataCallBack;
        this.finishCallBack = finishCallBack;
        InitItem();
    }

    [NoToLua]
    public void SetData(List<object> dataList)
    {
        this.dataList = dataList;
    }

    /// <summary>
    /// Lua tables are 1-based, so table entry i+1 becomes list index i.
    /// </summary>
    public void SetLuaData(LuaTable table)
    {
        dataList = new List<object>();
        for (int i = 0, j = table.Length; i < j; i++)
        {
            dataList.Add(table[i + 1]);
        }
    }

    /// <summary>
    /// Binds data outward from middleIndex, then reports the middle item and its data through
    /// finishCallBack. middleIndex must be a valid index into dataList.
    /// </summary>
    public void SetItemData(int middleIndex)
    {
        Dictionary<GameObject, object> showDic = GetShowData(middleIndex);
        foreach (KeyValuePair<GameObject, object> kvp in showDic)
        {
            setDataCallBack(kvp.Key, kvp.Value);
        }
        finishCallBack(showItemList[middleItemIndex].gameObject, dataList[middleFlankIndex]);
    }

    public int GetSelectIndex()
    {
        return middleFlankIndex;
    }

    /// <summary>
    /// Restores the arrangement from Init. itemList still holds the children in hierarchy order, so
    /// its first and last entries become the hidden items again and the rest return to their grids
    /// at full alpha. The data list is dropped, so SetData and SetItemData must run again before
    /// the next turn.
    /// </summary>
    public void Reset()
    {
        dataList = null;
        int count = itemList.Count - 1;
        leftItem = itemList[0];
        rightItem = itemList[count];
        showItemList.Clear();
        for (int i = 1; i < count; i++)
        {
            showItemList.Add(itemList[i]);
        }
        count = showItemList.Count;
        Item item;
        Grid grid;
        for (int i = 0; i < count; i++)
        {
            item = showItemList[i];
            grid = showItemGrid[i];
            item.tweenAlpha.from = 1;
            item.tweenPos.from = grid.position;
            item.tweenScale.from = grid.scale;
            item.panel.alpha = 1;
            item.transform.localPosition = grid.position;
            item.transform.localScale = grid.scale;
        }

        leftItem.tweenAlpha.from = 0;
        leftItem.tweenPos.from = leftGrid.position;
        leftItem.tweenScale.from = leftGrid.scale;
        leftItem.transform.localPosition = leftGrid.position;
        leftItem.transform.localScale = leftGrid.scale;

        rightItem.tweenAlpha.from = 0;
        rightItem.tweenPos.from = rightGrid.position;
        rightItem.tweenScale.from = rightGrid.scale;
        rightItem.transform.localPosition = rightGrid.position;
        rightItem.transform.localScale = rightGrid.scale;

        leftItem.panel.alpha = 0;
        rightItem.panel.alpha = 0;
        isDragEnd = true;
        SetPanelDepth();
    }

    /// <summary>
    /// A click on any visible item other than the middle turns one step toward it, however far away
    /// it is, and the middle item does nothing. An object not found in showItemList leaves index at
    /// showItemList.Count, which counts as right of the middle.
    /// </summary>
    private void OnClickItem(GameObject go)
    {
        if (isDragEnd)
        {
            int index = 0;
            for (int j = showItemList.Count; index < j; index++)
            {
                if (go == showItemList[index].gameObject)
                {
                    break;
                }
            }

            if (index != middleItemIndex)
            {
                isDragEnd = false;
            }

            //middle turn left
            if (index < middleItemIndex)
            {
                // Turning toward the left shifts every data index down by one and fills leftItem,
                // which is about to pop in, with the new left flank data.
                --leftFlankIndex;
                SetConfigIndex(ref leftFlankIndex);
                --middleFlankIndex;
                SetConfigIndex(ref middleFlankIndex);
                --rightFlankIndex;
                SetConfigIndex(ref rightFlankIndex);
                setDataCallBack(leftItem.gameObject, dataList[leftFlankIndex]);
                TurnSide(1);
            }
            else if (index > middleItemIndex)
            {
                ++leftFlankIndex;
                SetConfigIndex(ref leftFlankIndex);
                ++middleFlankIndex;
                SetConfigIndex(ref middleFlankIndex);
                ++rightFlankIndex;
                SetConfigIndex(ref rightFlankIndex);
                setDataCallBack(rightItem.gameObject, dataList[rightFlankIndex]);
                TurnSide(-1);
            }
        }
    }

    /// <summary>
    /// One step per turn: the first event that moves more than 10 in x sets isDragEnd false, so
    /// later events are ignored until NextDrag runs. Dragging left moves the data forward and fills
    /// rightItem, and dragging right does the opposite.
    /// </summary>
    private void OnDragItem(GameObject go, Vector2 delta)
    {
        if (!isDragEnd)
        {
            return;
        }

        if (Mathf.Abs(delta.x) > 10f)
        {
            isDragEnd = false;
            if (delta.x < 0f)
            {
                ++leftFlankIndex;
                SetConfigIndex(ref leftFlankIndex);
                ++middleFlankIndex;
                SetConfigIndex(ref middleFlankIndex);
                ++rightFlankIndex;
                SetConfigIndex(ref rightFlankIndex);
                setDataCallBack(rightItem.gameObject, dataList[rightFlankIndex]);
            }
            else
            {
                --leftFlankIndex;
                SetConfigIndex(ref leftFlankIndex);
                --middleFlankIndex;
                SetConfigIndex(ref middleFlankIndex);
                --rightFlankIndex;
                SetConfigIndex(ref rightFlankIndex);
                setDataCallBack(leftItem.gameObject, dataList[leftFlankIndex]);
            }
            TurnSide(delta.x);
        }
    }

    /// <summary>
    /// Only the sign of moveDis matters, and negative slides items left. The lists then rotate
    /// three ways: moving left, the first visible item becomes leftItem, the old leftItem becomes
    /// rightItem, and the old rightItem joins the end of showItemList. Moving right mirrors this.
    /// </summary>
    private void TurnSide(float moveDis)
    {
        // SideDrag reads leftItem and rightItem before the rotation below changes them.
        for (int i = 0, j = showItemList.Count; i < j; i++)
        {
            SideDrag(showItemList[i], i, moveDis);
        }

        Item left;
        Item right;
        if (moveDis < 0f)
        {
            left = showItemList[0];
            right = leftItem;
            showItemList.Remove(left);
            showItemList.Add(rightItem);
        }
        else
        {
            left = rightItem;
            right = showItemList[showItemList.Count - 1];
            showItemList.Remove(right);
            showItemList.Insert(0, leftItem);
        }
        leftItem = left;
        rightItem = right;
    }

    /// <summary>
    /// Example moving left with 5 slots at depths 111, 112, 113, 112, 111: slot 0 shrinks out and
    /// drops to 109, slots 1 to 4 move one slot left and become 111, 112, 113, 112, and rightItem
    /// pops into slot 4 at minDepth 111, giving the same depth profile as before.
    /// </summary>
    private void SideDrag(Item item, int index, float moveDis)
    {
        bool isMoveLeft = moveDis < 0f ? true : false;
        if (isMoveLeft)
        {
            //First item turn out
            if (index == 0)
            {
                SetOutItem(item, index);
                item.panel.depth -= 2;
            }
            else
            {
                SetNormalItem(item, index, index - 1);
                //last item popup
                if (index == showItemList.Count - 1)
                {
                    SetInItem(rightItem, index, showItemGrid.Count - 1);
                    rightItem.panel.depth = minDepth;
                }
            }
            if (index > 0)
            {
                if (index <= middleItemIndex)
                {
                    item.panel.depth -= 1;
                }
                else
                {
                    item.panel.depth += 1;
                }
            }
        }
        else
        {
            //last item turn out
            if (index == showItemList.Count - 1)
            {
                // Moving right mirrors this: the last slot shrinks out and leftItem pops into slot
                // 0.
                SetOutItem(item, index);
                item.panel.depth -= 2;
            }
            else
            {
                SetNormalItem(item, index, index + 1);
                //first item popup
                if (index == 0)
                {
                    SetInItem(leftItem, index, 0);
                    leftItem.panel.depth = minDepth;
                }
            }
            if (index < showItemList.Count - 1)
            {
                if (index >= middleItemIndex)
                {
                    item.panel.depth -= 1;
                }
                else
                {
                    item.panel.depth += 1;
                }
            }
        }
    }

    /// <summary>
    /// Moves an item from slot curIndex to slot nextIndex, tweening both position and scale.
    /// </summary>
    private void SetNormalItem(Item item, int curIndex, int nextIndex)
    {
        item.tweenPos.ResetToBeginning();
        item.tweenPos.from = showItemGrid[curIndex].position;
        item.tweenPos.to = showItemGrid[nextIndex].position;
        item.tweenPos.PlayForward();

        item.tweenScale.ResetToBeginning();
        item.tweenScale.from = showItemGrid[curIndex].scale;
        item.tweenScale.to = showItemGrid[nextIndex].scale;
        item.tweenScale.PlayForward();
    }

    /// <summary>
    /// Shrinks the item to zero scale and fades it to 0 where it stands. Its position tween is not
    /// played, so this item does not call NextDrag.
    /// </summary>
    private void SetOutItem(Item item, int index)
    {
        item.tweenScale.ResetToBeginning();
        item.tweenScale.from = showItemGrid[index].scale;
        item.tweenScale.to = Vector3.zero;
        item.tweenScale.PlayForward();

        item.tweenAlpha.ResetToBeginning();
        item.tweenAlpha.from = 1;
        item.tweenAlpha.to = 0;
        item.tweenAlpha.PlayForward();
    }

    /// <summary>
    /// Places the item on grid startIndex at zero scale and full alpha, then grows it to the scale
    /// of slot index without moving it.
    /// </summary>
    private void SetInItem(Item item, int index, int startIndex)
    {
        item.transform.localPosition = showItemGrid[startIndex].position;
        item.transform.localScale = Vector3.zero;
        item.panel.alpha = 1;
        item.tweenAlpha.from = 1;
        item.tweenAlpha.to = 1;

        item.tweenScale.ResetToBeginning();
        item.tweenScale.from = Vector3.zero;
        item.tweenScale.to = showItemGrid[index].scale;
        item.tweenScale.PlayForward();
    }

    /// <summary>
    /// Several position tweens finish per turn and each one calls this, but the isDragEnd check
    /// lets only the first act. ResetItem parks the two hidden items back on the edge grids,
    /// invisible.
    /// </summary>
    private void NextDrag()
    {
        if (isDragEnd)
        {
            return;
        }
        ResetItem();
        isDragEnd = true;
        finishCallBack(showItemList[middleItemIndex].gameObject, dataList[middleFlankIndex]);
    }

    /// <summary>
    /// Walks outward from the middle slot, one step to each side per pass, wrapping the data
    /// indices. With 5 slots, middleIndex 0 and 10 entries, slots 0 to 4 get data 8, 9, 0, 1, 2,
    /// and the flanks end at 8 and 2.
    /// </summary>
    private Dictionary<GameObject, object> GetShowData(int middleIndex)
    {
        //Show item
        Dictionary<GameObject, object> showDic = new Dictionary<GameObject, object>();
        int left = middleIndex;
        int leftIndex = middleItemIndex;
        int right = middleIndex;
        int rightIndex = middleItemIndex;
        for (int i = 0; i < itemCount; i++)
        {
            if (i == 0)
            {
                showDic.Add(showItemList[middleItemIndex].gameObject, dataList[middleIndex]);
                --left;
                SetConfigIndex(ref left);
                --leftIndex;
                ++right;
                SetConfigIndex(ref right);
                ++rightIndex;
            }
            else
            {
                showDic.Add(showItemList[leftIndex].gameObject, dataList[left]);
                showDic.Add(showItemList[rightIndex].gameObject, dataList[right]);
                // The last pass does not step, so left and right stop at the data of the outermost
                // visible items.
                if (i < itemCount - 1)
                {
                    --left;
                    SetConfigIndex(ref left);
                    --leftIndex;
                    ++right;
                    SetConfigIndex(ref right);
                    ++rightIndex;
                }
            }
        }
        //Init flank index
        leftFlankIndex = left;
        rightFlankIndex = right;

        middleFlankIndex = middleIndex;
        return showDic;
    }

    /// <summary>
    /// Wraps by a single step only: -1 becomes Count-1 and Count becomes 0, which covers every
    /// caller because each one moves by one.
    /// </summary>
    private void SetConfigIndex(ref int index)
    {
        if (index < 0)
        {
            index = dataList.Count - 1;
        }
        else if (index > dataList.Count - 1)
        {
            index = 0;
        }
    }

    private void ResetItem()
    {
        leftItem.transform.localPosition = leftGrid.position;
        rightItem.transform.localPosition = rightGrid.position;
        leftItem.panel.alpha = 0;
        rightItem.panel.alpha = 0;
    }

    /// <summary>
    /// Programmatic turn that does nothing while a turn is running. true acts like a leftward drag,
    /// moving the data forward and filling rightItem.
    /// </summary>
    public void TurnNext(bool leftOright)
    {
        if (!isDragEnd)
        {
            return;
        }
        isDragEnd = false;
        float moveDis = 0f;
        if (leftOright)
        {
            ++leftFlankIndex;
            SetConfigIndex(ref leftFlankIndex);
            ++middleFlankIndex;
            SetConfigIndex(ref middleFlankIndex);
            ++rightFlankIndex;
            SetConfigIndex(ref rightFlankIndex);
            setDataCallBack(rightItem.gameObject, dataList[rightFlankIndex]);
            moveDis = -1;
        }
        else
        {
            --leftFlankIndex;
            SetConfigIndex(ref leftFlankIndex);
            --middleFlankIndex;
            SetConfigIndex(ref middleFlankIndex);
            --rightFlankIndex;
            SetConfigIndex(ref rightFlankIndex);
            setDataCallBack(leftItem.gameObject, dataList[leftFlankIndex]);
            moveDis = 1;
        }
        TurnSide(moveDis);
    }
}
