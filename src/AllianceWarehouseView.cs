/*
 * Full-screen alliance warehouse view built from a depot reply. Show passes the reply to SetData.
 * SetData fills the header block with totals, keeps the building key, sets the destroy button for
 * leaders, and rebuilds the scroll list with one AllianceWarehouseItem row per member. Leaders
 * confirm a destroy, which sends a delete request for the stored key and closes the view. Back
 * hides the view and reopens the Lua main view.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 盟战-盟战建筑仓库
/// </summary>
[UI(Layer = UILayer.Default, IsFull = true)]
public class AllianceWarehouseView : View
{
    private AlliWarehouseDestail buildDestail;
    private UILabel mLabTitle;
    private UISprite mBtnDestory;

    /// <summary>
    /// Building key taken from the depot reply and sent back unchanged in the delete request.
    /// </summary>
    private byte[] sBuildKey;
    private bool isLeader;
    private ScrollController mScroll;
    private UIPanel mPanel;

    private List<ScrollData> scrollDataList;

    protected override void Start()
    {
        scrollDataList = new List<ScrollData>();
        mScroll = GetChildGO("Top/UIScrollView").GetComponent<ScrollController>();
        mPanel = mScroll.transform.GetComponent<UIPanel>();

        mScroll.AddPrefab("AllianceWarehouseItem", ResourceManager.Instance.GetABResource("View", "AllianceWarehouseItem"));
        mScroll.AddPrefab("AllianceBuildJoinItem", ResourceManager.Instance.GetABResource("View", "AllianceBuildJoinItem"));

        GameObject go = GetChildGO("Top/BuildDesGroup");
        buildDestail = new AlliWarehouseDestail(go);

        go = GetChildGO("Top/Btn_Back");
        UIEventListener.Get(go).onClick = OnClickBack;
        mBtnDestory = GetChildGO("Bottom/Btn_Destroy").GetComponent<UISprite>();
        UIEventListener.Get(mBtnDestory.gameObject).onClick = OnClickDestroy;
        mBtnDestory.transform.GetComponentInChildren<UILabel>().text = LanguageManager.Instance.GetLanguage("BuildingDestroy");
        mLabTitle = GetChildGO("Top/Lab_Title").GetComponent<UILabel>();
        // The title is the localized name of the building config fetched by the fixed id 1160700.
        AllianceBuildingConfig cfg = DatabaseManager.AllianceBuildDatabase.GetBuildConfigById(1160700);
        mLabTitle.text = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
    }

    protected override void Adaptive()
    {
        int pixelsHeight = Global.deviceHeight - Global.designHeight;
        // Panel height grows by the extra device height, and its centre moves down by half of the
        // new height. For example, a panel height of 600 with 100 extra pixels gives a rect at y
        // -350 with height 700.
        mPanel.SetRect(0, -(mPanel.height + pixelsHeight) * 0.5f, mPanel.width, mPanel.height + pixelsHeight);
        mScroll.SetParent(mScroll.gameObject);
    }

    protected override void Show(params object[] data)
    {
        // data[0] must be the depot reply, because the cast throws for any other type.
        this.SetData((Dragon.AskAllianceDepotRes)data[0]);
    }

    protected override void Hide()
    {
        buildDestail.Dispose();
    }

    private void SetData(Dragon.AskAllianceDepotRes data)
    {
        buildDestail.SetData(data.list, this);
        sBuildKey = data.sBuildKey;
        Player p = DatabaseManager.PlayerDatabase.Player;
        // Alliance positions 1 and 2 count as leaders. They get the red destroy button and the
        // confirm dialog.
        isLeader = p.alliancePos == 1 || p.alliancePos == 2;
        mBtnDestory.spriteName = isLeader ? "Btn_red" : "Btn_gray";
        SetResInfo(data.list);
    }

    /// <summary> 设置资源详细 	/// </summary>
    private void SetResInfo(List<Dragon.AllianceDepotOnceInfo> userResList)
    {
        // Old rows and data are cleared first, so a null or empty list leaves the scroll view
        // empty.
        mScroll.Clear(true);
        scrollDataList.Clear();
        if (userResList != null && userResList.Count > 0)
        {
            for (int i = 0; i < userResList.Count; i++)
            {
                Dragon.AllianceDepotOnceInfo addedUnit = userResList[i];
                // Each member row is 610 by 110, with -305 (half the width) as the last argument.
                // The height 110 matches the collapsed size AllianceWarehouseItem reports (100
                // plus 10).
                scrollDataList.Add(new ScrollData("AllianceWarehouseItem", 610, 110, addedUnit, -305));
            }
            mScroll.SetData(scrollDataList, true);
        }
    }

    private void OnClickDestroy(GameObject go)
    {
        if (isLeader)
        {
            UIHelper.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("DestoryAlliBuildConfirm"), null, delegate()
            {
                // The delete request is sent and the view closes at once, without waiting for a
                // reply.
                Client.Instance.ClientSender.AllianceBuildDelReq(sBuildKey);
                this.OnClickBack(null);
            });
        }
        else
        {
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("DestoryAlliBuildTip"));
        }
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.Hide("AllianceWarehouseView");
        // Going back hides this view and shows the Lua MainView on the default layer.
        UIManager.Instance.ShowLua("MainView", UILayer.Default, false);
    }

    /// <summary>
    /// Header block showing the alliance name, the number of depositing members and the total
    /// stored resources. It is built once in Start and refilled on each SetData.
    /// </summary>
    private class AlliWarehouseDestail
    {
        private GameObject gameObject;
        private Transform transform;
        private UILabel mLabguildName;
        private UILabel LabPeopleNum;
        private UILabel mLabAllStoreNum;
        private AllianceWarehouseView view;
        public AlliWarehouseDestail(GameObject go)
        {
            this.gameObject = go;
            this.transform = gameObject.transform;
            mLabguildName = this.transform.Find("Label_guildName").GetComponent<UILabel>();
            LabPeopleNum = this.transform.Find("Label_PeopleNum").GetComponent<UILabel>();
            mLabAllStoreNum = this.transform.Find("Label_AllStoreNum").GetComponent<UILabel>();
            UILabel lab = this.transform.Find("Label_allPeople").GetComponent<UILabel>();
            lab.text = LanguageManager.Instance.GetLanguage("AllianceStorageNum");
            lab = this.transform.Find("Label_allReserves").GetComponent<UILabel>();
            lab.text = LanguageManager.Instance.GetLanguage("AllianceResourceAllNum");
            lab = this.transform.Find("ValumeInfo/Lab_Valume").GetComponent<UILabel>();
            lab.text = LanguageManager.Instance.GetLanguage("AllianceStorageViewTip");
        }

        public void SetData(List<Dragon.AllianceDepotOnceInfo> userResList, AllianceWarehouseView view)
        {
            // Totals are summed over every member's resources. For example, two members holding
            // 300 and 1200 show 2 and 1500 (formatted by GetMoneyNum). A null list shows 0 and 0.
            int allNum = 0;
            int depotCount = 0;
            if (userResList != null)
            {
                depotCount = userResList.Count;
                for (int i = 0; i < depotCount; i++)
                {
                    allNum += DatabaseManager.AllianceBuildDatabase.GetResAllNum(userResList[i].info);
                }
            }
            LabPeopleNum.text = depotCount.ToString();
            mLabAllStoreNum.text = GameUtils.GetMoneyNum(allNum);
            mLabguildName.text = DatabaseManager.PlayerDatabase.Player.allianceName;
        }

        public void Dispose()
        {
            view = null;
        }
    }
}
