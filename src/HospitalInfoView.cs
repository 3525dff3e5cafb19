/*
 * Full-screen list of hospital messages backed by
 * DatabaseManager.InformationDatabase.HospitalInfos. Show subscribes to the HospitalInfo and
 * TrackPointChange messages and fills the list; Hide undoes both, stops the refresh timer and
 * clears the scroll. SetData mirrors the database list into reused ScrollData entries, trims the
 * surplus and starts one repeating timer that refreshes the scroll while the view is shown. A
 * TrackPointChange whose first value is 206 sends a new request for hospital messages, and each
 * HospitalInfo message rebuilds the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Dragon;

[UI(Layer = UILayer.Default, IsFull = true)]
public class HospitalInfoView : View, IMessage
{
    private UIPanel scrollPanel;
    private ScrollController scrollCtl;
    private List<ScrollData> scrollDatas;
    /// <summary>
    /// -1 means no timer is running; Hide sets it back so the next Show can start a new one.
    /// </summary>
    private int timeId = -1;
    protected override void Start()
    {
        UILabel lab = GetChildGO("Top/Title/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("HospitalInfoTitle");

        // Registered under "HospitalInfoItem", the same name every ScrollData entry uses.
        UnityEngine.Object itemPrefab = ResourceManager.Instance.GetABResource("View", "HospitalInfoItem");

        GameObject obj = GetChildGO("Top/Scroll");
        scrollPanel = obj.GetComponent<UIPanel>();
        scrollCtl = obj.GetComponent<ScrollController>();
        scrollCtl.AddPrefab("HospitalInfoItem", itemPrefab);

        obj = GetChildGO("Top/Btn_Back");
        UIEventListener.Get(obj).onClick = OnClickBack;

        scrollDatas = new List<ScrollData>();
    }

    protected override void Show(params object[] data)
    {
        Message.Instance.Add(MsgCMD.HospitalInfo, this);
        Message.Instance.Add(MsgCMD.TrackPointChange, this);
        SetData();
    }

    protected override void Hide()
    {
        TimerManager.Instance.Remove(timeId);
        timeId = -1;
        Message.Instance.Remove(MsgCMD.HospitalInfo, this);
        Message.Instance.Remove(MsgCMD.TrackPointChange, this);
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
        int deviceH = Global.deviceHeight - Global.designHeight;
        // For example deviceH 120 and a panel height 800 give y -460 and height 920.
        scrollPanel.SetRect(0, -(deviceH + scrollPanel.height) * 0.5f, scrollPanel.width, scrollPanel.height + deviceH);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MsgCMD.HospitalInfo)
        {
            SetData();
        }
        else if (cmd == MsgCMD.TrackPointChange)
        {
            // data[0] must be a boxed int, otherwise the unboxing cast throws.
            if ((int)data[0] == 206)
            {
                Client.Instance.ClientSender.HospDeadMsgReq();
            }
        }
    }

    private void SetData()
    {
        scrollCtl.SetParent(scrollCtl.gameObject);
        int i, j;
        ScrollData scrollData;
        List<HospitalInfoData> list = DatabaseManager.InformationDatabase.HospitalInfos;
        if (list != null)
        {
            j = list.Count;
            for (i = 0; i < j; i++)
            {
                // Existing entries are reused in place; for example 5 old entries and 3 messages
                // reuse entries 0 to 2, then j = 5 - 3 = 2 and RemoveRange(3, 2) drops the rest.
                if (i < scrollDatas.Count)
                {
                    scrollData = scrollDatas[i];
                }
                else
                {
                    scrollData = new ScrollData("HospitalInfoItem", 602, 108, null, -301);
                    scrollDatas.Add(scrollData);
                }
                scrollData.data = list[i];
            }

            // After the loop i equals list.Count, so this is the number of surplus entries; an
            // empty list removes them all.
            j = scrollDatas.Count - i;
            if (j > 0)
            {
                scrollDatas.RemoveRange(i, j);
            }

            // The timer starts at most once per Show and only when there are rows; it keeps
            // running until Hide.
            if (timeId == -1 && scrollDatas.Count > 0)
            {
                timeId = TimerManager.Instance.Add(TimerCallBack, 1, int.MaxValue, false);
            }
        }
        else
        {
            // With no list the scroll is cleared, and scrollDatas keeps its old entries for the
            // SetData below.
            scrollCtl.Clear(true);
        }
        scrollCtl.SetData(scrollDatas, true);
    }

    private void TimerCallBack(int value)
    {
        scrollCtl.Refresh();
    }

    #region click
    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.Hide("HospitalInfoView");
        UIManager.Instance.Show("InformationView");
    }
    #endregion
}
