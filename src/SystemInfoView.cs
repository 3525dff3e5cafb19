/*
 * Mail list of system messages. SystemInfoView feeds
 * DatabaseManager.InformationDatabase.SystemInfos into a ScrollController, and SystemInfoItem
 * draws each row with title, summary, elapsed time and new/gift badges. Clicking a row sends a
 * read request when needed and opens SystemInfoDetailsView; the row's button asks to delete it.
 * While shown, the view reloads on SystemInfo messages and requests a fresh list when the mail
 * red-dot point changes. It also keeps a timer whose callback calls Refresh on the scroll.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Dragon;

public class SystemInfoItem : ScrollItem
{
    private UISprite iconSp;
    private UILabel titleLab;
    private GameObject timeObj;
    private UILabel timeLab;
    private UILabel msgLab;
    private GameObject newObj;
    private GameObject giftObj;

    /// <summary>
    /// Handles drag and click for the row; Init binds it to the scroll controller with OnItemClick
    /// as the click handler.
    /// </summary>
    private DragItem itemDrag;
    private SystemInfoData mData;
    public override void Init(ScrollController scrollCtl)
    {
        base.Init(scrollCtl);

        Transform tf = mTransform.Find("Item");

        itemDrag = mGameObject.GetComponent<DragItem>();

        iconSp = tf.Find("Icon").GetComponent<UISprite>();
        titleLab = tf.Find("Title").GetComponent<UILabel>();
        timeObj = tf.Find("Time").gameObject;

        timeLab = timeObj.GetComponent<UILabel>();
        msgLab = tf.Find("Msg").GetComponent<UILabel>();
        newObj = tf.Find("New").gameObject;
        giftObj = tf.Find("Gift").gameObject;

        GameObject btnObj = mTransform.Find("Button").gameObject;
        UILabel lbl = mTransform.Find("Button/Label").GetComponent<UILabel>();
        lbl.text = LanguageManager.Instance.GetLanguage("Delete");
        UIEventListener.Get(btnObj).onClick = OnBtnClick;

        DragItem.SetType(7);
        itemDrag.Init(7, 106, scrollCtl, mGameObject, OnItemClick);
    }

    public override void SetData(ScrollData data)
    {
        mData = (SystemInfoData)data.data;

        iconSp.spriteName = "ico_chat_gonggao";
        titleLab.text = LanguageManager.Instance.GetLanguage(mData.title);
        msgLab.text = LanguageManager.Instance.GetLanguage(mData.desc);
        // Shows the time elapsed between the mail's timestamp and DatabaseManager.SysTime, so the
        // text changes whenever the row is drawn again.
        timeLab.text = GameUtils.GetTimeDHM(DatabaseManager.SysTime - mData.time);

        newObj.SetActive(!mData.isRead);
        // The gift badge shows only when a reward exists and has not been claimed.
        giftObj.SetActive(!mData.isRecv && mData.reward != null);

        base.SetData(data);
    }

    public override void Clear()
    {
        // Clearing mData makes both click handlers do nothing for this row until SetData runs
        // again.
        mData = null;
        base.Clear();
    }

    private void OnItemClick(GameObject obj)
    {
        if (mData != null)
        {
            if (!mData.isRead)
            {
                // The read request is sent only for unread mail; the details view opens either
                // way.
                Client.Instance.ClientSender.UserReadMailReq(mData.id);
            }
            UIManager.Instance.Show("SystemInfoDetailsView", mData);
        }
    }

    private void OnBtnClick(GameObject obj)
    {
        if (mData != null)
        {
            // Same rule as the details page: an unclaimed reward blocks deletion and shows a tip.
            if (mData.reward != null && !mData.isRecv)
            {
                UIHelper.Tip(LanguageManager.Instance.GetLanguage("SystemInfoDeleteMsg"));
            }
            else
            {
                UIHelper.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("SystemInfoDeleteMsg2"), LanguageManager.Instance.GetLanguage("OK"), DeleteCallBack);
            }
        }
    }

    private void DeleteCallBack()
    {
        if (mData != null)
        {
            Client.Instance.ClientSender.UserDelMailReq(mData.id);
        }
    }
}

[UI(Layer = UILayer.Default, IsFull = true)]
public class SystemInfoView : View, IMessage
{
    /// <summary>
    /// -1 means no timer is registered. SetData starts a timer only in that state, and Hide resets
    /// the field to -1.
    /// </summary>
    private int timeId = -1;

    private UIPanel scrollPanel;
    private ScrollController scrollCtl;
    private List<ScrollData> scrollDatas;

    protected override void Start()
    {
        UILabel titleLab = GetChildGO("Top/Title/Label").GetComponent<UILabel>();
        titleLab.text = LanguageManager.Instance.GetLanguage("SystemInfoTitle");

        UnityEngine.Object prefab = ResourceManager.Instance.GetABResource("View", "SystemInfoItem");

        GameObject scroll = GetChildGO("Top/Scroll");
        scrollPanel = scroll.GetComponent<UIPanel>();
        scrollCtl = scroll.GetComponent<ScrollController>();
        scrollCtl.AddPrefab("SystemInfoItem", prefab);

        GameObject btnObj = GetChildGO("Top/Btn_Back");
        UIEventListener.Get(btnObj).onClick = OnClickBack;

        scrollDatas = new List<ScrollData>();
    }

    protected override void Show(params object[] args)
    {
        Message.Instance.Add(MsgCMD.SystemInfo, this);
        Message.Instance.Add(MsgCMD.TrackPointChange, this);
        SetData();
    }

    protected override void Hide()
    {
        TimerManager.Instance.Remove(timeId);
        timeId = -1;

        Message.Instance.Remove(MsgCMD.SystemInfo, this);
        Message.Instance.Remove(MsgCMD.TrackPointChange, this);

        // Clearing the cached ScrollData objects means the next Show builds the list from nothing.
        scrollDatas.Clear();
        scrollCtl.Clear(true);
    }

    public override void Dispose()
    {
        scrollCtl.Dispose();
        base.Dispose();
    }

    protected override void Adaptive()
    {
        int height = Global.deviceHeight - Global.designHeight;
        // Grows the panel by the extra device height and centers it. With a panel height of 800
        // and 120 extra pixels, the rect sits at y -460 with height 920.
        scrollPanel.SetRect(0, -(height + scrollPanel.height) * 0.5f, scrollPanel.width, scrollPanel.height + height);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MsgCMD.SystemInfo)
        {
            SetData();
        }
        else if (cmd == MsgCMD.TrackPointChange)
        {
            // Only the mail red-dot id triggers a fresh mail list request.
            if ((int)data[0] == (int)ReddotData.eRedDotDef.Mail)
            {
                Client.Instance.ClientSender.UserMailListReq();
            }
        }
    }

    private void SetData()
    {
        scrollCtl.SetParent(scrollCtl.gameObject);
        int count, i;
        ScrollData scrollData;
        SystemInfoData data;
        List<SystemInfoData> list = DatabaseManager.InformationDatabase.SystemInfos;
        if (list != null)
        {
            count = list.Count;
            for (i = 0; i < count; i++)
            {
                // Existing ScrollData objects are reused by index, and new ones are created only
                // for the shortfall.
                if (i < scrollDatas.Count)
                {
                    scrollData = scrollDatas[i];
                }
                else
                {
                    scrollData = new ScrollData("SystemInfoItem", 602, 108, null, 0);
                    scrollDatas.Add(scrollData);
                }
                data = list[i];
                scrollData.data = data;
            }
            // After the loop, i equals list.Count, so surplus cached entries are trimmed. For
            // example, 5 cached entries and 3 mails removes 2 entries starting at index 3.
            count = scrollDatas.Count - i;
            if (count > 0)
            {
                scrollDatas.RemoveRange(i, count);
            }
            // The timer starts only the first time there is at least one row, and its id is kept
            // so Hide can remove it.
            if (timeId == -1 && scrollDatas.Count > 0)
            {
                timeId = TimerManager.Instance.Add(TimerCallBack, 1, int.MaxValue, false);
            }
        }
        else
        {
            scrollCtl.Clear(true);
        }

        scrollCtl.SetData(scrollDatas);
    }

    private void TimerCallBack(int value)
    {
        scrollCtl.Refresh();
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.Hide("SystemInfoView");
        // Back returns to InformationView.
        UIManager.Instance.Show("InformationView");
    }
}
