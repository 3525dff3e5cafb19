/*
 * Shows one march or military action as a scroll-list row, with the local side on the left, the
 * opposing side on the right and a progress bar counting down to endTime. SetData stores the
 * MilitaryData, and ShowInfo lays it out in order: row height, type icon, both sides' leader and
 * follower heads, plus button, then the bar. LateUpdate compares endTime with
 * DatabaseManager.SysTime every frame, refreshes the bar every 30th frame and asks
 * MilitaryDatabase to drop the entry once the time has run out. Clicking a side's button, a local
 * follower head or the plus button centres the map on that side's leader.
 */
using UnityEngine;
using Dragon;

public class MilitaryItem : ScrollItem
{
    private GameObject mSelfIcon;
    private UILabel mLabSelfName;
    private UILabel mLabSelfCoord;
    private UIWidget mBtnSelf;
    private GameObject mBtnPlus;
    /// <summary>
    /// Follower slots for selfPlayer[1] onward; selfPlayer[0] is the leader drawn in mSelfIcon, so
    /// seven players fill the row.
    /// </summary>
    private GameObject[] mSelffriendsIcon = new GameObject[6];

    private GameObject mOtherIcon;
    private UILabel mLabOtherName;
    private UILabel mLabOtherCoord;
    private UIWidget mBtnOther;
    /// <summary>
    /// Same layout for otherPlayer, with its leader in mOtherIcon.
    /// </summary>
    private GameObject[] mOtherfriendsIcon = new GameObject[6];

    private UISprite mSprState;
    private UISlider mSlider;
    private UILabel mLabTime;

    private UIWidget mWidget;
    private UISprite mSprBg;
    private Transform bottom;
    private MilitaryData militaryData;
    /// <summary>
    /// Leader coordinates cached by SetSelfData and SetOthersData so the click handlers need no
    /// lookup.
    /// </summary>
    private Vector2 selfCoord;
    private Vector2 otherCoord;

    /// <summary>
    /// Local position for the plus button once all six follower slots are taken.
    /// </summary>
    private Vector3 plusPos = new Vector3(-53f, -97f, 0f);

    private void Awake()
    {
        mSelfIcon = transform.Find("Top/My_Icon").gameObject;
        mLabSelfName = transform.Find("Top/Label_MyName").GetComponent<UILabel>();
        mLabSelfCoord = transform.Find("Top/Label_MyPos").GetComponent<UILabel>();
        mBtnSelf = transform.Find("Top/Btn_Self").GetComponent<UIWidget>();
        mBtnPlus = transform.Find("Top/Btn_Plus").gameObject;
        mOtherIcon = transform.Find("Top/Other_Icon").gameObject;
        mLabOtherName = transform.Find("Top/Label_OtherName").GetComponent<UILabel>();
        mLabOtherCoord = transform.Find("Top/Label_OtherPos").GetComponent<UILabel>();
        mBtnOther = transform.Find("Top/Btn_Other").GetComponent<UIWidget>();

        for (int i = 0; i < 6; i++)
        {
            mSelffriendsIcon[i] = transform.Find("Top/My_friends/My_Icon" + (i + 1)).gameObject;
            mOtherfriendsIcon[i] = transform.Find("Top/Other_friends/Other_Icon" + (i + 1)).gameObject;
        }

        mSprState = transform.Find("Top/Spr_State").GetComponent<UISprite>();
        mSlider = transform.Find("Bottom/Spr_ProgressBg").GetComponent<UISlider>();
        mLabTime = transform.Find("Bottom/Label_Time").GetComponent<UILabel>();

        mWidget = transform.GetComponent<UIWidget>();
        mSprBg = transform.Find("InfoBg").GetComponent<UISprite>();
        bottom = transform.Find("Bottom");

        UIEventListener.Get(mBtnSelf.gameObject).onClick += OnClickSelf;
        UIEventListener.Get(mBtnOther.gameObject).onClick += OnClickSkipOther;
        UIEventListener.Get(mBtnPlus).onClick += OnClickPlus;
        // Clicking a local follower head has the same effect as the plus button.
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
    /// Every type other than Mass ends in a map jump to the local leader's coordinates; the Defense
    /// branch and the fallback do the same thing.
    /// </summary>
    private void OnClickSelf(GameObject go)
    {
        if (militaryData.type == eMilitaryType.Mass)
        {
            // 集结
            long id = militaryData.selfPlayer[0].uid;
        }
        else if (militaryData.type == eMilitaryType.Defense && militaryData.isShowPlus)
        {
            // 防御
            SkipMap((int)selfCoord.x, (int)selfCoord.y);
        }
        else
        {
            SkipMap((int)selfCoord.x, (int)selfCoord.y);
        }
    }

    private void OnClickSkipOther(GameObject go)
    {
        SkipMap((int)otherCoord.x, (int)otherCoord.y);
    }

    /// <summary>
    /// The coordinates go to JumpManager as strings, and the main view is shown after the jump
    /// request.
    /// </summary>
    private void SkipMap(int posX, int posY)
    {
        JumpManager.Instance.Jump(JumpType.MapPos, new object[] { posX.ToString(), posY.ToString() });

        UIManager.Instance.ShowLua("MainView", UILayer.Default);
    }

    void LateUpdate()
    {
        // Example: endTime 500 and SysTime 480 leave 20 seconds.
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
            // Runs on the first frame the time is negative, not only on the 30th-frame tick, so an
            // expired entry is dropped without delay.
            DatabaseManager.MilitaryDatabase.RemoveMilitary(militaryData.id);
        }
    }

