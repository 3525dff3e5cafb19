/*
 * Full-screen view listing the functions of an alliance building. When the alliance's influence
 * info names a building, Show sets current to total range minus remaining range and max to total
 * range, looks up that building's config and lays out the grid; otherwise it logs an error. The
 * title always comes from the config passed as the first Show argument, formatted as name and
 * level. Hide disposes every pooled function item and empties the list.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

[UI(Layer = UILayer.Default, IsFull = true)]
public class AllianceBuildFunctionView : View
{
    private UILabel mLabTitle;
    private UIScrollView mScroll;
    private UIGrid mGrid;

    private UILabel mLabInfluence;

    private AllianceBuildingConfig baseCfg;
    private AllianceBuildingConfig selectCfg;
    private int current;
    private int max;
    private List<AllianceBuildFunctionItem> ItemList;

    public AllianceBuildFunctionView()
    { }

    protected override void Start()
    {
        ItemList = new List<AllianceBuildFunctionItem>();
        mLabTitle = GetChildGO("Top/TitleSprite/TitleLabel").GetComponent<UILabel>();
        mScroll = GetChildGO("Top/UIScrollView").GetComponent<UIScrollView>();
        mGrid = GetChildGO("Top/UIScrollView/UIGrid").GetComponent<UIGrid>();
        mLabInfluence = GetChildGO("Bottom/Lab_influence").GetComponent<UILabel>();

        UIEventListener.Get(GetChildGO("Top/Btn_Back")).onClick = OnClickBack;
    }

    protected override void Adaptive()
    {
        int height = Global.deviceHeight - Global.designHeight;
        UIPanel panel = mScroll.gameObject.GetComponent<UIPanel>();
        // Grows the scroll panel by the height above the design height. The expression -height / 2
        // uses integer division, so an odd 101 extra gives -50.
        panel.SetRect(0, -height / 2, panel.width, panel.height + height);
    }

    protected override void Show(params object[] data)
    {
        AllianceBuildPlusInfo plusInfo = DatabaseManager.AllianceBuildDatabase.influenceInfo;

        if (plusInfo != null && plusInfo.iBuildID > 0)
        {
            // For example, iRangeAll 10 and iRangeNow 3 give current 7 out of max 10.
            current = plusInfo.iRangeAll - plusInfo.iRangeNow;
            max = plusInfo.iRangeAll;

            baseCfg = DatabaseManager.AllianceBuildDatabase.GetBuildConfigById(plusInfo.iBuildID);
            ShowInfo();
        }
        else
        {
            GameUtils.LogError("势力范围信息有误！！");
        }
        // data[0] must be an AllianceBuildingConfig. The title is set whether or not the influence
        // info was valid.
        selectCfg = (AllianceBuildingConfig)data[0];
        mLabTitle.text = string.Format("{0} Lv.{1}", LanguageManager.Instance.GetLanguage(selectCfg.name.ToString()), selectCfg.level);
    }

    protected override void Hide()
    {
        for (int i = 0; i < ItemList.Count; i++)
        {
            ItemList[i].Dispose();
        }
        ItemList.Clear();
    }

    private void ShowInfo()
    {
        // Lays out the grid's current children and then resets the scroll to its starting
        // position.
        mGrid.Reposition();
        mScroll.ResetPosition();
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.Hide("AllianceBuildFunctionView");
        UIManager.Instance.ShowLua("MainView", UILayer.Default);
    }
}
