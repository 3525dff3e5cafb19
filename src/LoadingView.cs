/*
 * Runs the loading screen: a progress bar with a moving effect, a tip or download line, a player
 * ID line and, when Show gets a chapter and a flag, a timed chapter intro. A 0.1f repeating timer
 * drives TimerCallBack, which takes progress from LoadManager, from elapsed intro time or from
 * both. It maps the value into the band for Global.loadStep and refreshes the bar and texts. An
 * intro that loads resources pauses loading until its time runs out; one that loads nothing hides
 * the view when its time is up. Hide stops the timer and resumes loading.
 */
using UnityEngine;
using System.Collections.Generic;
[UI(Layer = UILayer.Default)]
public class LoadingView : View
{
    private UISlider progress;
    private UILabel progressLab;
    private UILabel playerIdLab;
    private UIWidget logo;
    private Transform loadingEftTf;
    private float progressLenght;
    private int timeId = -1;
    private UITexture bgTex;

    private Transform ageFlagAnimTf;
    private UITexture animBgTex;
    private UITexture ageIconTexture;
    private UISprite ageIconSprite;
    private UILabel ageTitleLab;
    private UILabel ageDetailLab;
    private Transform ageIconAnimTf;

    private UISprite ageIconSp;
    private UITexture ageBgTex;
    private UILabel ageNameLab;

    private Transform progressTf;
    private Transform progressBgTf;

    private int flagAnimCode;
    private int progressAnimCode;
    private int ageIconAnimCode;

    private bool isPlayAnim;
    /// <summary>
    /// Intro start in DatabaseManager.SysTimeMS units; animLastTime is the intro length in the same
    /// units, 3 unless ChapterLoadingTime overrides it.
    /// </summary>
    private double animStartTime;
    private bool isLoadRes = true;
    private int animLastTime = 3;

    private string tipsStr;

    private int clickNum;

    /// <summary>
    /// -1 means no tip count is known; Show keeps the previous value when the parameter is missing.
    /// </summary>
    private int tipsLen = -1;

    protected override void Start()
    {
        progress = GetChildGO("Bottom/Progress").GetComponent<UISlider>();
        progressLab = GetChildGO("Bottom/Progress/Background/ProgressLab").GetComponent<UILabel>();
        playerIdLab = GetChildGO("Bottom/PlayerId").GetComponent<UILabel>();
        logo = GetComponent<UIWidget>("Center/Logo");
        // Full bar width, used to place the effect along the bar.
        progressLenght = GetComponent<UISprite>("Bottom/Progress/Background/Foreground").localSize.x;
        loadingEftTf = GetChildTF("Bottom/Effects/Eft_Loading4");
        bgTex = GetChildGO("Center/Bg").GetComponent<UITexture>();

        // Starts the effect at the bar's left end, 2 units above the bar.
        loadingEftTf.localPosition = new Vector3(-progressLenght / 2f, progress.transform.localPosition.y + 2, progress.transform.localPosition.z);

        ageFlagAnimTf = GetChildTF("Center/FlagAnimation");
        animBgTex = GetChildGO("Center/FlagAnimation/Bg").GetComponent<UITexture>();
        ageIconTexture = GetChildGO("Center/FlagAnimation/AgeIconTexture").GetComponent<UITexture>();
        ageIconSprite = GetChildGO("Center/FlagAnimation/AgeIconSprite").GetComponent<UISprite>();
        ageTitleLab = GetChildGO("Center/FlagAnimation/AgeTitleLabel").GetComponent<UILabel>();
        ageDetailLab = GetChildGO("Center/FlagAnimation/AgeDetailLabel").GetComponent<UILabel>();

        ageIconAnimTf = GetChildTF("Center/AgeIconAnim");
        ageIconSp = GetChildGO("Center/AgeIconAnim/Icon").GetComponent<UISprite>();
        ageBgTex = GetChildGO("Center/AgeIconAnim/Bg").GetComponent<UITexture>();
        ageNameLab = GetChildGO("Center/AgeIconAnim/Label").GetComponent<UILabel>();

        progressTf = GetChildTF("Bottom/Progress");
        progressBgTf = GetChildTF("Bottom/Progress/Background");

        bgTex.mainTexture = Resources.Load<Texture2D>("Texture/LoadingBg");
        animBgTex.mainTexture = Resources.Load<Texture2D>("Texture/LoadingBg");

        //记录点击Logo次数！用于打开log面板
        UIEventListener.Get(GetChildGO("Center/Logo")).onClick = OnClickLogo;
    }

