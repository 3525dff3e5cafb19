/*
 * Drives a long-press copy popup for registered objects. Init hooks NGUI's press and drag events.
 * Pressing an enabled registered object starts a one-count timer, and TimerCall then shows
 * CopyPopView with the object's stripped label text and its CopyPopObj settings. Releasing without
 * a drag hides the popup unless this press opened it, and any drag hides it and sends CopyDraging.
 * Registrations live in copyLinstenerObjs; they are taken from a pool and returned to it, and the
 * Set methods change an entry's settings after looking up its object.
 */
using UnityEngine;
using System.Collections.Generic;

public static class CopyPop
{
    /// <summary>
    /// Set when this press opened the popup, so the matching release leaves it open.
    /// </summary>
    private static bool copying = false;

    private static GameObject curGameObject;

    static int timerId = -1;

    /// <summary>
    /// Guards against subscribing the handlers twice; Clear resets it so Init can hook them again.
    /// </summary>
    static bool init = false;

    static List<CopyPopObj> copyLinstenerObjs = new List<CopyPopObj>();

    static Pool<CopyPopObj> pool = new Pool<CopyPopObj>();

    public static void Init()
    {
        if (!init)
        {
            UICamera.onPress += Press;
            UICamera.onDragStart += OnDragStart;
            UICamera.onDrag += OnDrag;
            init = true;
        }
    }

    /// <summary>
    /// Concatenates the text of every UILabel under go with NGUI markup stripped. A null go gives
    /// null and no labels give an empty string, and ShowCopy shows nothing for either.
    /// </summary>
    public static string CheckText(GameObject go)
    {
        if (go == null)
        {
            return null;
        }

        var str = string.Empty;
        var txts = go.transform.GetComponentsInChildren<UILabel>();
        foreach (var txt in txts)
        {
            str += NGUIText.StripSymbols(txt.text);
        }

        return str;
    }

    public static void ShowCopy(GameObject obj)
    {
        curGameObject = obj;

        string str = CheckText(curGameObject);

        if (!string.IsNullOrEmpty(str))
        {
            int index = ContainsObj(curGameObject);
            if (index > -1)
            {
                // Passes the object, its text and its CopyPopObj, which carries the position,
                // placement type, flowing and flip settings.
                UIManager.Instance.Show("CopyPopView", curGameObject, str, copyLinstenerObjs[index]);
                copying = true;
            }
            else
            {
                Debug.LogError("has unexpected logic happened,please check this code");
            }
        }
    }

    public static void HideCopy()
    {
        if (UIManager.Instance.IsShow("CopyPopView"))
        {
            UIManager.Instance.Hide("CopyPopView");
        }
    }

    public static void TimerCall(int n)
    {
        TimerManager.Instance.Remove(ref timerId);
        // Marks the pressed object as the current copy message before the popup opens.
        ChatShare.SetCurCopyMsgObj(curGameObject);
        ShowCopy(curGameObject);
    }

    public static void Press(GameObject go, bool isPress)
    {
        // Presses on the popup itself are ignored, so touching it neither restarts the timer nor
        // closes it.
        if (go.name == "CopyPop")
        {
            return;
        }
       
        if (isPress)
        {
            int index = ContainsObj(go);
            // Both flags are reset on every press down, even on unregistered objects, so the
            // following release anywhere can close an open popup.
            copying = false;
            isDraging = false;
            if (index > -1)
            {
                if (!copyLinstenerObjs[index].enable)
                {
                    return;
                }
            }
            else
            {
                return;
            }

            // Interval 1f with count 1: the popup appears only if the press is held until the
            // timer fires, since a release removes the timer.
            timerId = TimerManager.Instance.Add(TimerCall, 1f, 1, false);
          
            curGameObject = go;
        }
        else
        {
            // A plain tap release (no drag, and the popup not opened by this press) closes the
            // popup and clears the current copy message.
            if (!isDraging)
            {
                if (!copying)
                {
                    if (UIManager.Instance.IsShow("CopyPopView"))
                    {
                        UIManager.Instance.Hide("CopyPopView");
                        ChatShare.SetCurCopyMsgObj(null);
                    }
                }
            }
            else
            {
                // A drag already closed the popup in OnDragStart, so the release only clears the
                // flag.
                isDraging = false;
            }

            if (timerId != -1)
            {
                TimerManager.Instance.Remove(ref timerId);
            }
        }
    }

    static bool isDraging = false;

