/*
 * Full-screen picker for constructing alliance buildings. Show loads the normal and grey building
 * atlases and feeds every first-level config into a DragPanel. The panel then calls SetBuilding to
 * draw each tile and SelectBuilding when one is chosen. SelectBuilding reads the alliance's
 * current and maximum count for the type from AllianceBuildDatabase. From those counts it sets the
 * name, count, description colour and button state. Hide resets the panel and drops the atlases,
 * which are loaded again on the next Show.
 */
using System.Collections.Generic;
using UnityEngine;

[UI(Layer = UILayer.Secondary, IsFull = true)]
public class AllianceConstructView : View
{
    private UISprite mBtnSpr;
    private UILabel mLabBtn;
    private UILabel mLabSummary;
    private UILabel mLabBuildingName;
    private UILabel mLabCondition;
    private UITexture mTexture;
    private UIAtlas buildingAtlas;
    private UIAtlas buildingAtlasGrey;
    private DragPanel dragPanel;

    private List<AllianceBuildingConfig> cfgList;
    private AllianceBuildDatabase database;
    private AllianceBuildingConfig cfgData;
    private int current;
    /// <summary>
    /// Allowed count for the selected type. A value of zero marks the type as locked.
    /// </summary>
    private int max;
    private bool isLock;
    private bool isConstruct;
    private string summaryText;

    protected override void Start()
    {
        database = DatabaseManager.AllianceBuildDatabase;
        mBtnSpr = GetChildGO("Bottom/Btn_Construction").GetComponent<UISprite>();
        mLabBtn = GetChildGO("Bottom/Btn_Construction/Label").GetComponent<UILabel>();
        mLabSummary = GetChildGO("Bottom/Info_bg/Label").GetComponent<UILabel>();
        mLabBuildingName = GetChildGO("Top/Title/Label_Title").GetComponent<UILabel>();
        mLabCondition = GetChildGO("Bottom/Spr_Condition/Label_Condition").GetComponent<UILabel>();
        mTexture = GetChildGO("Top/Texture").GetComponent<UITexture>();
        mTexture.mainTexture = (Texture2D)ResourceManager.Instance.GetABResource("NTexRole", "pic_ailbg");
        UIEventListener.Get(mBtnSpr.gameObject).onClick = OnClickConstruction;
        GameObject go = GetChildGO("Top/Btn_Back");
        UIEventListener.Get(go).onClick = OnClickBack;

        dragPanel = GetChildGO("Bottom/BuildingContainer").GetComponent<DragPanel>();
        dragPanel.Init(SetBuilding, SelectBuilding);
    }

    protected override void Adaptive()
    {
        // Extra screen height beyond the design height is added to the background texture. For
        // example, a device height of 1334 against a design height of 1136 adds 198 pixels.
        int pixelsHeight = Global.deviceHeight - Global.designHeight;
        mTexture.height += pixelsHeight;
    }

    protected override void Show(params object[] data)
    {
        // The atlases are loaded on each Show and dropped in Hide. SetBuilding reads them, so
        // tiles can only be drawn correctly while the view is shown.
        buildingAtlas = ResourceManager.Instance.GetAtlas("Building", "BuildingAtlas");
        buildingAtlasGrey = ResourceManager.Instance.GetAtlas("Building", "BuildingAtlasGrey");

        AllianceBuildingConfig skip = null;
        if (data.Length > 0)
        {
            skip = (AllianceBuildingConfig)data[0];
        }
        // The configs come from the values of firstConfigDict. Their order in cfgList is the order
        // the drag panel shows them in.
        this.cfgList = new List<AllianceBuildingConfig>(this.database.firstConfigDict.Values);
        List<object> dataList = new List<object>();
        for (int i = 0; i < this.cfgList.Count; i++)
        {
            dataList.Add(this.cfgList[i]);
        }
        dragPanel.SetData(dataList);

        // The view starts on the config passed as data[0], found by its position in cfgList, or on
        // the first config when nothing is passed.
        int num = skip != null ? this.cfgList.IndexOf(skip) : 0;
        dragPanel.SetItemData(num);
    }

