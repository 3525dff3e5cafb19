/*
 * Full-screen detail page for one system mail: title, sender, time, body text, an optional reward
 * grid and an optional ranking table below the body. Show receives the SystemInfoData, registers
 * for SystemInfoRecvReward and builds the page through SetData. Hide unregisters, releases every
 * pooled reward widget and rank row, then drops the data. Reward widgets are tracked in itemList
 * and rank rows in memberList so Hide can release them. The claim and delete buttons only send
 * requests; the claim button's look is recomputed from isRecv whenever SystemInfoRecvReward
 * arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using System.Security.Cryptography;
using Dragon;

[UI(Layer = UILayer.Default, IsFull = true)]
public class SystemInfoDetailsView : View, IMessage
{
    private UILabel titleLab;

    private UISprite iconSp;
    private UILabel nameLab;
    private UILabel timeLab;
    private Transform msgScrollTf;
    private UIPanel msgPanel;
    private UIScrollView msgScroll;
    private UILabel msgLab;

    private GameObject itemObj;
    private UIScrollView itemScroll;
    private UILabel itemLab;
    private UIGrid itemGrid;
    private UISprite recvBtnSp;
    private UILabel recvBtnLab;

    /// <summary>
    /// Holds the mail being shown and is null after Hide, which is why the handlers and Adaptive
    /// check it.
    /// </summary>
    private SystemInfoData systemInfoData;
    /// <summary>
    /// Pooled reward widgets added to itemGrid; RemoveItem detaches and disposes each one.
    /// </summary>
    private List<PropItem> itemList;

    /// <summary>
    /// Rank row objects taken from the pool; RemoveMember hands them back.
    /// </summary>
    private List<GameObject> memberList;

    protected override void Start()
    {
        titleLab = GetChildGO("Top/Title/Label").GetComponent<UILabel>();

        iconSp = GetChildGO("Top/SystemInfo/Icon").GetComponent<UISprite>();
        nameLab = GetChildGO("Top/SystemInfo/Name").GetComponent<UILabel>();
        timeLab = GetChildGO("Top/SystemInfo/Time").GetComponent<UILabel>();
        msgScrollTf = GetChildTF("Top/SystemInfo/Scroll");
        msgPanel = msgScrollTf.GetComponent<UIPanel>();
        msgScroll = msgScrollTf.GetComponent<UIScrollView>();
        msgLab = GetChildGO("Top/SystemInfo/Scroll/Msg").GetComponent<UILabel>();

        itemObj = GetChildGO("Bottom/Item");
        itemLab = GetChildGO("Bottom/Item/Title/Label").GetComponent<UILabel>();
        itemScroll = GetChildGO("Bottom/Item/Scroll").GetComponent<UIScrollView>();
        itemGrid = GetChildGO("Bottom/Item/Scroll/Grid").GetComponent<UIGrid>();

        GameObject btnObj = GetChildGO("Top/Btn_Back");
        UIEventListener.Get(btnObj).onClick = OnClickBack;
        btnObj = GetChildGO("Top/Btn_Delete");
        UIEventListener.Get(btnObj).onClick = OnClickDelete;

        btnObj = GetChildGO("Bottom/Item/RecvBtn");
        UIEventListener.Get(btnObj).onClick = OnClickRecv;
        recvBtnSp = btnObj.GetComponent<UISprite>();
        recvBtnLab = GetChildGO("Bottom/Item/RecvBtn/Label").GetComponent<UILabel>();

        itemList = new List<PropItem>();

        memberList = new List<GameObject>();
    }

    protected override void Show(params object[] data)
    {
        Message.Instance.Add(MsgCMD.SystemInfoRecvReward, this);
        systemInfoData = (SystemInfoData)data[0];
        SetData();
    }

    protected override void Hide()
    {
        Message.Instance.Remove(MsgCMD.SystemInfoRecvReward, this);
        RemoveItem();
        RemoveMember();
        systemInfoData = null;
    }

    /// <summary>
    /// Sizes the message panel to the extra screen height plus 320, and adds another 320 when the
    /// mail has no reward section. Example: device 1400, design 1280, no reward gives 120 + 320 +
    /// 320 = 760. The panel is then 760 tall with its center at -380, since intv &gt;&gt; 1 halves
    /// as an integer.
    /// </summary>
    protected override void Adaptive()
    {
        if (systemInfoData != null)
        {
            int intv = Global.deviceHeight - Global.designHeight;
            intv += 320;
            if (systemInfoData.reward == null)
            {
                intv += 320;
            }
            msgPanel.SetRect(0f, -(intv >> 1), msgPanel.width, intv);
        }
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // Only SystemInfoRecvReward is registered, so every message just refreshes the claim
        // button.
        SetRecvState();
    }

    private void SetData()
    {
        // Adaptive runs first because the panel height depends on whether the mail has a reward.
        Adaptive();

        if (systemInfoData != null)
        {
            titleLab.text = LanguageManager.Instance.GetLanguage(systemInfoData.title);

            // The [ff0000]...[-] tags are NGUI color markup, so the SYS tag shows in red before
            // the localized sender name.
            nameLab.text = "[ff0000][SYS][-] " + LanguageManager.Instance.GetLanguage(systemInfoData.name);
            timeLab.text = systemInfoData.timeStr;
            if (systemInfoData.reward != null)
            {
                SetRes(systemInfoData.reward.finance);
                SetItem(systemInfoData.reward.items);
                SetEquip(systemInfoData.reward.equipmentlist);
                // The grid is repositioned and the scroll reset only after all three reward groups
                // are added, so the layout includes every new child.
                itemGrid.repositionNow = true;
                itemScroll.ResetPosition();
                itemLab.text = LanguageManager.Instance.GetLanguage(systemInfoData.desc);
                SetRecvState();
                itemObj.SetActive(true);
            }
            else
            {
                itemObj.SetActive(false);
            }

            string str = LanguageManager.Instance.GetLanguage(systemInfoData.content);
            str = GameUtils.Replace(str, "<br>", "\n");
            // Ranked mails replace {0}, {1} and so on in the body with the arg entries in order.
            // For example, "Rank {0}" with arg ["3"] becomes "Rank 3". The body then ends with a
            // divider line.
            if (systemInfoData.rank != null)
            {
                int len = systemInfoData.arg.Count;
                for (int i = 0; i < len; i++)
                {
                    str = str.Replace("{" + i + "}", systemInfoData.arg[i]);
                }
                str += "\r\n------------------------------------------------------";
            }
            msgLab.text = str;
            // SetRank runs after msgLab.text is set because it places rows below the label's
            // printed height.
            if (systemInfoData.rank != null)
            {
                SetRank(systemInfoData.rank.tRank);
            }
            msgScroll.ResetPosition();
        }
    }

    /// <summary>
    /// SetRes, SetItem and SetEquip follow one pattern: take a PropItem from the pool, fill it, add
    /// it to itemGrid at 0.8 scale and record it in itemList. They differ only in which fields and
    /// type value go to SetItem.
    /// </summary>
    private void SetRes(List<FinanceInfo> res)
    {
        GameObject obj;
        Transform tf;
        PropItem item;
        FinanceInfo info;
        Vector2 scale = new Vector2(0.8f, 0.8f);
        int count = res.Count;
        for (int i = 0; i < count; i++)
        {
            obj = PoolManager.Instance.GetAtPool("View", "PropItem");
            item = new PropItem(obj);
            info = res[i];
            item.SetItem(info.type, info.value, 1, ClickItem);
            tf = obj.transform;
            itemGrid.AddChild(tf);
            tf.localScale = scale;
            itemList.Add(item);
        }
    }

    private void SetItem(List<Item> items)
    {
        GameObject obj;
        Transform tf;
        PropItem item;
        Item info;
        Vector2 scale = new Vector2(0.8f, 0.8f);
        int count = items.Count;
        for (int i = 0; i < count; i++)
        {
            obj = PoolManager.Instance.GetAtPool("View", "PropItem");
            item = new PropItem(obj);
            info = items[i];
            item.SetItem(info.item_id, info.item_num, (int)eBag.ITEM, ClickItem);
            tf = obj.transform;
            itemGrid.AddChild(tf);
            tf.localScale = scale;
            itemList.Add(item);
        }
    }

    /// <summary>
    /// Detaches and disposes every reward widget, then empties the list so the next mail starts
    /// with an empty grid.
    /// </summary>
    private void RemoveItem()
    {
        int count = itemList.Count;
        for (int i = 0; i < count; i++)
        {
            itemGrid.RemoveChild(itemList[i].transform);
            itemList[i].Dispose();
        }
        itemList.Clear();
    }

    private void SetEquip(List<PBEquipment> equips)
    {
        GameObject obj;
        Transform tf;
        PropItem item;
        PBEquipment info;
        Vector2 scale = new Vector2(0.8f, 0.8f);
        int count = equips.Count;
        for (int i = 0; i < count; i++)
        {
            obj = PoolManager.Instance.GetAtPool("View", "PropItem");
            item = new PropItem(obj);
            info = equips[i];
            item.SetItem(info.id, info.num, (int)eBag.EQUIP, ClickItem);
            tf = obj.transform;
            itemGrid.AddChild(tf);
            tf.localScale = scale;
            itemList.Add(item);
        }
    }

    /// <summary>
    /// Opens the detail popup with the clicked widget's id, count and type.
    /// </summary>
    private void ClickItem(PropItem item)
    {
        UIManager.Instance.Show("PropDetailsView", item.id, item.num, item.type);
    }

    private void SetRecvState()
    {
        if (systemInfoData != null)
        {
            if (systemInfoData.isRecv)
            {
                recvBtnSp.spriteName = "Btn_gray";
                recvBtnLab.text = LanguageManager.Instance.GetLanguage("SignInReceived");
            }
            else
            {
                recvBtnSp.spriteName = "Btn_green";
                recvBtnLab.text = LanguageManager.Instance.GetLanguage("SignInReceive");
            }
        }
    }

    private void SetRank(List<MailRankInfo> list)
    {
        GameObject obj;
        Transform tf;
        MailRankInfo info;
        UILabel lab;
        Vector2 pos = Vector2.zero;
        int count = list.Count;
        // Rows start just below the message text and step down 40 units each. With a printed
        // height of 200, rows sit at y -200, -240 and -280.
        int posY = -(int)msgLab.printedSize.y;
        for (int i = 0; i < count; i++)
        {
            info = list[i];
            // Rows are parented to the message scroll, so they move with the body text.
            obj = PoolManager.Instance.GetAtPool("View", "SystemInfoDetailsItem", msgScrollTf);
            tf = obj.transform;
            lab = tf.Find("Name").GetComponent<UILabel>();
            lab.text = info.rank + "." + info.name;
            lab = tf.Find("Num").GetComponent<UILabel>();
            lab.text = info.score.ToString();
            pos.y = posY;
            posY -= 40;
            tf.localPosition = pos;
            memberList.Add(obj);
        }
    }

    private void RemoveMember()
    {
        int count = memberList.Count;
        for (int i = 0; i < count; i++)
        {
            // Rows go back to the pool under the same name they were taken with.
            PoolManager.Instance.AddToPool("SystemInfoDetailsItem", memberList[i]);
        }
        memberList.Clear();
    }

    private void OnClickBack(GameObject obj)
    {
        UIManager.Instance.Hide("SystemInfoDetailsView");
        UIManager.Instance.Show("SystemInfoView");
    }

    private void OnClickDelete(GameObject obj)
    {
        if (systemInfoData != null)
        {
            // A mail with an unclaimed reward cannot be deleted; the user gets a tip instead of
            // the confirm dialog.
            if (systemInfoData.reward != null && !systemInfoData.isRecv)
            {
                UIHelper.Tip(LanguageManager.Instance.GetLanguage("SystemInfoDeleteMsg"));
            }
            else
            {
                UIHelper.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("SystemInfoDeleteMsg2"), LanguageManager.Instance.GetLanguage("OK"), DeleteCallBack);
            }
        }
    }

    /// <summary>
    /// Callback given to the confirm dialog; it sends the delete request for the current mail id.
    /// </summary>
    private void DeleteCallBack()
    {
        if (systemInfoData != null)
        {
			Client.Instance.ClientSender.UserDelMailReq(systemInfoData.id);
        }
    }

    private void OnClickRecv(GameObject obj)
    {
        if (systemInfoData != null)
        {
            // Already-claimed mail shows a tip; otherwise a claim request is sent for this mail
            // id.
            if (systemInfoData.isRecv)
            {
                UIHelper.Tip(LanguageManager.Instance.GetLanguage("SystemInfoRecvMsg"));
            }
            else
            {
				Client.Instance.ClientSender.UserGiveMailRewardReq(systemInfoData.id);
            }
        }
    }
}
