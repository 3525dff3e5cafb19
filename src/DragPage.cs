/*
 * Runs a horizontal swipe pager on NGUI with only three child objects. The left, center and right
 * slots are reused, and a DragPageEntity callback fills each slot with page data whenever the page
 * it shows changes. Awake wraps the children, SetData fixes the slot positions and modes, and
 * SetPage subscribes to UICamera drag events and binds the first pages. A drag moves the slots
 * directly. On release the code either tweens one page over, rotating pageList so index 1 stays
 * the center, or tweens back. TweenPosEnd then rebinds the side slots, and an optional timer can
 * advance pages on its own.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

public class DragPage : MonoBehaviour
{
    public int CurrentPage { get { return currentPage; } }
    /// <summary>
    /// Index 1 of pageList is the center slot, because PlayTween rotates the list after every turn.
    /// </summary>
    public Transform CurrentPageTF { get { return pageList[1].transform; } }

    /// <summary>
    /// One reused slot. Its index is the page number last passed to dataCallBack for it, and -1
    /// means no page is bound.
    /// </summary>
    public class Page
    {
        public GameObject gameObject;
        public Transform transform;
        public TweenPosition tweenPos;
        public UIWidget widget;
        public int index = -1;

        public Page(GameObject gameObject, Transform transform, TweenPosition tweenPos, UIWidget widget)
        {
            this.gameObject = gameObject;
            this.transform = transform;
            this.tweenPos = tweenPos;
            this.widget = widget;
        }
    }

    private GameObject mGameObject;

    private DragPageEntity pageParam;
    /// <summary>
    /// Always three entries ordered left, center, right. PlayTween rotates them so each list
    /// position matches the same position in pagePos.
    /// </summary>
    private List<Page> pageList = new List<Page>(3);
    private Vector2[] pagePos = new Vector2[3];
    /// <summary>
    /// Seconds each slot tween takes.
    /// </summary>
    private float duration = 0.3f;
    /// <summary>
    /// Divisor of pageWidth: on release, a drag of at least a third of a page turns it.
    /// </summary>
    private float pageOffWidth = 3;
    private int maxPage;
    private int pageWidth;
    /// <summary>
    /// Seconds without interaction before auto play advances. Every drag, programmatic turn and
    /// blocked timer tick pushes autoStartTime this far ahead.
    /// </summary>
    private float autoSpace = 3f;

    private bool loopDragMode;
    private bool autoPlayMode;
    /// <summary>
    /// Set when a drag starts away from horizontal, and it stops this pager from moving for the
    /// rest of that drag.
    /// </summary>
    private bool isLock = false;
    private bool isMoving = false;
    private bool isDrag = false;
    private float startTime;
    private int currentPage;
    private float autoStartTime;
    /// <summary>
    /// Handle held for TimerManager, -1 when no timer is held. Clear passes it by ref to Remove.
    /// </summary>
    int timeId = -1;

    private Vector2 downPos;
    private Vector2 currentPos;

    void Awake()
    {
        mGameObject = this.gameObject;
        // InitPage runs here, so SetData, which reads pageList[1], must come after Awake.
        InitPage();
    }

    public void Clear()
    {
        UICamera.onDragStart -= OnPageDragStart;
        UICamera.onDrag -= OnPageDrag;
        UICamera.onDragEnd -= OnPageDragEnd;
        // Undoes the subscriptions and timer from SetPage, then unbinds every slot through
        // ResetPage.
        TimerManager.Instance.Remove(ref timeId);
        ResetPage();
    }

    [NoToLua]
    public void SetData(DragPageEntity param, int maxPage, int pageWidth, bool loopDragMode = false, bool autoPlayMode = false)
    {
        pageParam = param;
        this.maxPage = maxPage;
        this.pageWidth = pageWidth;
        this.loopDragMode = loopDragMode;
        this.autoPlayMode = autoPlayMode;

        // Slot y comes from the center child's current y, and x is offset by one page width:
        // pageWidth 600 gives -600, 0, 600.
        float y = pageList[1].transform.localPosition.y;
        pagePos[0] = new Vector2(-pageWidth, y);
        pagePos[1] = new Vector2(0, y);
        pagePos[2] = new Vector2(pageWidth, y);

        // With fewer than three pages, wrapping would give both side slots the same page (maxPage
        // 2 at page 0: both sides get 1), so only bounded mode is kept.
        if (maxPage < 3)
        {
            this.autoPlayMode = false;
            this.loopDragMode = false;
        }
    }

    public void SetDataLua(object param, int maxPage, int pageWidth, bool loopDragMode, bool autoPlayMode)
    {
        SetData((DragPageEntity)param, maxPage, pageWidth, loopDragMode, autoPlayMode);
    }

    public void SetPage(int index)
    {
        // Clamps into 0..maxPage-1, so SetData must have set maxPage first.
        index = index < 0 ? 0 : index;
        index = index >= maxPage ? maxPage - 1 : index;
        currentPage = index;

        // Removing before adding keeps a single subscription when SetPage is called again.
        UICamera.onDragStart -= OnPageDragStart;
        UICamera.onDrag -= OnPageDrag;
        UICamera.onDragEnd -= OnPageDragEnd;
        UICamera.onDragStart += OnPageDragStart;
        UICamera.onDrag += OnPageDrag;
        UICamera.onDragEnd += OnPageDragEnd;
        SetShowPage(index);

        if (autoPlayMode)
        {
            autoStartTime = Time.realtimeSinceStartup + autoSpace;
            // Registers TimerCallBack with TimerManager and stores the handle in timeId so Clear
            // can remove it.
            TimerManager.Instance.Add(ref timeId, TimerCallBack, 1, int.MaxValue, false);
        }
    }

    /// <summary>
    /// Puts the slots back in place and calls dataCallBack with the same new and old index, so the
    /// callback gets a chance to redraw the bound data.
    /// </summary>
    public void RefreshData()
    {
        Page page;
        for (int i = 0; i < 3; i++)
        {
            page = pageList[i];
            page.transform.localPosition = pagePos[i];
            pageParam.dataCallBack(page.transform, page.index, page.index);
        }
    }

    /// <summary>
    /// Programmatic turn, where isLeft true pushes content left, toward the next page. It does
    /// nothing while a tween runs, and outside loop or auto mode it does nothing at either end.
    /// </summary>
    public void SetPageTween(bool isLeft)
    {
        autoStartTime = Time.realtimeSinceStartup + autoSpace;
        if (!isMoving && (loopDragMode || autoPlayMode || (isLeft ? currentPage + 1 < maxPage : currentPage - 1 >= 0)))
        {
            SetPageNo(isLeft);
            PlayTween(isLeft);
        }
    }

    /// <summary>
    /// Resizes the UIWidget of each slot and skips slots that have none.
    /// </summary>
    public void Adaptive(int width, int height)
    {
        UIWidget widget;
        for (int i = 0; i < 3; i++)
        {
            widget = pageList[i].widget;
            if (widget != null)
            {
                widget.width = width;
                widget.height = height;
            }
        }
    }

    /// <summary>
    /// Takes the first three children in hierarchy order as slots and adds a disabled TweenPosition
    /// to each, so the object needs at least three children.
    /// </summary>
    private void InitPage()
    {
        Transform childTF;
        GameObject child;
        TweenPosition tweenPos;
        UIWidget widget;
        for (int i = 0; i < 3; i++)
        {
            childTF = transform.GetChild(i);
            child = childTF.gameObject;
            tweenPos = child.AddComponent<TweenPosition>();
            tweenPos.duration = duration;
            tweenPos.enabled = false;
            widget = child.GetComponent<UIWidget>();
            pageList.Add(new Page(child, childTF, tweenPos, widget));
        }
    }

    /// <summary>
    /// Binds the previous, current and next page to the left, center and right slots, then raises
    /// endCallBack.
    /// </summary>
    private void SetShowPage(int index)
    {
        SetPageData(0, currentPage - 1);
        SetPageData(1, currentPage);
        SetPageData(2, currentPage + 1);
        if (pageParam.endCallBack != null)
        {
            pageParam.endCallBack();
        }
    }

    /// <summary>
    /// In loop or auto mode an out-of-range neighbour wraps to the other end, so page 0 gets
    /// maxPage-1 on its left. In bounded mode -1 or maxPage goes to dataCallBack unchanged. The
    /// callback runs only when the slot's index changes, and it receives the transform, the new
    /// index and the old index.
    /// </summary>
    private void SetPageData(int index, int pageIndex)
    {
        //loop mode
        if (loopDragMode || autoPlayMode)
        {
            if (pageIndex < 0)
            {
                pageIndex = maxPage - 1;
            }
            else if (pageIndex >= maxPage)
            {
                pageIndex = 0;
            }
        }
        Page page = pageList[index];
        page.transform.localPosition = pagePos[index];
        if (page.index != pageIndex)
        {
            pageParam.dataCallBack(page.transform, pageIndex, page.index);
            page.index = pageIndex;
        }
    }

    /// <summary>
    /// Only objects tagged DragPage start a swipe. The press point is read from the first touch, or
    /// from the mouse when there is no touch.
    /// </summary>
    public void OnPageDragStart(GameObject obj)
    {
        if (IsDragTarget(obj) && !isDrag)
        {
            isDrag = true;
            if (Input.touchCount > 0)
            {
                downPos = Input.GetTouch(0).position;
            }
            else
            {
                downPos = Input.mousePosition;
            }
            currentPos = downPos;
            startTime = Time.realtimeSinceStartup;
        }
    }

    public void OnPageDrag(GameObject obj, Vector2 delta)
    {
        if (isDrag && !isMoving && !isLock)
        {
            Vector2 nowPos;
            if (Input.touchCount > 0)
            {
                nowPos = Input.GetTouch(0).position;
            }
            else
            {
                nowPos = Input.mousePosition;
            }
            // The incoming delta is replaced by the screen-space step scaled by the UI camera's
            // orthographic size.
            delta = (nowPos - currentPos) * UIManager.UICamera.orthographicSize;
            currentPos = nowPos;
            // Direction is measured from the press point. CheckLockPanel can set isLock, which
            // stops the move.
            Vector2 direction = currentPos - downPos;
            if (direction != Vector2.zero)
            {
                CheckLockPanel(direction);
                if (!isLock)
                {
                    MovePage(delta);
                }
            }
        }
    }

    public void OnPageDragEnd(GameObject obj)
    {
        if (isDrag)
        {
            autoStartTime = Time.realtimeSinceStartup + autoSpace;
            isDrag = false;
            // Total drag, scaled like the per-frame steps. A negative x means the content was
            // pushed left, toward the next page.
            Vector2 direction = (currentPos - downPos) * UIManager.UICamera.orthographicSize;
            bool isLeft = direction.x < 0;

            //normal mode
            //boundary limit
            if (!loopDragMode)
            {
                if ((isLeft && currentPage + 1 >= maxPage) ||
                    (!isLeft && currentPage - 1 < 0))
                {
                    PlayResetTween();
                    return;
                }
            }
            if (!isLock)
            {
                // A turn needs a drag of pageWidth / 3 (200 when pageWidth is 600) or a flick,
                // meaning under 0.5 s and over 10 units.
                if (Mathf.Abs(direction.x) >= pageWidth / pageOffWidth ||
                    ((Time.realtimeSinceStartup - startTime < 0.5f) && Mathf.Abs(direction.x) > 10f))
                {
                    startTime = 0;
                    SetPageNo(isLeft);
                    PlayTween(isLeft);
                    return;
                }
            }
            PlayResetTween();
        }
    }

    /// <summary>
    /// Steps currentPage by one and wraps at both ends. Without loop or auto mode, the callers have
    /// already blocked crossing an end.
    /// </summary>
    private void SetPageNo(bool isLeft)
    {
        if (isLeft)
        {
            currentPage++;
            if (currentPage >= maxPage)
            {
                currentPage = 0;
            }
        }
        else
        {
            currentPage--;
            if (currentPage < 0)
            {
                currentPage = maxPage - 1;
            }
        }
    }

    /// <summary>
    /// Shifts slots by delta.x. In bounded mode a leftward move at the last page leaves the right
    /// slot in place, and a rightward move at the first page leaves the left slot in place. Panel
    /// clipping is switched to ConstrainButDontClip during the move and set back to SoftClip
    /// afterwards.
    /// </summary>
    private void MovePage(Vector2 delta)
    {
        Transform page;
        Vector3 pos;
        int start = 0;
        int end = 3;
        SetPanelClip(UIDrawCall.Clipping.ConstrainButDontClip);
        if (!loopDragMode)
        {
            if (delta.x < 0 && currentPage + 1 >= maxPage)
            {
                end = 2;
            }
            else if (delta.x > 0 && currentPage - 1 < 0)
            {
                start = 1;
                end = 3;
            }
        }
        for (int i = start; i < end; i++)
        {
            page = pageList[i].transform;
            pos = page.localPosition;
            pos.x += delta.x;
            page.localPosition = pos;
        }
        SetPanelClip(UIDrawCall.Clipping.SoftClip);
    }

    /// <summary>
    /// Applies the clipping mode to every panel in pageParam.panelList, when that list is given.
    /// </summary>
    private void SetPanelClip(UIDrawCall.Clipping type)
    {
        if (pageParam.panelList != null)
        {
            for (int i = pageParam.panelList.Count, j = 0; j < i; j++)
            {
                pageParam.panelList[j].clipping = type;
            }
        }
    }

    /// <summary>
    /// Turning left, the left slot jumps to the right position without a tween while the other two
    /// slide one slot left. The list is then rotated so the former right slot sits at index 1, and
    /// turning right mirrors this. TweenPosEnd is added as a one-shot handler on the new center's
    /// tween, and isMoving blocks input until it fires.
    /// </summary>
    private void PlayTween(bool isLeft)
    {
        isMoving = true;
        //left
        if (isLeft)
        {
            Page left = pageList[0];
            left.transform.localPosition = pagePos[2];
            PlayTweenPos(pageList[1], pagePos[0]);
            PlayTweenPos(pageList[2], pagePos[1]);
            pageList.RemoveAt(0);
            pageList.Add(left);
        }
        else
        {
            Page right = pageList[2];
            right.transform.localPosition = pagePos[0];
            PlayTweenPos(pageList[0], pagePos[1]);
            PlayTweenPos(pageList[1], pagePos[2]);
            pageList.RemoveAt(2);
            pageList.Insert(0, right);
        }
        EventDelegate.Add(pageList[1].tweenPos.onFinished, TweenPosEnd, true);
    }

    /// <summary>
    /// Tweens from wherever the slot is now, so a partly dragged slot carries on from its current
    /// position.
    /// </summary>
    private void PlayTweenPos(Page page, Vector3 targetPos)
    {
        page.tweenPos.from = page.transform.localPosition;
        page.tweenPos.to = targetPos;
        page.tweenPos.ResetToBeginning();
        page.tweenPos.PlayForward();
    }

    /// <summary>
    /// Sends all three slots back to their resting positions after a swipe that did not turn.
    /// </summary>
    private void PlayResetTween()
    {
        isLock = false;
        isDrag = false;
        isMoving = true;
        for (int i = 0; i < 3; i++)
        {
            PlayTweenPos(pageList[i], pagePos[i]);
        }
        EventDelegate.Add(pageList[1].tweenPos.onFinished, TweenPosEnd, true);
    }

    /// <summary>
    /// The center slot already holds currentPage's data from its time as a side slot, so only the
    /// two sides are rebound. This is also where the static UIScrollView.IsLock set in
    /// CheckLockPanel is cleared.
    /// </summary>
    private void TweenPosEnd()
    {
        isLock = false;
        isDrag = false;
        isMoving = false;
        UIScrollView.IsLock = false;
        SetPageData(0, currentPage - 1);
        SetPageData(2, currentPage + 1);
        if (pageParam.endCallBack != null)
        {
            pageParam.endCallBack();
        }
    }

    /// <summary>
    /// The angle to the x axis runs from 0 to 180. Within 30 degrees of horizontal (0-30 or
    /// 150-180) the static UIScrollView.IsLock is set. Any other angle sets isLock, and this pager
    /// then ignores the drag. Once either lock is set, later calls do nothing.
    /// </summary>
    private void CheckLockPanel(Vector2 direction)
    {
        if (!UIScrollView.IsLock && !isLock)
        {
            float normalAngle = Vector2.Angle(direction, Vector2.right);
            if ((normalAngle >= 0 && normalAngle <= 30) ||
                (normalAngle >= 150 && normalAngle <= 180))
            {
                UIScrollView.IsLock = true;
            }
            else if (!UIScrollView.IsLock)
            {
                isLock = true;
            }
        }
    }

    /// <summary>
    /// Unbinds each slot by passing -1 as the new index to dataCallBack, and puts the slots back in
    /// place.
    /// </summary>
    private void ResetPage()
    {
        isLock = false;
        isDrag = false;
        isMoving = false;
        Page page;
        for (int i = 0; i < 3; i++)
        {
            page = pageList[i];
            page.transform.localPosition = pagePos[i];
            pageParam.dataCallBack(page.transform, -1, page.index);
            page.index = -1;
        }
        SetPanelClip(UIDrawCall.Clipping.SoftClip);
    }

    /// <summary>
    /// While the object is inactive, being dragged or tweening, the countdown restarts instead of
    /// firing. Otherwise, once autoStartTime passes, it turns to the next page with wraparound.
    /// </summary>
    private void TimerCallBack(int n)
    {
        if (!mGameObject.activeSelf || isDrag || isMoving)
        {
            autoStartTime = Time.realtimeSinceStartup + autoSpace;
            return;
        }
        if (Time.realtimeSinceStartup >= autoStartTime)
        {
            autoStartTime = Time.realtimeSinceStartup + autoSpace;
            SetPageNo(true);
            PlayTween(true);
        }
    }

    private bool IsDragTarget(GameObject obj)
    {
        return obj.CompareTag("DragPage");
    }
}