    protected override void Hide()
    {
        dragPanel.Reset();
        buildingAtlas = null;
        buildingAtlasGrey = null;
    }

    /// <summary>
    /// 设置建筑数据
    /// </summary>
    private void SetBuilding(GameObject go, object data)
    {
        AllianceBuildingConfig cfg = (AllianceBuildingConfig)data;
        UISprite icon = go.transform.Find("BuildIcon").GetComponent<UISprite>();
        icon.spriteName = cfg.icon;
        UISprite spr = go.transform.Find("Spr_Bg").GetComponent<UISprite>();
        int buildCount = this.database.GetBuildCount(cfg.buildingType);
        int maxBuildCount = this.database.GetMaxBuildCount(cfg.buildingType);
        string remark;
        int cfg_need;
        bool isCondition = database.IsBuildCondition(cfg, out remark, out cfg_need);
        // A tile uses the grey atlas when the alliance already has as many of the type as allowed
        // (for example 2 of 2) or when IsBuildCondition fails. Otherwise it uses the normal atlas.
        if (buildCount >= maxBuildCount || !isCondition)
        {
            spr.atlas = icon.atlas = this.buildingAtlasGrey;
        }
        else
        {
            spr.atlas = icon.atlas = this.buildingAtlas;
        }
    }

    private void SelectBuilding(GameObject obj, object data)
    {
        this.cfgData = (AllianceBuildingConfig)data;
        this.mLabBuildingName.text = LanguageManager.Instance.GetLanguage(cfgData.name.ToString());
        this.current = this.database.GetBuildCount(this.cfgData.buildingType);
        this.max = this.database.GetMaxBuildCount(this.cfgData.buildingType);
        this.isLock = max == 0;
        if (isLock)
        {
            this.SetLockInfo();
        }
        else
        {
            // Shows the count against the limit. For example, current 1 and max 3 give the
            // localized count caption followed by ":1/3".
            this.mLabCondition.text = string.Format("{0}:{1}/{2}", LanguageManager.Instance.GetLanguage("Building_Count"), current, max);
            // At the limit the description turns grey and the button becomes a blue Skip button
            // instead of the construct button.
            if (this.current >= this.max)
            {
                this.mLabSummary.text = LanguageManager.Instance.GetLanguage(cfgData.description.ToString());
                this.mLabSummary.color = ColorId.mColorGrey;
                this.mLabBtn.text = LanguageManager.Instance.GetLanguage("Skip");
                this.mBtnSpr.spriteName = "Btn_blue";
            }
            else
            {
                // The member count is passed as 0, and the score comes from the player's
                // allianceScore. IsConstruct then decides both the text colour and the button
                // sprite.
                int alliMemberNum = 0;
                int alliScore = DatabaseManager.PlayerDatabase.Player.allianceScore;
                this.summaryText = LanguageManager.Instance.GetLanguage(cfgData.description.ToString());
                this.isConstruct = this.IsConstruct(this.cfgData, alliMemberNum, alliScore);
                this.mLabSummary.text = summaryText;
                // A constructible building gives grey text and a blue button; otherwise the text
                // is red and the button gray.
                this.mLabSummary.color = this.isConstruct ? ColorId.mColorGrey : Color.red;
                this.mLabBtn.text = LanguageManager.Instance.GetLanguage("BuildConstruct");
                this.mBtnSpr.spriteName = this.isConstruct ? "Btn_blue" : "Btn_gray";
            }
        }
    }

    private void SetLockInfo()
    {
    }

    private bool IsConstruct(AllianceBuildingConfig cfg, int alliMemberNum, int alliScore)
    {
        return true;
    }

    private void OnClickConstruction(GameObject go)
    {
    }

    private void OnClickBack(GameObject go)
    {
        // Going back closes this view and opens the alliance management view.
        UIManager.Instance.Hide("AllianceConstructView");
        UIManager.Instance.Show("AllianceManageView");
    }
}
