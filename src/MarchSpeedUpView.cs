/*
 * Popup for speeding up a march. Show subscribes to MarchSpeedUp messages and renders the march
 * passed in, each message renders the march it carries, and Hide unsubscribes, stops the timer and
 * drops the march. A per-interval tick updates the remaining time and the progress bar and closes
 * the popup when time runs out. Both buttons stop at the speed-up limit read in Start, then send a
 * request after a diamond or item check.
 */
using System;
using slg.protocol;
using UnityEngine;

[UI(Layer = UILayer.Pupop)]
public class MarchSpeedUpView : View, IMessage
{
    private UILabel msgLbl;
    private UISlider progress;
    private UILabel timeLbl;
    private UILabel numLbl;
    private GameObject speedUpBtn;
    private UISprite speedUpBtnSp;
    private UILabel speedUpLbl;
    private GameObject speedUpItemBtn;
    private UISprite speedUpItemIcon;
    /// <summary>
    /// Speed-up limit per march, parsed once in Start from the marchSpeedUpTimes parameter.
    /// </summary>
    private int maxNum = 0;

    private MarchData marchData;
    private bool isMass;
    private int timeId = -1;

    public MarchSpeedUpView()
    {
    }

    protected override void Start()
    {
        msgLbl = this.GetComponent<UILabel>("Center/Msg");
        progress = this.GetComponent<UISlider>("Center/Progress");
        timeLbl = this.GetComponent<UILabel>("Center/Progress/Time");
        numLbl = this.GetComponent<UILabel>("Center/Num");
        speedUpLbl = this.GetComponent<UILabel>("Center/SpeedUpBtn/Label");

        speedUpBtn = GetChildGO("Center/SpeedUpBtn");
        UIEventListener.Get(speedUpBtn).onClick = OnClickSpeedUp;
        speedUpBtnSp = speedUpBtn.GetComponent<UISprite>();

        speedUpItemBtn = GetChildGO("Center/SpeedUpItemBtn");
        UIEventListener.Get(speedUpItemBtn).onClick = OnClickSpeedUpItem;
        speedUpItemIcon = this.GetComponent<UISprite>("Center/SpeedUpItemBtn/Icon");

        GameObject mask = GetChildGO("Center/Mask");
        UIEventListener.Get(mask).onClick = OnClickBack;

        maxNum = int.Parse(DatabaseManager.PlayerDatabase.GetParameter("marchSpeedUpTimes"));
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // Only MarchSpeedUp is registered, so cmd is not checked; data[0] must be a MarchData.
        SetData((MarchData)data[0]);
    }

    protected override void Show(params object[] data)
    {
        Message.Instance.Add(MsgCMD.MarchSpeedUp, this);
        SetData((MarchData)data[0]);
        TaskSkipShare.SetCloseHand(true);
    }

    protected override void Hide()
    {
        Message.Instance.Remove(MsgCMD.MarchSpeedUp, this);
        TimerManager.Instance.Remove(ref timeId);
        marchData = null;
        TaskSkipShare.SetCloseHand(false);
    }

    private void SetData(MarchData data)
    {
        marchData = data;
        // Mass marches switch both the item id and the price parameter.
        isMass = marchData.type == MarchType.MARCH_MASS;

        //set speedUp message
        int speedUpItem = isMass ? 1040008 : 1040006;
        if (DatabaseManager.ItemDatabase.HasItem(speedUpItem))
        {
            msgLbl.text = LanguageManager.Instance.GetLanguage("MarchSpeedUpMsg");
            speedUpBtn.SetActive(false);
            speedUpItemBtn.SetActive(true);
            ItemData speedUpItemData = DatabaseManager.ItemDatabase.GetItem(speedUpItem);
            if (speedUpItemData != null)
            {
                speedUpItemIcon.spriteName = speedUpItemData.config.icon;
            }
        }
        else
        {
            speedUpBtn.SetActive(true);
            speedUpItemBtn.SetActive(false);

            string price = DatabaseManager.PlayerDatabase.GetParameter(isMass ? "massAddSpeedPrice" : "marchSpeedUpPrice");
            msgLbl.text = LanguageManager.Instance.GetLanguage("MarchSpeedUpMsg");
            speedUpLbl.text = price;
            // Turns gray once speedUpNum reaches maxNum; e.g. a limit of 3 with 3 used shows
            // btn_gray.
            speedUpBtnSp.spriteName = marchData.speedUpNum < maxNum ? "btn_green" : "btn_gray";
        }

        // Shows remaining uses; e.g. maxNum 3 and speedUpNum 1 show 2.
        numLbl.text = string.Format(LanguageManager.Instance.GetLanguage("MarchSpeedUpNum"), (maxNum - marchData.speedUpNum));

        TimerManager.Instance.Add(ref timeId, TimeCallBack, 1, int.MaxValue, true);
    }

    private void TimeCallBack(int n)
    {
        double time = (marchData.endTime - DatabaseManager.SysTimeMS);
        if (time > 0)
        {
            timeLbl.text = GameUtils.GetTimeHMS(Mathf.CeilToInt((float)time));
            // Fraction already elapsed: with originalTime 100 and 25 left, the bar reads 0.75.
            progress.value = (float)((marchData.originalTime - time) / (marchData.originalTime));
        }
        else
        {
            // When time is up the popup closes by the same path as a mask click.
            OnClickBack(null);
        }
    }

    private void OnClickBack(GameObject obj)
    {
        UIManager.Instance.Hide("MarchSpeedUpView");
    }

    private void OnClickSpeedUp(GameObject obj)
    {
        if (marchData != null)
        {
            // The limit is checked first, so no diamond check runs once the cap is reached.
            if (marchData.speedUpNum >= maxNum)
            {
                UIHelper.Tip(string.Format(LanguageManager.Instance.GetLanguage("MarchSpeedUpLimit"), maxNum), false);
                return;
            }


            int marchSpeedUpPrice = int.Parse(DatabaseManager.PlayerDatabase.GetParameter(isMass ? "massAddSpeedPrice" : "marchSpeedUpPrice"));
            if (MathUtils.CheckUpDiamond(marchSpeedUpPrice))
            {
                Client.Instance.ClientSender.MarchSpeedUpRequest(marchData.id);
            }
        }
    }

    private void OnClickSpeedUpItem(GameObject obj)
    {
        if (marchData != null)
        {
            if (marchData.speedUpNum >= maxNum)
            {
                UIHelper.Tip(string.Format(LanguageManager.Instance.GetLanguage("MarchSpeedUpLimit"), maxNum), false);
                return;
            }
            else
            {
                // Item possession is checked at click time; without the item nothing is sent.
                bool speedUpConditionMet = DatabaseManager.ItemDatabase.HasItem(isMass ? 1040008 : 1040006);
                if (speedUpConditionMet)
                {
                    Client.Instance.ClientSender.MarchSpeedUpRequest(marchData.id);
                }
            }
        }
    }
}
