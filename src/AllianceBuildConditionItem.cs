/*
 * Wraps one pooled row in a list of alliance building upgrade conditions. The constructor looks up
 * the icon, the text, the tick sprite and the button under the row. Then either SetAlliScore or
 * SetPreviaBuild fills the row for one requirement. Each setter shows the go button only when its
 * condition is unmet, and returns a localized tip for the unmet case or an empty string when met.
 * Dispose hands the row back to the pool under its class-name key.
 */
using UnityEngine;
using Dragon;

public class AllianceBuildConditionItem
{
    private GameObject gameObject;
    private Transform transform;

    private UISprite conditionIcon;
    private UILabel conditionLab;
    private UISprite state;
    private GameObject btn;
    private UILabel btnLab;

    public AllianceBuildConditionItem(GameObject go)
    {
        gameObject = go;
        transform = gameObject.transform;

        conditionIcon = transform.Find("icon").GetComponent<UISprite>();
        conditionLab = transform.Find("num").GetComponent<UILabel>();
        state = transform.Find("state").GetComponent<UISprite>();
        btn = transform.Find("btn_go").gameObject;
        btnLab = transform.Find("btn_go/btn_label").GetComponent<UILabel>();
    }

    public string SetAlliScore(int needScore)
    {
        int alliScore = DatabaseManager.PlayerDatabase.Player.allianceScore;
        // The condition is met when the player's alliance score reaches needScore. For example, a
        // score of 500 against a needScore of 500 counts as met.
        bool isMeet = alliScore >= needScore;
        btnLab.text = LanguageManager.Instance.GetLanguage("AllianceGoDonate");
        btn.SetActive(!isMeet);
        state.spriteName = isMeet ? "ico_right" : "ico_wrong";
        conditionIcon.spriteName = "juanxian_jifen";
        conditionLab.text = string.Format("{0}  {1}", LanguageManager.Instance.GetLanguage("AllianceScore"), needScore.ToString());
        // Assigning onClick, rather than adding to it, means a reused pooled row replaces whatever
        // handler the other setter attached earlier.
        UIEventListener.Get(btn).onClick = OnClickDonate;
        return isMeet ? string.Empty : string.Format(LanguageManager.Instance.GetLanguage("AlliBuildLevelUpTip1"), needScore);
    }

    private void OnClickDonate(GameObject go)
    {
        UIHelper.OpenAlliance();
        // After opening the alliance UI, the upgrade view is hidden by its view name.
        UIManager.Instance.Hide("AllianceBuildLevelUpView");
    }

    public string SetPreviaBuild(int buildType, int buildLevel)
    {
        AllianceBuildDatabase buildDatabase = DatabaseManager.AllianceBuildDatabase;
        AllianceBuildingConfig buildCfg = buildDatabase.GetBuildConfig(buildType);
        AllianceBuildData superData = null;
        string name = string.Empty;
        if (buildCfg != null)
        {
            name = LanguageManager.Instance.GetLanguage(buildCfg.name.ToString());
            conditionLab.text = string.Format("{0}  {1}{2}", name, LanguageManager.Instance.GetLanguage("Level"), buildLevel);
            conditionIcon.spriteName = buildCfg.icon;
            superData = buildDatabase.GetSuperBuid(buildType);
        }
        // The condition is unmet when the building type has no config or no super build. Otherwise
        // it is met when that building's config level is at least buildLevel, e.g. level 3 against
        // a required 2.
        bool isMeet = superData != null && superData.config.level >= buildLevel;
        btnLab.text = LanguageManager.Instance.GetLanguage("Skip");
        btn.SetActive(!isMeet);
        state.spriteName = isMeet ? "ico_right" : "ico_wrong";
        UIEventListener.Get(btn).onClick = OnClickSkip;
        // The tip is formatted with buildLevel and the localized name; the name stays empty when
        // the config was missing.
        return isMeet ? string.Empty : string.Format(LanguageManager.Instance.GetLanguage("NeedBuildLevelTip"), buildLevel, name);
    }

    private void OnClickSkip(GameObject go)
    {

    }

    public void Dispose()
    {
        PoolManager.Instance.AddToPool("AllianceBuildConditionItem", gameObject);
    }
}