    public static void OnDragStart(GameObject go)
    {
        isDraging = true;
        if (UIManager.Instance.IsShow("CopyPopView"))
        {
            UIManager.Instance.Hide("CopyPopView");
            ChatShare.SetCurCopyMsgObj(null);
            copying = false;
        }
    }

    public static void OnDrag(GameObject go, Vector2 delta)
    {
        isDraging = true;
        // Sent on every drag delta, not once per drag.
        Message.Instance.Send(MsgCMD.CopyDraging);
    }

    public static void OnDragEnd(GameObject go, Vector2 delta)
    {

    }

    /// <summary>
    /// 添加Copy监听
    /// </summary>
    public static void AddCopyListener(GameObject go)
    {
        if (go == null)
        {
            Debug.LogWarning("GameObject is null");
            return;
        }

        int index = ContainsObj(go);
        if (index <= -1)
        {
            // Entries come from the pool rather than new allocations; RemoveCopyListener hands
            // them back.
            var copyInstance = pool.Get();
            copyInstance.linstenerObj = go;
            copyLinstenerObjs.Add(copyInstance);
        }
        else
        {
            Debug.LogWarning("GameObject " + go.name + "has added in listener");
            // A duplicate keeps its existing entry and settings; only the object reference is
            // assigned again.
            copyLinstenerObjs[index].linstenerObj = go;
        }
    }

    public static void RemoveCopyListener(GameObject go)
    {
        if (go == null)
        {
            Debug.LogWarning("GameObject is null");
            return;
        }

        int index = ContainsObj(go);
        if (index > -1)
        {
            var tmpObj = copyLinstenerObjs[index];
            // List.Remove drops the first match, which is the same entry ContainsObj found.
            copyLinstenerObjs.Remove(tmpObj);
            pool.Add(tmpObj);
        }
    }

    /// <summary>
    /// 设置Copy出现的位置
    /// </summary>
    public static void SetCopyObjPostion(GameObject go, CopyPopPostion type ,float x,float y,float z)
    {
        int index = ContainsObj(go);
        if (index > -1)
        {
            // Reads the stored Vector3, overwrites all three components and stores it back along
            // with the placement type.
            var vec = copyLinstenerObjs[index].postion;
            vec.x = x;
            vec.y = y;
            vec.z = z;
            copyLinstenerObjs[index].popType = type;
            copyLinstenerObjs[index].postion = vec;
        }
        else
        {
            Debug.LogWarning("this GameObject not listened ");
        }
    }

    /// <summary>
    /// 设置Copy是否可用
    /// </summary>
    public static void SetCopyObjEnable(GameObject go, bool enable)
    {
        int index = ContainsObj(go);
        if (index > -1)
        {
            copyLinstenerObjs[index].enable = enable;
        }
        else
        {
            Debug.LogWarning("this GameObject not listened ");
        }
    }

    /// <summary>
    /// 设置Copy是否滚动
    /// </summary>
    public static void SetCopyObjFlowing(GameObject go, bool enable)
    {
        int index = ContainsObj(go);
        if (index > -1)
        {
            copyLinstenerObjs[index].isFlowing = enable;
        }
        else
        {
            Debug.LogWarning("this GameObject not listened ");
        }
    }

    /// <summary>
    /// 设置Copy是否在上面
    /// </summary>
    public static void SetCopyObjFlip(GameObject go, bool enable)
    {
        int index = ContainsObj(go);
        if (index > -1)
        {
            copyLinstenerObjs[index].isFlip = enable;
        }
        else
        {
            Debug.LogWarning("this GameObject not listened ");
        }
    }

    public static int ContainsObj(GameObject go)
    {
        // Linear search by Unity object equality. It returns the first matching index or -1, so
        // callers treat index > -1 as registered.
        for (int i = 0; i < copyLinstenerObjs.Count; i++)
        {
            if (copyLinstenerObjs[i].linstenerObj == go)
            {
                return i;
            }
        }

        return -1;
    }

    public static void Clear()
    {
        // Removes any pending timer and unhooks the handlers before the registry is emptied.
        curGameObject = null;
        if (timerId != -1)
        {
            TimerManager.Instance.Remove(ref timerId);
        }

        if (init)
        {
            UICamera.onPress -= Press;
            UICamera.onDragStart -= OnDragStart;
            UICamera.onDrag -= OnDrag;
            init = false;
        }

        copyLinstenerObjs.Clear();
    }
}
