/*
 * Shows one alliance building as a scroll-list row and keeps its HP bar and countdown moving
 * between server updates. SetData looks up the building's config, maximum HP and state in
 * AllianceBuildDatabase. It turns the HP still to gain or lose into a per-second rate and fills
 * the name, coordinates, up to five player heads and the plus button before drawing the bar.
 * LateUpdate repeats the bar and time refresh every 30th frame from that cached rate, and once the
 * extrapolated HP leaves the range 1 to maxHp the row asks MilitaryDatabase to drop its entry.
 * Clicking the row or the plus button centres the map on the building.
 */
using System.Collections.Generic;
using UnityEngine;
using Dragon;

public class MilitaryAlliBuildItem : ScrollItem
{
    private UISprite mSprBuildIcon;
    private UILabel mLabAlliName;
    private UILabel mLabBuildCoord;
    private GameObject mBtnPlus;
    /// <summary>
    /// Five head slots, filled in order from the player list; the first empty slot also anchors the
    /// plus button.
    /// </summary>
    private GameObject[] usersIcon = new GameObject[5];
    private UISlider mSlider;
    private UILabel mLabTime;
    private UISprite mSprHp;

    private string id;
    private BuildSituationInfo info;
    public eAlliBuildState state;
    public AllianceBuildingConfig buildCfg;
    private int maxHp;
    /// <summary>
    /// HP per second of server time, set in SetData and read by SetTimeAndHp; it is positive in
    /// both directions, and the state decides whether it is added or subtracted.
    /// </summary>
    private float speed;

    /// <summary>
    /// Local position the plus button takes once all five slots hold a player.
    /// </summary>
    private Vector3 plusPos = new Vector3(260f, -97f, 0f);
    private bool isPlus;

    private void Awake()
    {
        mSprBuildIcon = transform.Find("Top/BuildShow/Icon").GetComponent<UISprite>();
        mLabAlliName = transform.Find("Top/Label_gname").GetComponent<UILabel>();
        mLabBuildCoord = transform.Find("Top/Label_buildPos").GetComponent<UILabel>();
        mBtnPlus = transform.Find("Top/Btn_Plus").gameObject;
        for (int i = 0; i < 5; i++)
        {
            usersIcon[i] = transform.Find("Top/users/user" + (i + 1)).gameObject;
        }
        mSlider = transform.Find("Bottom/Spr_ProgressBg").GetComponent<UISlider>();
        mLabTime = transform.Find("Bottom/Label_Time").GetComponent<UILabel>();
        mSprHp = transform.Find("Bottom/Spr_ProgressBar").GetComponent<UISprite>();

        UIEventListener.Get(gameObject).onClick += OnClickSkip;
        UIEventListener.Get(mBtnPlus).onClick += OnClickSkip;
    }

    private void OnClickSkip(GameObject go)
    {
        string posX = info.iX.ToString();
        string posY = info.iY.ToString();
        JumpManager.Instance.Jump(JumpType.MapPos, new object[] { posX, posY });

        UIManager.Instance.ShowLua("MainView", UILayer.Default);
    }

    void LateUpdate()
    {
        // LateUpdate runs every frame; the modulo limits the extrapolation and label work to one
        // frame in thirty.
        if (Time.frameCount % 30 == 0)
        {
            SetTimeAndHp();
        }
    }

    public override void SetData(ScrollData data)
    {
        MilitaryData militaryData = data.data as MilitaryData;
        id = militaryData.id;
        info = militaryData.buildInfo;

        AllianceBuildDatabase allianceBuildDatabase = DatabaseManager.AllianceBuildDatabase;
        buildCfg = allianceBuildDatabase.GetBuildConfigById(info.iBuildID);
        maxHp = allianceBuildDatabase.GetMaxHp(info.iBuildID, info.iBuildStatus);

        state = allianceBuildDatabase.GetBuildState(info.iIsHave, info.iBuildStatus, info.iEndTime, info.iIsRange, info.iHpNow, maxHp);

        // 根据endTime与beginTime计算进度条走速量
        if (state == eAlliBuildState.Destroying)
        {
            // Example: iHpNow 600, iBeginTime 100 and iEndTime 400 give 600 / 300 = 2 HP per
            // second, so HP reaches 0 at iEndTime.
            speed = info.iHpNow / (float)(info.iEndTime - info.iBeginTime);
        }
        else
        {
            // Example: maxHp 1000 and iHpNow 400 over the same 300 seconds give 2 HP per second,
            // so HP reaches maxHp at iEndTime.
            speed = (maxHp - info.iHpNow) / (float)(info.iEndTime - info.iBeginTime);
        }
        mSprHp.spriteName = state == eAlliBuildState.Destroying ? "Progress_red" : "Progress_org";

        SetPlayer(militaryData.selfPlayer);
        SetPlus(militaryData.selfPlayer.Count);
        // Runs after speed, maxHp and state are set because it reads all three; it may remove the
        // entry at once if the extrapolated HP is already out of range.
        SetTimeAndHp();

        gameObject.SetActive(true);
    }

