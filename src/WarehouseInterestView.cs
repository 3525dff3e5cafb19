/*
 * Popup listing alliance warehouse dividends. Show takes a list of finance entries and ShowInfo
 * clones one InterestItem per entry from a hidden template. The items are then placed in a grid of
 * up to four slots, and the background, button and description are resized to one or two rows. The
 * draw button sends the daily take request. Hide and every rebuild return the cloned objects to
 * the pool.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary> 盟战仓库股息界面 </summary>
[UI(Layer = UILayer.Pupop)]
public class WarehouseInterestView : View
{
    private List<Dragon.FinanceInfo> financeInfos;
	private List<InterestItem> items;
    private GameObject interestItemGo;

    private UISprite infoBg;
    private GameObject btnGo;
    private UILabel labDes;
    private Transform downBgTf;

    protected override void Start()
    {
        items = new List<InterestItem>();
        infoBg = GetChildGO("Center/Infos").GetComponent<UISprite>();
        btnGo = GetChildGO("Center/Btn_Draw");
        downBgTf = GetChildGO("Center/Bg/bg_down").transform;

        labDes = GetChildGO("Center/Lab_Des").GetComponent<UILabel>();
        labDes.text = LanguageManager.Instance.GetLanguage("WarehouseInterestTip");

        interestItemGo = GetChildGO("Center/Infos/interest");
        interestItemGo.SetActive(false);

        UILabel tip = GetChildGO("Center/Spr_Title/Lab_Name").GetComponent<UILabel>();
        tip.text = LanguageManager.Instance.GetLanguage("WarehouseInterest");
        tip = GetChildGO("Center/Btn_Draw/label").GetComponent<UILabel>();

        UIEventListener.Get(GetChildGO("Center/Btn_Back")).onClick = OnClickBack;
        UIEventListener.Get(btnGo).onClick = OnClickDraw;
    }

    protected override void Show(params object[] data)
    {
        // The `as` cast gives null for any other type, in which case ShowInfo creates no items.
        financeInfos = data[0] as List<Dragon.FinanceInfo>;

        ShowInfo();
    }

    protected override void Hide()
    {
        financeInfos = null;
        Clear();
    }

    /// <summary> 展示股息信息 </summary>
	private void ShowInfo()
    {
        Clear();
        if (financeInfos != null)
        {
            int len = financeInfos.Count;
            for (int i = 0; i < len; i++)
            {
                // Each item is cloned from the hidden interest template and placed under the info
                // background.
                GameObject go = PoolManager.Instance.GetGo(interestItemGo, infoBg.transform);
                InterestItem item = new InterestItem(go, financeInfos[i]);
                items.Add(item);
            }
            SetItemPos(len);
            SetHeight(len);
        }
    }

    /// <summary>
    /// The layout has four slots. A single item is centred at x -70; otherwise items fill two
    /// columns at x -200 and 45, with rows at y -50 and -130. Items past the fourth are not
    /// positioned.
    /// </summary>
    private void SetItemPos(int len)
    {
        if (len == 1)
        {
            items[0].SetPos(-70, -50);
        }
        else if (len > 1)
        {
            items[0].SetPos(-200, -50);
            items[1].SetPos(45, -50);

            if (len > 2)
            {
                items[2].SetPos(-200, -130);
            }
            if (len > 3)
            {
                items[3].SetPos(45, -130);
            }
        }
    }

    private void SetHeight(int len)
    {
        // With up to two items the panel shrinks by one 80-pixel row. For example, two items give
        // background height 100, button y -50, description y 40 and bottom y -200. Three or four
        // items keep 180, -130, -40 and -280.
        int newHeight = len > 2 ? 0 : 80;

        int offsetHeight = 180;
        int btnHeightDft = -130;
        int desHeightDft = -40;
        int bgHeightDft = -280;

        infoBg.height = offsetHeight - newHeight;
        GameUtils.SetLocalPosY(btnGo.transform, btnHeightDft + newHeight);
        GameUtils.SetLocalPosY(labDes.transform, desHeightDft + newHeight);
        GameUtils.SetLocalPosY(downBgTf, bgHeightDft + newHeight);
    }

    private void OnClickDraw(GameObject go)
    {
        var client = Client.Instance;
        // Only sends the daily take request; nothing in the view changes here.
        client.ClientSender.TakeAllianceDepotDailyReq();
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.Hide("WarehouseInterestView");
    }

	#region other
    private void Clear()
    {
        for (int i = 0; i < items.Count; i++)
        {
            // Each object goes back to the pool before the list is cleared, so ShowInfo can reuse
            // them on the next call.
            PoolManager.Instance.PoolGo(items[i].go);
        }
        items.Clear();
    }
	#endregion

    private class InterestItem
    {
        public GameObject go { get; private set; }
        public Transform tf { get; private set; }

        /// <summary> item构造函数 </summary>
        public InterestItem(GameObject go, Dragon.FinanceInfo info)
        {
            this.go = go;
            tf = go.transform;

            UISprite sprIcon = tf.GetComponent<UISprite>();
            sprIcon.spriteName = DatabaseManager.PlayerDatabase.GetPropertyIcon(info.type);
            UILabel labName = tf.Find("name").GetComponent<UILabel>();
            labName.text = DatabaseManager.PlayerDatabase.GetPropertyName(info.type);
            UILabel labNum = tf.Find("num").GetComponent<UILabel>();
            labNum.text = GameUtils.GetKMNum(info.value);
        }

        public void SetPos(int x, int y)
        {
            tf.localPosition = new Vector3(x, y, 0);
        }
    }
}
