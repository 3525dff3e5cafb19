/*
 * Shows one march against, or in defence of, an alliance building as a scroll-list row. The local
 * leader and up to six followers sit on the left, the building's alliance name and coordinates on
 * the right, and a progress bar counts down to endTime. SetData stores the MilitaryData, and
 * ShowInfo lays it out in order, taking the building fields from militaryData.warBuild. LateUpdate
 * refreshes the bar every 30th frame and asks MilitaryDatabase to drop the entry once endTime has
 * passed. The building button jumps the map to the building, while the self button, plus button
 * and follower heads jump to the local leader for three of the building types.
 */
using UnityEngine;
using Dragon;

public class MilitaryMassBuildItem : ScrollItem
{
    private GameObject mSelfIcon;
    private UILabel mLabSelfName;
    private UILabel mLabSelfCoord;
    private UIWidget mBtnSelf;
    private GameObject mBtnPlus;
    private UILabel mLabBuildName;
    private UILabel mLabBuildCoord;
    private UIWidget mBtnBuild;

    /// <summary>
    /// Follower slots for selfPlayer[1] onward; selfPlayer[0] is the leader in mSelfIcon.
    /// </summary>
    private GameObject[] mSelffriendsIcon = new GameObject[6];

    private UISprite mSprState;
    private UISlider mSlider;
    private UILabel mLabTime;

    private UIWidget mWidget;
    private UISprite mSprBg;
    private Transform bottom;
    private MilitaryData militaryData;
    private Vector2 selfCoord;
    /// <summary>
    /// Building coordinates cached by SetBuildsData for OnClickSkipBuild.
    /// </summary>
    private Vector2 BuildCoord;

    private Vector3 plusPos = new Vector3(-53f, -97f, 0f);

    private void Awake()
    {
        mSelfIcon = transform.Find("Top/My_Icon").gameObject;
        mLabSelfName = transform.Find("Top/Label_MyName").GetComponent<UILabel>();
        mLabSelfCoord = transform.Find("Top/Label_MyPos").GetComponent<UILabel>();
        mBtnSelf = transform.Find("Top/Btn_Self").GetComponent<UIWidget>();
        mBtnPlus = transform.Find("Top/Btn_Plus").gameObject;
        mLabBuildName = transform.Find("Top/Label_BuildName").GetComponent<UILabel>();
        mLabBuildCoord = transform.Find("Top/Label_BuildPos").GetComponent<UILabel>();
        mBtnBuild = transform.Find("Top/Btn_Build").GetComponent<UIWidget>();

        for (int i = 0; i < 6; i++)
        {
            mSelffriendsIcon[i] = transform.Find("Top/My_friends/My_Icon" + (i + 1)).gameObject;
        }

        mSprState = transform.Find("Top/Spr_State").GetComponent<UISprite>();
        mSlider = transform.Find("Bottom/Spr_ProgressBg").GetComponent<UISlider>();
        mLabTime = transform.Find("Bottom/Label_Time").GetComponent<UILabel>();

        mWidget = transform.GetComponent<UIWidget>();
        mSprBg = transform.Find("InfoBg").GetComponent<UISprite>();
        bottom = transform.Find("Bottom");

        UIEventListener.Get(mBtnSelf.gameObject).onClick += OnClickSelf;
        UIEventListener.Get(mBtnBuild.gameObject).onClick += OnClickSkipBuild;
        UIEventListener.Get(mBtnPlus).onClick += OnClickPlus;
        for (int i = 0; i < mSelffriendsIcon.Length; i++)
        {
            UIEventListener.Get(mSelffriendsIcon[i]).onClick += OnClickPlus;
        }
    }

    private void OnClickPlus(GameObject go)
    {
        OnClickSelf(null);
    }

    /// <summary>
    /// Only the three types in the second branch reach SkipMap; any other type ends without a jump.
    /// </summary>
    private void OnClickSelf(GameObject go)
    {
        if (militaryData.type == eMilitaryType.MassAllianceBuild)
        {
            // 集结
            long id = militaryData.selfPlayer[0].uid;
        }
        else if (militaryData.type == eMilitaryType.MassAttackAllianceBuild || 
            militaryData.type == eMilitaryType.AttackAllianceBuild || militaryData.type == eMilitaryType.DefenseAllianceBuild)
        {
            SkipMap((int)selfCoord.x, (int)selfCoord.y);
        }
    }

    private void OnClickSkipBuild(GameObject go)
    {
        SkipMap((int)BuildCoord.x, (int)BuildCoord.y);
    }

    private void SkipMap(int posX, int posY)
    {
        JumpManager.Instance.Jump(JumpType.MapPos, new object[] { posX.ToString(), posY.ToString() });
        UIManager.Instance.ShowLua("MainView", UILayer.Default);
    }

    void LateUpdate()
    {
        // Example: endTime 500 and SysTime 480 leave 20 seconds; a negative result removes the
        // entry on that same frame.
        int remainTime = militaryData.endTime - DatabaseManager.SysTime;
        // 排除可能存在的bug，时间计算超过临界值
        if (remainTime >= 0)
        {
            if (Time.frameCount % 30 == 0)
            {
                ShowTime(militaryData.all, remainTime);
            }
        }
        else
        {
            DatabaseManager.MilitaryDatabase.RemoveMilitary(militaryData.id);
        }
    }

