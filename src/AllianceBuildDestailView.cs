/*
 * Full-screen view showing the details of one alliance building. A nested helper fills the header
 * (owner guild, captain, army count, volume, level, state and HP bar) and runs a per-second
 * countdown, while the view builds a scroll list of army rows followed by one join row. Show
 * registers two message handlers and a one-second timer, then applies the AllianceBuildDesData
 * passed as its first argument; Hide undoes all of this and resets the key and request state. A
 * change message for the current building only sets a flag, and the timer turns that flag into a
 * server request at most once per 5 seconds. The scroll position saved at request time is reused
 * when SetArmyInfo rebuilds the list.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

[UI(Layer = UILayer.Default, IsFull = true)]
public class AllianceBuildDestailView : View, IMessage
{
    /// <summary>
    /// Header panel of the detail view. It keeps the data it was given so that the timer can
    /// recompute HP and remaining time on every tick.
    /// </summary>
    private class AlliBuildDestail
    {
        private GameObject gameObject;
        private Transform transform;

        private UILabel mLabguildName;
        private UILabel mLabCaptainName;
        private UILabel mLabMemNum;
        private UILabel mLabState;

        private UILabel mLabLevel;
        private UILabel mLabHp;
        private UISlider mSlider;
        private UISprite mSprHp;

        private UILabel mLabValum;

        private AllianceBuildDesData data;
        private AllianceBuildDestailView view;
        public AlliBuildDestail(GameObject go)
        {
            gameObject = go;
            transform = gameObject.transform;

            mLabguildName = transform.Find("Label_guildName").GetComponent<UILabel>();
            mLabCaptainName = transform.Find("Label_captainName").GetComponent<UILabel>();
            mLabMemNum = transform.Find("Label_MemNum").GetComponent<UILabel>();

            mLabLevel = transform.Find("BuildLevel/Lab_Level").GetComponent<UILabel>();
            mLabState = transform.Find("Label_state").GetComponent<UILabel>();
            mLabHp = transform.Find("Label_Hp").GetComponent<UILabel>();
            mSlider = transform.Find("Spr_ProgressBg").GetComponent<UISlider>();
            mSprHp = transform.Find("Spr_ProgressBar").GetComponent<UISprite>();

            mLabValum = transform.Find("ValumeInfo/Lab_Valume").GetComponent<UILabel>();
        }

        public void SetData(AllianceBuildDesData data, AllianceBuildDestailView view)
        {
            this.data = data;
            this.view = view;
            // The state and captain labels are visible only when iIsHave is non-zero.
            mLabState.gameObject.SetActive(data.iIsHave != 0);
            mLabCaptainName.gameObject.SetActive(data.iIsHave != 0);

            mLabguildName.text = data.gfullname;
            // The captain text is refreshed only when a captain exists; otherwise the label keeps
            // whatever text it had before.
            if (data.captainUser != null)
            {
                string alliName = GameUtils.BytesToString(data.captainUser.gname);
                string nickName = GameUtils.BytesToString(data.captainUser.nickname);
                // With an empty guild name the captain shows as the nickname alone; otherwise it
                // shows as "(guild)nickname".
                string cName = string.IsNullOrEmpty(alliName) ? nickName : string.Format("({0}){1}", alliName, nickName);
                mLabCaptainName.text = string.Format(LanguageManager.Instance.GetLanguage("Captain"),cName);
            }
            mLabMemNum.text = string.Format(LanguageManager.Instance.GetLanguage("ArmyNum"), data.armyNum);
            mLabValum.text = string.Format("{0}{1}/{2}", LanguageManager.Instance.GetLanguage("BuildValmue"), GameUtils.GetMoneyNum(data.currentVolume), GameUtils.GetMoneyNum(data.limitVolume));
            // A building still under construction shows level 0 instead of its configured level.
            int level = data.state == eAlliBuildState.Constructioning ? 0 : data.buildCfg.level;
            mLabLevel.text = string.Format("{0}:{1}", LanguageManager.Instance.GetLanguage("Level"), level);
            // The bar is red while the building is being destroyed and blue in every other state.
            mSprHp.spriteName = data.state == eAlliBuildState.Destroying ? "Progress_red" : "Progress_blue";
            SetTimeAndHp();
        }

        /// <summary>
        /// Maps the building state to a localized label; any state not listed here gives an empty
        /// string.
        /// </summary>
        public string GetStateStr()
        {
            switch (data.state)
            {
                case eAlliBuildState.Constructioning:
                    return LanguageManager.Instance.GetLanguage("AllianceConstructioning");
                case eAlliBuildState.Destroying:
                    return LanguageManager.Instance.GetLanguage("Destroying");
                case eAlliBuildState.Repairing:
                    return LanguageManager.Instance.GetLanguage("Repairing");
                case eAlliBuildState.LevelUping:
                    return LanguageManager.Instance.GetLanguage("Upgrading");
                case eAlliBuildState.Stationing:
                    return LanguageManager.Instance.GetLanguage("AllianceStationing");
            }
            return string.Empty;
        }

        ///<summary>
        /// 设置建造倒计时
        ///</summary>
        private void SetTimeAndHp()
        {
            int nowTime = DatabaseManager.SysTime;
            int times, nowHp, endTime = 0;
            // When a begin or end time exists, HP is extrapolated linearly from beginHp by elapsed
            // seconds times speed, falling while destroying and rising otherwise. For example,
            // beginHp 1000, speed 2 and 30 seconds elapsed give 940 when destroying or 1060
            // otherwise. With neither time set, HP stays at beginHp and the countdown counts as
            // finished.
            if (data.beginTime > 0 || data.endTime > 0)
            {
                times = nowTime - data.beginTime;
                nowHp = data.state == eAlliBuildState.Destroying ? data.beginHp - (int)(times * data.speed) : data.beginHp + (int)(times * data.speed);
                endTime = data.endTime - nowTime;
            }
            else
            {
                nowHp = data.beginHp;
                endTime = 0;
            }

            // While time remains, the label shows the state plus the remaining time as hours,
            // minutes and seconds.
            if (endTime > 0)
            {
                mLabState.text = string.Format("{0}  {1}{2}", GetStateStr(), LanguageManager.Instance.GetLanguage("RemainTime"), GameUtils.GetTimeHMS(endTime));
            }
            else
            {
                // When the countdown ends, a destroying building closes this view and returns to
                // the main view. Any other state is switched to Stationing and announced through
                // AlliBuildChangeState, and from then on TimerCallback no longer updates it.
                if (data.state == eAlliBuildState.Destroying)
                {
                    UIManager.Instance.Hide("AllianceBuildDestailView");
                    UIManager.Instance.ShowLua("MainView", UILayer.Default);
                }
                else
                {
                    data.state = eAlliBuildState.Stationing;
                    string state = GetStateStr();
                    mLabState.text = state;
                    Message.Instance.Send(MsgCMD.AlliBuildChangeState, state);
                }
            }

            if (data != null)
            {
                mLabHp.text = string.Format("{0}{1}/{2}", LanguageManager.Instance.GetLanguage("BuildHp"), GameUtils.GetMoneyNum(nowHp), GameUtils.GetMoneyNum(data.maxHp));
                // The slider shows current HP as a fraction of maximum HP, e.g. 940 of 2000 gives
                // 0.47.
                mSlider.value = (float)nowHp / data.maxHp;
            }
        }

        /// <summary>
        /// Called on each tick by the view. Nothing happens when the data has been cleared or the
        /// building is already Stationing.
        /// </summary>
        public void TimerCallback(int value)
        {
            if (data != null && data.state != eAlliBuildState.Stationing)
            {
                SetTimeAndHp();
            }
        }

        /// <summary>
        /// Clears the data object itself, not just this reference, and drops the view link. SetData
        /// must run again before the timer can update anything.
        /// </summary>
        public void Dispose()
        {
            if (data != null)
            {
                data.Clear();
                data = null;
            }
            view = null;
        }
    }

    /// <summary>
    /// Key of the shown building. It is used to match change messages and is sent with the info and
    /// delete requests.
    /// </summary>
    private byte[] sBuildKey;
    private AlliBuildDestail buildDestail;

    private UILabel mLabTitle;
    private UISprite mBtnDestory;

    private bool isLeader = false;
    public bool isSelfBuild = false;

    private ScrollController mScroll;
    private UIPanel mPanel;
    private List<ScrollData> scrollDataList;
    private string gid;
    /// <summary>
    /// Timer handle, -1 when no timer is registered. Show adds a timer only while this is -1, and
    /// Hide resets it.
    /// </summary>
    private int timeId = -1;
    /// <summary>
    /// First visible scroll index saved just before a refresh request; -1 means no position should
    /// be restored.
    /// </summary>
    private int index = -1;
    /// <summary>
    /// isDataChange marks a pending refresh, and lastReqTime, measured in realtimeSinceStartup,
    /// throttles how often requests go out.
    /// </summary>
    private bool isDataChange;
    private float lastReqTime;
    public AllianceBuildDestailView()
    { }

    protected override void Start()
    {
        scrollDataList = new List<ScrollData>();
        mScroll = GetChildGO("Top/UIScrollView").GetComponent<ScrollController>();
        mPanel = mScroll.transform.GetComponent<UIPanel>();
        mScroll.AddPrefab("AllianceBuildDestailItem", ResourceManager.Instance.GetABResource("View", "AllianceBuildDestailItem"));
        mScroll.AddPrefab("AllianceBuildJoinItem", ResourceManager.Instance.GetABResource("View", "AllianceBuildJoinItem"));

        GameObject obj = GetChildGO("Top/BuildDesGroup");
        buildDestail = new AlliBuildDestail(obj);

        obj = GetChildGO("Top/Btn_Back");
        UIEventListener.Get(obj).onClick = OnClickBack;

        mBtnDestory = GetChildGO("Bottom/Btn_Destroy").GetComponent<UISprite>();
        UIEventListener.Get(mBtnDestory.gameObject).onClick = OnClickDestroy;
        mBtnDestory.transform.GetComponentInChildren<UILabel>().text = LanguageManager.Instance.GetLanguage("BuildingDestroy");

        mLabTitle = GetChildGO("Top/Lab_Title").GetComponent<UILabel>();
    }

    protected override void Adaptive()
    {
        int height = Global.deviceHeight - Global.designHeight;
        // Grows the scroll panel by the screen height beyond the design height and sets its
        // vertical offset to minus half the enlarged height. For example, a 600 panel with 100
        // extra becomes 700 tall at -350.
        mPanel.SetRect(0, -(mPanel.height + height) * 0.5f, mPanel.width, mPanel.height + height);
        mScroll.SetParent(mScroll.gameObject);

    }

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case MsgCMD.AlliBuildDesChange:
                // Only changes to this building set the refresh flag; the actual request waits for
                // the timer.
                if (GameUtils.BytesEqual(sBuildKey, (byte[])data[0]))
                {
                    isDataChange = true;
                }
                break;
            case MsgCMD.AlliBuildDesArmyRecall:
                // A recall triggers an immediate refresh, bypassing the 5-second throttle, and
                // then shows a tip chosen by the action code.
                AllianceBuildInfoReq();
                ArmyRecallTip((int)data[0], (byte[])data[1]);
                break;
        }
    }

    protected override void Show(params object[] data)
    {
        Message.Instance.Add(MsgCMD.AlliBuildDesChange, this);
        Message.Instance.Add(MsgCMD.AlliBuildDesArmyRecall, this);
        if (timeId == -1)
        {
            timeId = TimerManager.Instance.Add(TimerCallback, 1, int.MaxValue, true);
        }
        SetData((AllianceBuildDesData)data[0]);
    }

    private void TimerCallback(int value)
    {
        // Requests a refresh at most once per 5 seconds of real time after a change message. A
        // change that arrives sooner stays pending until that gap has passed.
        if (isDataChange && (Time.realtimeSinceStartup - lastReqTime) > 5f)
        {
            AllianceBuildInfoReq();
        }
        if (buildDestail != null)
        {
            buildDestail.TimerCallback(value);
        }
    }

    private void AllianceBuildInfoReq()
    {
        // Remembers the first visible row so that SetArmyInfo can scroll back to it once the
        // rebuilt list arrives.
        index = mScroll.FirstIndex;
        isDataChange = false;
        lastReqTime = Time.realtimeSinceStartup;
        Client.Instance.ClientSender.AllianceBuildInfoReq(sBuildKey);
    }

    protected override void Hide()
    {
        Message.Instance.Remove(MsgCMD.AlliBuildDesChange, this);
        Message.Instance.Remove(MsgCMD.AlliBuildDesArmyRecall, this);
        TimerManager.Instance.Remove(timeId);
        // Disposing the helper clears the shared data object, so the timer is removed first and
        // stops driving it.
        buildDestail.Dispose();
        timeId = -1;
        index = -1;
        sBuildKey = null;
        isDataChange = false;
        lastReqTime = 0f;
    }

    private void SetData(AllianceBuildDesData data)
    {
        buildDestail.SetData(data,this);
        // The key must be stored before SetArmyInfo runs, because that method passes it into every
        // row.
        sBuildKey = data.sBuildKey;

        string name = LanguageManager.Instance.GetLanguage(data.buildCfg.name.ToString());
        mLabTitle.text = string.Format(LanguageManager.Instance.GetLanguage("BuildDesTitle"), name);

        Player m_player = DatabaseManager.PlayerDatabase.Player;
        // Alliance positions 1 and 2 count as leaders. Only leaders get the red destroy button,
        // and only they reach the confirm dialog.
        isLeader = m_player.alliancePos == 1 || m_player.alliancePos == 2;
        isSelfBuild = m_player.allianceId == data.allianceID;
        // The destroy button appears only for buildings owned by the player's own alliance.
        mBtnDestory.gameObject.SetActive(isSelfBuild);

        mBtnDestory.spriteName = isLeader ? "Btn_red" : "Btn_gray";
        SetArmyInfo(data.captainUser,data.userList,data.iIsHave);
    }

    private void SetArmyInfo(MarchUser captain, List<MarchUser> userList, int iIsHave)
    {
        // Rebuilds the list: the captain row first if there is one, then one row per user, then
        // the join row last. Each row is 610 wide, 10 taller than its info height, and placed at x
        // -305. Row indexes run on across all rows, so a captain plus two users gives indexes 0 to
        // 2 and the join row gets 3.
        mScroll.Clear(true);
        scrollDataList.Clear();
        AlliBuildArmyInfo info;
        ScrollData scData;
        int index = 0;
        int height = 0;
        string state = buildDestail.GetStateStr();

        if (captain != null)
        {
            info = new AlliBuildArmyInfo(captain, state, isLeader, isSelfBuild, iIsHave, sBuildKey,index++);
            height = info.height + 10;
            scData = new ScrollData("AllianceBuildDestailItem", 610f, height, info, -305f);
            scrollDataList.Add(scData);
        }

        if (userList != null && userList.Count > 0)
        {
            for (int i = 0; i < userList.Count; i++)
            {
                info = new AlliBuildArmyInfo(userList[i], state, isLeader, isSelfBuild, iIsHave, sBuildKey, index++);
                height = info.height + 10;
                scData = new ScrollData("AllianceBuildDestailItem", 610f, height, info, -305f);
                scrollDataList.Add(scData);
            }
        }

        info = new AlliBuildArmyInfo(isSelfBuild, iIsHave, index++, ConstructionType.Constructing, 0, 0);
        height = info.height + 10;
        scrollDataList.Add(new ScrollData("AllianceBuildJoinItem", 610f, height, info, -305f));

        mScroll.SetData(scrollDataList, true);
        // Here this.index is the field saved at request time, separate from the local row counter.
        // It is clamped to the last row, so a saved 5 with 4 rows moves to index 3.
        if (this.index != -1)
        {
            this.index = scrollDataList.Count > this.index ? this.index : (scrollDataList.Count - 1);
            mScroll.MoveTo(mScroll.GetData(this.index), false, false, true);
        }
    }

    private void ArmyRecallTip(int action, byte[] delKey)
    {
        // Action 1 selects the repatriate text; any other action selects the recall text.
        string str = action == 1 ? LanguageManager.Instance.GetLanguage("AlliBuildArmyRepatriateSucceed") :
            LanguageManager.Instance.GetLanguage("AlliBuildArmyRecallSucceed");
        UIHelper.Tip(str, true);
    }

    private void OnClickDestroy(GameObject go)
    {
        if (isLeader)
        {
            // Leaders must confirm in a dialog before the delete request is sent and the view
            // closes; everyone else only sees a tip.
            UIHelper.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("DestoryAlliBuildConfirm"), null, () =>
            {
                Client.Instance.ClientSender.AllianceBuildDelReq(sBuildKey);
                OnClickBack(null);
            }, true);
        }
        else
        {
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("DestoryAlliBuildTip"), true);
        }
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.Hide("AllianceBuildDestailView");
        UIManager.Instance.ShowLua("MainView", UILayer.Default);
    }
}