    protected override void Show(params object[] data)
    {
        // 根据数据中标记的数量进行随机
        if (DatabaseManager.PlayerDatabase.GetParameter("LoadingTipsNum") != "LoadingTipsNum")
        {
            // A lookup that returns its own key counts as missing. A found value must parse as an
            // integer, or int.Parse throws.
            tipsLen = int.Parse(DatabaseManager.PlayerDatabase.GetParameter("LoadingTipsNum"));
        }

        // 是否标记了Tips文本的数量
        if (tipsLen > 0)
        {
            // Unity's integer Random.Range excludes the maximum, so tipsLen 5 picks one of
            // LoadingTips_1 to LoadingTips_4.
            int index = Random.Range(1, tipsLen);
            var tipsKey = string.Format("LoadingTips_{0}", index);
            tipsStr = LanguageManager.Instance.GetLanguage(tipsKey);

            // A key that comes back unchanged has no translation, so the tip becomes empty.
            if (tipsKey == tipsStr)
            {
                tipsStr = string.Empty;
            }
        }
        
        if (timeId == -1)
        {
            // Created only when no timer is running; Hide removes it and resets timeId to -1.
            timeId = TimerManager.Instance.Add(TimerCallBack, 0.1f, int.MaxValue, true);
        }

        if (Global.sceneFSM == null || Global.sceneFSM.State == 1 || Global.sceneFSM.PrevState == 1)
        {
            // The logo shows only with no scene FSM, or when its current or previous state is 1;
            // intro mode hides it again below.
            logo.gameObject.SetActive(true);
        }
        else
        {
            logo.gameObject.SetActive(false);
        }

        if (data.Length == 2)
        {
            // Two arguments switch to intro mode: a chapter number, and whether resources load
            // during the intro.
            int chapter = (int)data[0];
            isLoadRes = (bool)data[1];
            isPlayAnim = true;

            int nTime;
            // A missing or non-numeric ChapterLoadingTime keeps the previous animLastTime.
            if (int.TryParse(DatabaseManager.PlayerDatabase.GetParameter("ChapterLoadingTime"), out nTime))
                animLastTime = nTime;

            ageFlagAnimTf.gameObject.SetActive(true);
            ageIconAnimTf.gameObject.SetActive(true);
            bgTex.gameObject.SetActive(false);
            logo.gameObject.SetActive(false);

            GameUtils.LogWarning(string.Format("chapter: {0}",chapter));
            ChapterConfig config = DatabaseManager.PlayerDatabase.GetChapterNewConfig(chapter);
            if (config != null)
            {
                //左上图标
                int id = AgeChangeShare.currentChapter;
                // The corner icon uses AgeChangeShare.currentChapter rather than the chapter
                // argument, while the title text uses the argument.
                var iconKey = "icon_chapter" + id;
                TextureLoadManager.Instance.GetTexture(iconKey, iconKey, ageIconTexture, false);

                var titleStr = string.Format(LanguageManager.Instance.GetLanguage("ChapterTitle"), chapter);
                ageTitleLab.text = string.Format("[b]{0} {1}[/b]", titleStr, LanguageManager.Instance.GetLanguage(config.name));
                ageDetailLab.text = LanguageManager.Instance.GetLanguage(config.desc);
            }

            //中部圆形图片
            int iconId = AgeChangeShare.currentAge;
            ageIconSp.spriteName = "cir_age" + iconId;
            ageBgTex.mainTexture = Resources.Load<Texture2D>("Texture/upgrade_age" + iconId);
            ageNameLab.text = string.Format("[b]{0}[/b]", AgeChangeShare.GetAgeName(iconId));

            // 播放动画
            AniPlayManager.Instance.RemoveAni(flagAnimCode);
            // Each old registration is removed before its transform is added again, and the new
            // codes are kept for the next Show.
            flagAnimCode = AniPlayManager.Instance.AddAni(ageFlagAnimTf);
            AniPlayManager.Instance.RemoveAni(progressAnimCode);
            progressAnimCode = AniPlayManager.Instance.AddAni(progressBgTf);
            AniPlayManager.Instance.RemoveAni(ageIconAnimCode);
            ageIconAnimCode = AniPlayManager.Instance.AddAni(ageIconAnimTf);
            AniPlayManager.Instance.Play(flagAnimCode, true, OnFlagAnimFinish);
            AniPlayManager.Instance.Play(progressAnimCode, true, OnProgressAnimFinish);
            AniPlayManager.Instance.Play(ageIconAnimCode, true, OnIconAnimFinish);
            // Start time for the elapsed-time progress in TimerCallBack.
            animStartTime = DatabaseManager.SysTimeMS;

            // With loading, the load is paused until TimerCallBack resumes it once intro time is
            // up, and the bar and icon animation stay visible. Without loading, only the flag
            // animation stays visible, and TimerCallBack hides the view when time is up.
            if (isLoadRes)
            {
                // 暂停加载
                LoadManager.Instance.PauseLoad();
                ageFlagAnimTf.gameObject.SetActive(false);
                loadingEftTf.gameObject.SetActive(true);
                progressTf.gameObject.SetActive(true);
            }
            else
            {
                ageIconAnimTf.gameObject.SetActive(false);
                loadingEftTf.gameObject.SetActive(false);
                progressTf.gameObject.SetActive(false);
            }
        }
        else
        {
            // Plain mode resets isLoadRes so TimerCallBack reads only load progress, and it shows
            // the background, bar and effect.
            isPlayAnim = false;
            isLoadRes = true;
            ageIconAnimTf.gameObject.SetActive(false);
            ageFlagAnimTf.gameObject.SetActive(false);
            loadingEftTf.gameObject.SetActive(true);
            progressTf.gameObject.SetActive(true);
            bgTex.gameObject.SetActive(true);
            // Replays the progress animation under the code kept from the last intro Show.
            AniPlayManager.Instance.Play(progressAnimCode, true, OnProgressAnimFinish);
        }        

        // Puts the effect back at the bar's left end, scaled by the background's x scale.
        loadingEftTf.localPosition = new Vector3(-0.5f * progressLenght * progressBgTf.localScale.x, ((progressTf.localPosition.y + 2)), 0);

        SoundManager.Instance.PlayMusic(101, null);
    }