    public override void SetData(ScrollData data)
    {
        militaryData = data.data as MilitaryData;
        // Activated before ShowInfo so the row is visible as soon as its contents are set.
        gameObject.SetActive(true);
        ShowInfo();
    }

    public override void Clear()
    {
        militaryData = null;
        gameObject.SetActive(false);
        // militaryData is cleared before deactivation; LateUpdate dereferences it, but Unity does
        // not call LateUpdate on an inactive object.
        base.Clear();
    }

    private void ShowInfo()
    {
        SetHeight();
        SetStateIcon();
        SetSelfData(militaryData.selfPlayer);
        SetOthersData(militaryData.otherPlayer);
        SetPlus();
        // Draws the bar at once instead of waiting up to 30 frames for LateUpdate.
        ShowTime(militaryData.all, militaryData.endTime - DatabaseManager.SysTime);
    }

    private void SetHeight()
    {
        // Example: dataHeight 200 gives both side buttons a height of 150 and puts Bottom at local
        // y -172.
        int height = militaryData.dataHeight;
        mWidget.height = height;
        mSprBg.height = height;
        mBtnSelf.height = mBtnOther.height = height - 50;
        GameUtils.SetLocalPosY(bottom, -(height - 28));
    }

    private void SetPlus()
    {
        mBtnPlus.SetActive(militaryData.isShowPlus);
        if (militaryData.isShowPlus)
        {
            int playersCount = militaryData.selfPlayer.Count;
            // Seven players are the leader plus six followers, so no follower slot is free and the
            // fixed plusPos is used.
            if (playersCount >= 7)
            {
                mBtnPlus.transform.localPosition = plusPos;
            }
            else
            {
                // Otherwise the button takes the slot after the last follower, e.g. three players
                // (the leader plus followers in slots 0 and 1) put it on slot index 2.
                mBtnPlus.transform.position = mSelffriendsIcon[playersCount - 1].transform.position;
            }
        }
    }