    public override void Clear()
    {
        gameObject.SetActive(false);
    }

    private void SetPlayer(List<WarPlayer> warPlayer)
    {
        string name = LanguageManager.Instance.GetLanguage(buildCfg.name.ToString());
        mLabAlliName.text = string.Format(LanguageManager.Instance.GetLanguage("AllianceBuildName"), info.sAllianceName, name);
        mLabBuildCoord.text = string.Format("({0},{1})", info.iX, info.iY);

        // Slot i is shown only while there is a player for it; players beyond five have no slot
        // and are not drawn.
        for (int i = 0; i < 5; i++)
        {
            // Example: with two players, slots 0 and 1 are shown and slots 2 to 4 are hidden.
            usersIcon[i].gameObject.SetActive(warPlayer.Count - i > 0);
        }

        for (int i = 0; i < warPlayer.Count && i < usersIcon.Length; i++)
        {
            UIHelper.SetHead(warPlayer[i].icon.ToString(), warPlayer[i].uid, usersIcon[i], 60, true);
        }
    }

    private void SetPlus(int userCount)
    {
        Player player = DatabaseManager.PlayerDatabase.Player;
        // Hidden only when the building carries the local player's alliance name and iIsHave is
        // -1; shown in every other case.
        if (player.allianceName == info.sAllianceName && info.iIsHave == -1)
        {
            mBtnPlus.SetActive(false);
        }
        else
        {
            if (userCount >= 5)
            {
                mBtnPlus.transform.localPosition = plusPos;
            }
            else
            {
                // With fewer than five players the button takes the world position of the first
                // empty slot, e.g. two players put it on slot index 2.
                mBtnPlus.transform.position = usersIcon[userCount].transform.position;
            }
            mBtnPlus.SetActive(true);
        }
    }

    private void SetTimeAndHp()
    {
        int curTime = DatabaseManager.SysTime;
        // 血量判断：((上次血量值 + （当前时间 - 上次的前端时间）*走速） / 总血量
        // 时间判断：结束时间 - 当前时间
        int currentHp, remainTime;
        if (info.iBeginTime > 0 || info.iEndTime > 0)
        {
            int secSub = curTime - info.iBeginTime;
            // Example: iHpNow 400, speed 2, curTime 250 and iBeginTime 100 give secSub 150, so HP
            // is 700 while rising or 100 while destroying; the cast drops any fraction.
            currentHp = state == eAlliBuildState.Destroying ? info.iHpNow - (int)(secSub * speed) : info.iHpNow + (int)(secSub * speed);
            remainTime = info.iEndTime - curTime;
        }
        else
        {
            // 如果没有下一阶段的冷却倒计时，那么表示该建筑血量已经达到最大或者为零
            currentHp = info.iHpNow;
            remainTime = 0;
        }

        // 联盟建筑流行损坏，比如拆了一个建筑，打了一个建筑
        if (currentHp <= 0 || currentHp > maxHp)
        {
            // Returning here leaves the label and slider as they were once the entry is dropped.
            DatabaseManager.MilitaryDatabase.RemoveMilitary(id);
            return;
        }

        if (remainTime > 0)
        {
            // Example: with 3725 seconds left while repairing, the label holds the state text, two
            // spaces, the localized RemainTime text and GetTimeHMS(3725).
            mLabTime.text = string.Format("{0}  {1}{2}", GetState(state), LanguageManager.Instance.GetLanguage("RemainTime"), GameUtils.GetTimeHMS(remainTime));
        }
        else
        {
            mLabTime.text = GetState(state);
        }
        // Example: 700 of 1000 HP sets the slider to 0.7.
        mSlider.value = currentHp / (float)maxHp;
    }

    private string GetState(eAlliBuildState state)
    {
        switch (state)
        {
            case eAlliBuildState.Constructioning:
                return LanguageManager.Instance.GetLanguage("AllianceConstructioning");
            case eAlliBuildState.Destroying:
                return LanguageManager.Instance.GetLanguage("Destroying");
            case eAlliBuildState.Repairing:
                return LanguageManager.Instance.GetLanguage("Repairing");
            case eAlliBuildState.LevelUping:
                return LanguageManager.Instance.GetLanguage("Upgrading");
            default:
                // States without a case show no state text, so the label holds only the countdown,
                // or nothing once no time is left.
                return string.Empty;
        }
    }
}