    /// <summary>
    /// 国旗换动画结束
    /// </summary>
    private void OnFlagAnimFinish(float delayTime)
    {

    }

    /// <summary>
    /// 加载资源进度条动画结束
    /// </summary>
    private void OnProgressAnimFinish(float delayTime)
    {
    }

    /// <summary>
    /// 时代更换图标动画结束
    /// </summary>
    private void OnIconAnimFinish(float delayTime)
    {

    }

    protected override void Adaptive()
    {
        int space = Global.deviceRealyHeight - Global.designHeight;
        var start = 622;
        // Example: a screen 40 units shorter than the design height gives a logo height of 582; an
        // equal or taller screen keeps 622.
        logo.height = space < 0 ? start + space : start;

        // The backgrounds only grow, to the screen height, and only bgTex's height is checked;
        // nothing here shrinks them.
        if (Global.deviceRealyHeight > bgTex.height)
        {
            bgTex.height = Global.deviceRealyHeight;
            animBgTex.height = Global.deviceRealyHeight;
            ageBgTex.height = Global.deviceRealyHeight;
        }
    }

    protected override void Hide()
    {
        var iconKey = "icon_age" + AgeChangeShare.currentAge;
        // Swaps the corner icon to the age icon, replacing the chapter icon Show set.
        TextureLoadManager.Instance.GetTexture(iconKey, iconKey, ageIconTexture, false); 
        TimerManager.Instance.Remove(ref timeId);
        progress.value = 0;
        clickNum = 0;

        // Moves the start far ahead, so elapsed time measured against it is negative and cannot
        // reach 1.
        animStartTime = float.MaxValue;

        GuideManager.Instance.CheckChapterLoadingSkip();

        ageFlagAnimTf.gameObject.SetActive(true);
        // Loading is resumed whether or not Show paused it.
        LoadManager.Instance.ResumeLoad();

        DatabaseManager.PlayerDatabase.CheckSceneMusic();
    }