    private void SetStateIcon()
    {
        // Types without a case keep whatever sprite, width and rotation the icon already had.
        switch (militaryData.type)
        {
            case eMilitaryType.Attack:
                mSprState.spriteName = "ico_gongji";
                mSprState.width = 52;
                // Rotation is reset in each case so a 180-degree turn left by BeReinforce does not
                // carry over when SetData runs again.
                mSprState.transform.localEulerAngles = Vector3.zero;
                break;
            case eMilitaryType.MassAttack:
                mSprState.spriteName = "ico_gongji";
                mSprState.width = 52;
                mSprState.transform.localEulerAngles = Vector3.zero;
                break;
            case eMilitaryType.Mass:
                mSprState.spriteName = "ico_gongji";
                mSprState.width = 52;
                mSprState.transform.localEulerAngles = Vector3.zero;
                break;
            case eMilitaryType.Defense:
                mSprState.spriteName = "ico_fangyu";
                mSprState.width = 52;
                mSprState.transform.localEulerAngles = Vector3.zero;
                break;
            case eMilitaryType.Reinforce:
                mSprState.spriteName = "ico_yuanzhu";
                mSprState.width = 44;
                mSprState.transform.localEulerAngles = Vector3.zero;
                break;
            case eMilitaryType.BeReinforce:
                mSprState.spriteName = "ico_yuanzhu";
                mSprState.width = 44;
                // BeReinforce shares the reinforce sprite and is told apart only by the
                // upside-down rotation.
                mSprState.transform.localEulerAngles = new Vector3(0, 0, 180);
                break;
        }
    }

    private void SetSelfData(System.Collections.Generic.List<Dragon.WarPlayer> warPlayer)
    {
        // The leader head is drawn at size 69, followers at 60.
        UIHelper.SetHead(warPlayer[0].icon.ToString(), warPlayer[0].uid, mSelfIcon, 69, true);
        string name = GameUtils.BytesToString(warPlayer[0].nickname);
        // When gid is set, the name is prefixed with the decoded gcname in brackets, giving
        // "(gcname)nickname".
        mLabSelfName.text = string.IsNullOrEmpty(warPlayer[0].gid) ? name : string.Format("({0}){1}", GameUtils.BytesToString(warPlayer[0].gcname), name);
        mLabSelfCoord.text = string.Format("({0},{1})", warPlayer[0].pos.x, warPlayer[0].pos.y);
        selfCoord = new Vector2(warPlayer[0].pos.x, warPlayer[0].pos.y);

        for (int i = 0; i < 6; i++)
        {
            // Slot i is shown only when player i + 1 exists, e.g. three players show slots 0 and 1
            // and hide slots 2 to 5.
            mSelffriendsIcon[i].gameObject.SetActive(warPlayer.Count - i > 1);
        }

        for (int i = 1; i < warPlayer.Count; i++)
        {
            // Player i goes to slot i - 1 because index 0 is the leader.
            UIHelper.SetHead(warPlayer[i].icon.ToString(), warPlayer[i].uid, mSelffriendsIcon[i - 1], 60, true);
        }
    }

    private void SetOthersData(System.Collections.Generic.List<Dragon.WarPlayer> warPlayer)
    {
        // Mirrors SetSelfData for the opposing side, except that a follower head here has no click
        // handler.
        UIHelper.SetHead(warPlayer[0].icon.ToString(), warPlayer[0].uid, mOtherIcon, 69, true);
        string name = GameUtils.BytesToString(warPlayer[0].nickname);
        mLabOtherName.text = string.IsNullOrEmpty(warPlayer[0].gid) ? name : string.Format("({0}){1}", GameUtils.BytesToString(warPlayer[0].gcname), name);
        mLabOtherCoord.text = string.Format("({0},{1})", warPlayer[0].pos.x, warPlayer[0].pos.y);
        otherCoord = new Vector2(warPlayer[0].pos.x, warPlayer[0].pos.y);

        for (int i = 0; i < 6; i++)
        {
            mOtherfriendsIcon[i].gameObject.SetActive(warPlayer.Count - i > 1);
        }

        for (int i = 1; i < warPlayer.Count; i++)
        {
            UIHelper.SetHead(warPlayer[i].icon.ToString(), warPlayer[i].uid, mOtherfriendsIcon[i - 1], 60, true);
        }
    }
 	
    private void ShowTime(int totalTime, int remainTime)
    {
        // A negative value leaves the bar and label as they were; LateUpdate removes the entry
        // instead.
        if (remainTime >= 0)
        {
            // The bar fills as time runs out; example: all 300 and 75 seconds left give 1 - 0.25 =
            // 0.75.
            mSlider.value = 1 - remainTime / (float)totalTime;
            mLabTime.text = GameUtils.GetTimeHMS(remainTime);
        }
    }
}
