/*
 * Full-screen list of entries read from the player parameter "BlackLandDetails", shown through a
 * ScrollController. Start builds the title, registers the item prefab and wires the back button.
 * Each Show rebuilds the list through SetData, and Hide empties both the data list and the
 * controller, so showing the view again never stacks duplicate rows. Adaptive stretches the scroll
 * panel to the device height.
 */
using UnityEngine;
using System.Collections.Generic;

[UI(Layer = UILayer.Default, IsFull = true)]
public class MapBlackLandView : View
{
    private UIPanel scrollPanel;
    private ScrollController scrollCtl;

    private List<ScrollData> scrollDatas;


    public MapBlackLandView() { }

    protected override void Start()
    {
        UILabel labelTitle = GetChildGO("Top/Title/Label").GetComponent<UILabel>();
        labelTitle.text = LanguageManager.Instance.GetLanguage("MapBlackLandTitle");

        // The prefab is registered under "MapBlackLandItem", and every ScrollData built in SetData
        // must use that same key.
        Object itemPrefab = ResourceManager.Instance.GetABResource("View", "MapBlackLandItem");

        GameObject go = GetChildGO("Top/Scroll");
        scrollPanel = go.GetComponent<UIPanel>();
        scrollCtl = go.GetComponent<ScrollController>();
        scrollCtl.AddPrefab("MapBlackLandItem", itemPrefab);

        go = GetChildGO("Top/Btn_Back");
        UIEventListener.Get(go).onClick = OnClickBack;

        scrollDatas = new List<ScrollData>();

    }

    protected override void Show(params object[] data)
    {
        SetData();
    }

    protected override void Hide()
    {
        // Clearing the backing list as well as the controller matters because SetData appends to
        // scrollDatas rather than replacing it.
        scrollDatas.Clear();
        scrollCtl.Clear(true);
    }

    public override void Dispose()
    {
        // The scroll controller is disposed before the base view so its items are released while
        // the view still exists.
        scrollCtl.Dispose();
        base.Dispose();
    }

    protected override void Adaptive()
    {
        // The extra screen height is added to the panel, and its centre is moved down by half of
        // the new height. For example, device height 1334, design height 1136 and panel height 800
        // give height 198, so the rect becomes 998 high with its centre at -499.
        int height = Global.deviceHeight - Global.designHeight;
        scrollPanel.SetRect(0, -(height + scrollPanel.height) * 0.5f,
            scrollPanel.width, scrollPanel.height + height);
    }

    private void SetData()
    {
        scrollCtl.SetParent(scrollCtl.gameObject);

        ScrollData data;
        string blackLandDetails = DatabaseManager.PlayerDatabase.GetParameter("BlackLandDetails");

        // An empty or missing parameter skips parsing, so the controller receives an empty list.
        if (!string.IsNullOrEmpty(blackLandDetails))
        {
            // The first and last characters are dropped, and the rest is split on commas and read
            // in groups of three. For example, "[1,2,3,4,5,6]" yields two items with data "1_2_3"
            // and "4_5_6".
            blackLandDetails = blackLandDetails.Substring(1, blackLandDetails.Length - 2);
            string[] blackInformation = blackLandDetails.Split(',');
            int length = blackInformation.Length;
            for (int i = 0; i < length; i += 3)
            {
                data = new ScrollData("MapBlackLandItem",
                    602, 108, blackInformation[i]+"_"+ blackInformation[i + 1] + "_" + blackInformation[i + 2], -301);
                scrollDatas.Add(data);
            }
        }

        scrollCtl.SetData(scrollDatas, true);

    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.Hide("MapBlackLandView");
        // Leaving this view also reopens the main view through the Lua UI path.
        UIManager.Instance.ShowLua("MainView", UILayer.Default, false);

    }
}
