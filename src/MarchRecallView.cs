/*
 * Popup for confirming a march recall. Show reads the march id, type and end time, and SetData
 * chooses between an item button and a priced button. A timer closes the popup once system time
 * passes the end time. Either button sends a recall for the stored id after its own check, and
 * Hide stops the timer and resets SetCloseHand to false after Show set it to true.
 */
using System;
using UnityEngine;
using slg.protocol;

[UI(Layer = UILayer.Pupop)]
public class MarchRecallView : View
{
    private UILabel msgLbl;
    private GameObject recallBtn;
    private UILabel recallBtnLbl;
    private GameObject recallItemBtn;
    private UISprite recallItemBtnSp;

    /// <summary>
    /// Set from Show's arguments and read by both click handlers.
    /// </summary>
    private long marchId;
    private MarchType type;
    private double endTime;

    private int timeId;
    private bool isMass;

    public MarchRecallView()
    {
    }

    protected override void Start()
    {
        UILabel titleLbl = this.GetComponent<UILabel>("Center/Title/Label");
        titleLbl.text = LanguageManager.Instance.GetLanguage("MarchRecallTitle");
        msgLbl = this.GetComponent<UILabel>("Center/Msg");
        recallBtnLbl = this.GetComponent<UILabel>("Center/RecallBtn/Label");

        recallBtn = GetChildGO("Center/RecallBtn");
        UIEventListener.Get(recallBtn).onClick = OnClickRecall;

        recallItemBtn = GetChildGO("Center/RecallItemBtn");
        UIEventListener.Get(recallItemBtn).onClick = OnClickRecallItem;
        recallItemBtnSp = this.GetComponent<UISprite>("Center/RecallItemBtn/Icon");

        GameObject mask = GetChildGO("Center/Mask");
        UIEventListener.Get(mask).onClick = OnClickBack;
    }

    protected override void Show(params object[] data)
    {
        // data must hold the id, a march type that converts to int, and the end time, in that
        // order.
        SetData(Convert.ToInt64(data[0]), Convert.ToInt32(data[1]), Convert.ToDouble(data[2]));
        TaskSkipShare.SetCloseHand(true);
    }

    protected override void Hide()
    {
        TimerManager.Instance.Remove(ref timeId);
        TaskSkipShare.SetCloseHand(false);
    }

    private void SetData(long marchId, int marchType, double endTime)
    {
        this.marchId = marchId;
        this.type = (MarchType)marchType;
        this.endTime = endTime;
        // Mass marches use a different item id and price parameter in both SetData and the click
        // handlers.
        this.isMass = type == MarchType.MARCH_MASS;

        //set recall message
        int recallItem = this.isMass ? 1040009 : 1040007;
        // Holding the item hides the priced button and shows the item button with that item's
        // icon.
        if (DatabaseManager.ItemDatabase.HasItem(recallItem))
        {
            recallBtn.SetActive(false);
            recallItemBtn.SetActive(true);
            ItemData recallItemData = DatabaseManager.ItemDatabase.GetItem(recallItem);
            if (recallItemData != null)
            {
                recallItemBtnSp.spriteName = recallItemData.config.icon;
                recallBtnLbl.text = "1";
            }
            msgLbl.text = LanguageManager.Instance.GetLanguage("MarchRecallMsg");
        }
        else
        {
            recallBtn.SetActive(true);
            recallItemBtn.SetActive(false);

            string price = DatabaseManager.PlayerDatabase.GetParameter(this.isMass ? "massReturnPrice" : "marchReturnPrice");
            msgLbl.text = LanguageManager.Instance.GetLanguage("MarchRecallMsg");
            recallBtnLbl.text = price;
        }

        // Each tick checks whether the end time has passed and closes the popup if so.
        TimerManager.Instance.Add(ref timeId, TimeCallBack, 1, int.MaxValue, true);
    }

    private void TimeCallBack(int n)
    {
        if (DatabaseManager.SysTimeMS > endTime)
        {
            UIManager.Instance.Hide("MarchRecallView");
        }
    }

    private void OnClickBack(GameObject obj)
    {
        UIManager.Instance.Hide("MarchRecallView");
    }

    private void OnClickRecall(GameObject obj)
    {
        // The price is read again at click time; int.Parse throws if the parameter is not an
        // integer string. The request is sent only when the diamond check passes.
        int marchReturnPrice = int.Parse(DatabaseManager.PlayerDatabase.GetParameter(this.isMass ? "massReturnPrice" : "marchReturnPrice"));
        if (MathUtils.CheckUpDiamond(marchReturnPrice))
        {
            Client.Instance.ClientSender.MarchRecallRequest(marchId);
        }
    }

    private void OnClickRecallItem(GameObject obj)
    {
        int recallItem = this.isMass ? 1040009 : 1040007;
        // Possession is checked again at click time rather than taken from SetData.
        if (DatabaseManager.ItemDatabase.HasItem(recallItem))
        {
            Client.Instance.ClientSender.MarchRecallRequest(marchId);
        }
    }
}