    /// <summary>
    /// 设置进度条
    /// </summary>
    private void TimerCallBack(int value)
    {
        float progressF = 0;
        if (!isPlayAnim)
        {
            // Scaled by 0.01, so a load progress of 40 becomes 0.4.
            progressF = LoadManager.Instance.GetProgress() * 0.01f;
        }
        else
        {
            // SysTimeMS is in seconds, so the intro lasts animLastTime seconds.
            float timeProgress =  Mathf.Min(1f, (float)(DatabaseManager.SysTimeMS - animStartTime) / animLastTime);
            GameUtils.LogWarning(string.Format("Time progress: {0}", timeProgress));
            if (!isLoadRes)
            {
                progressF = timeProgress;
                // Mathf.Min clamps the value to exactly 1f, so this equality holds on every tick
                // once animLastTime has elapsed.
                if (timeProgress.Equals(1f))
                {
                    UIManager.Instance.Hide("LoadingView");
                }
            }
            else
            {
                if (timeProgress.Equals(1f))
                {
                    // Called again on every tick after the time is up.
                    LoadManager.Instance.ResumeLoad();
                }
                // Half from loading, half from time: load 40 and time 0.5 give 0.2 + 0.25 = 0.45.
                progressF = LoadManager.Instance.GetProgress() * 0.01f * 0.5f + timeProgress * 0.5f;
            }
        }

        // Each load step maps 0 to 1 into its own band: step 1 to 0-0.3, 2 to 0.3-0.6, 3 to
        // 0.6-0.99 and 4 to 0.99-1; other steps keep the value. Example: step 3 with 0.5 gives 0.5
        // × 0.39 + 0.6 = 0.795.
        if (Global.loadStep == 1)
        {
            progressF *= 0.3f;
        }
        else if (Global.loadStep == 2)
        {
            progressF = progressF * 0.3f + 0.3f;
        }
        else if (Global.loadStep == 3)
        {
            progressF = progressF * 0.39f + 0.6f;
        }
        else if (Global.loadStep == 4)
        {
            progressF = progressF * 0.01f + 0.99f;
        }

        // A value of zero leaves the bar and effect where they are; Hide resets the bar to 0.
        if (progressF > 0)
        {
            progress.value = progressF;
            // The effect's x runs from minus half to plus half the scaled bar width: width 600,
            // scale 1 and value 0.795 give 0.295 × 600 = 177.
            loadingEftTf.localPosition = new Vector3((progressF - 0.5f) * progressLenght * progressBgTf.localScale.x, (progressTf.localPosition.y + 2), 0);
        }
        SetMsg(progressF);
        SetPlayerId();
    }

    /// <summary>
    /// 设置文字提示
    /// </summary>
    private void SetMsg(float num)
    {
        if (CheckVersionManager.Instance.isUpdate)
        {
            // Dividing by 1024 twice turns the size into megabytes: 52428800 gives 50.00, and at
            // num 0.3 the line shows 15.00 of 50.00.
            float totalMB = (float)CheckVersionManager.Instance.totalSize / 1024 / 1024;
            float nowMB = totalMB * num;

          progressLab.text = string.Format(LanguageManager.Instance.GetSystemLanguage("LoadingUpdateMsg"), nowMB.ToString("f2"), totalMB.ToString("f2"));
        }
        else
        {
            if (tipsLen <= 0)
                progressLab.text = LanguageManager.Instance.GetSystemLanguage("LoadingMsg");
            else
            {
                // Empty when the chosen tip key had no translation.
                progressLab.text = tipsStr;
            }
        }
    }

    /// <summary>
    /// 设置用户ID
    /// </summary>
    private void SetPlayerId()
    {
        string str = string.Empty;
        if (Global.isUseSdk)
        {
            string userId = PlatformManager.platfrom.account.userid;
            // Login states 0 and 1 put a status before the user ID, states 2 and 3 replace it, and
            // any other state shows the user ID part alone.
            str = !string.IsNullOrEmpty(userId) ? string.Format("userId:{0}", userId) : string.Empty;

            if (Global.loginStat == 0)
            {
                str = "Connecting SDK ... " + str;
            }
            else if (Global.loginStat == 1)
            {
                str = "Connecting Login Server ... " + str;
            }
            else if (Global.loginStat == 2)
            {
                str = "Connecting Game Server ... ";
            }
            else if (Global.loginStat == 3)
            {
                str = "Starting Game ... ";
            }
        }

        long pid = DatabaseManager.PlayerDatabase.Player.pid;
        // Example: loginStat 3 and pid 1234 give "Starting Game ...    playerId:1234"; a pid of 0
        // or less shows the status text alone.
        playerIdLab.text = pid > 0 ? string.Format("{0}   playerId:{1}", str, pid) : str;
    }

    private void OnClickLogo(GameObject obj)
    {
        // Hide resets the count, so the 15 clicks must fall within one showing.
        ++clickNum;
        //当点击次数大于等于15时，show log view
        if (clickNum >= 15)
        {
            clickNum = 0;

            Global.ShowLog();
        }
    }
}