    public override void SetData(ScrollData data)
    {
        militaryData = data.data as MilitaryData;
        gameObject.SetActive(true);
        ShowInfo();
    }

    public override void Clear()
    {
        militaryData = null;
        gameObject.SetActive(false);
        base.Clear();
    }

    private void ShowInfo()
    {
        SetHeight();
        SetStateIcon();
        SetSelfData(militaryData.selfPlayer);
        SetBuildsData(militaryData.warBuild);
        SetPlus();
        // Draws the bar at once instead of waiting up to 30 frames for LateUpdate.
        ShowTime(militaryData.all, militaryData.endTime - DatabaseManager.SysTime);
    }

    private void SetHeight()
    {
        int height = militaryData.dataHeight;
        mWidget.height = height;
        mSprBg.height = height;
        // Example: dataHeight 200 gives both buttons a height of 150 and puts Bottom at local y
        // -172.
        mBtnSelf.height = mBtnBuild.height = height - 50;
        GameUtils.SetLocalPosY(bottom, -(height - 28));
    }

    private void SetPlus()
    {
        mBtnPlus.SetActive(militaryData.isShowPlus);
        if (militaryData.isShowPlus)
        {
            int playersCount = militaryData.selfPlayer.Count;
            // Seven or more players fill the leader slot and all six follower slots, so the fixed
            // plusPos is used.
            if (playersCount >= 7)
            {
                mBtnPlus.transform.localPosition = plusPos;
            }
            else
            {
                // Otherwise the button takes the first free follower slot, e.g. four players put
                // it on slot index 3.
                mBtnPlus.transform.position = mSelffriendsIcon[playersCount - 1].transform.position;
            }
        }
    }

    private void SetStateIcon()
    {
        long allianceId = DatabaseManager.PlayerDatabase.Player.allianceId;
        bool noAlliance = allianceId == 0;
        bool isHave = militaryData.warBuild.iIsHave != -1;
        // isAssist is true when both flags agree. A player in an alliance gets assist when iIsHave
        // is -1 and attack otherwise, and a player with no alliance gets assist when iIsHave is
        // not -1.
        bool isAssist = noAlliance == isHave;

        // Defence uses its own icon whatever isAssist is; width is set in every branch so a
        // previous width does not carry over.
        if (militaryData.type == eMilitaryType.DefenseAllianceBuild)
        {
            mSprState.spriteName = "ico_fangyu";
            mSprState.width = 55;
        }
        else
        {
            mSprState.spriteName = isAssist ? "ico_yuanzhu" : "ico_gongji";
            // The reinforce sprite is drawn 44 wide, the attack sprite 55.
            mSprState.width = isAssist ? 44 : 55;
        }
    }

    private void SetSelfData(System.Collections.Generic.List<Dragon.WarPlayer> warPlayer)
    {
        UIHelper.SetHead(warPlayer[0].icon.ToString(), warPlayer[0].uid, mSelfIcon, 69, true);
        string name = GameUtils.BytesToString(warPlayer[0].nickname);
        mLabSelfName.text = string.IsNullOrEmpty(warPlayer[0].gid) ? name : string.Format("({0}){1}", GameUtils.BytesToString(warPlayer[0].gcname), name);
        mLabSelfCoord.text = string.Format("({0},{1})", warPlayer[0].pos.x, warPlayer[0].pos.y);
        selfCoord = new Vector2(warPlayer[0].pos.x, warPlayer[0].pos.y);

        for (int i = 0; i < 6; i++)
        {
            // Slot i is shown only when player i + 1 exists, e.g. three players show slots 0 and
            // 1.
            mSelffriendsIcon[i].gameObject.SetActive(warPlayer.Count - i > 1);
        }

        for (int i = 1; i < warPlayer.Count; i++)
        {
            UIHelper.SetHead(warPlayer[i].icon.ToString(), warPlayer[i].uid, mSelffriendsIcon[i - 1], 60, true);
        }
    }

    private void SetBuildsData(Dragon.WarBuild warBuild)
    {
        // The right-hand label shows the alliance name decoded from bytes.
        mLabBuildName.text = GameUtils.BytesToString(warBuild.allianceName);
        mLabBuildCoord.text = string.Format("({0},{1})", warBuild.allianceBuildList.iX, warBuild.allianceBuildList.iY);
        BuildCoord = new Vector2(warBuild.allianceBuildList.iX, warBuild.allianceBuildList.iY);
    }
 	
    private void ShowTime(int totalTime, int remainTime)
    {
        if (remainTime >= 0)
        {
            // Example: all 300 and 75 seconds left give 0.75; a negative remainder leaves the bar
            // and label as they were.
            mSlider.value = 1 - remainTime / (float)totalTime;
            mLabTime.text = GameUtils.GetTimeHMS(remainTime);
        }
    }
}
