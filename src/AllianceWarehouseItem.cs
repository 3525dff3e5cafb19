/*
 * Scroll row for one alliance member's deposit in the alliance warehouse. SetData shows the
 * member's head, name and total stored amount. The unfold button toggles a panel of pooled ResItem
 * entries, one per resource with a positive value. Each toggle reports the row's new height to the
 * owning scroll controller and scrolls the list. Clear collapses an expanded row before the row is
 * hidden, so a recycled row always starts closed.
 */
using System.Collections.Generic;
using UnityEngine;


public class AllianceWarehouseItem : ScrollItem
{
    private GameObject mSprIcon;
    private Transform mBtnUnfold;
    private UILabel mLabName;
    private UILabel mLabNum;
    private UILabel mLabState;
    private Transform resInfoGo;
    private UIGrid resGrid;

    /// <summary>
    /// Expanded flag that the unfold button toggles and Clear resets. SetUnfoldState receives it as
    /// a parameter with the same name.
    /// </summary>
    bool isUnfold = false;
    private List<ResItem> resList = new List<ResItem>();
    private List<Dragon.FinanceInfo> ResDatas;
    private ScrollData scrollData;
    private int scrollIndex;
    private int height;
    private int unfoldHeight;

    private void Awake()
    {
        mSprIcon = this.transform.Find("Spr_Icon").gameObject;
        mBtnUnfold = this.transform.Find("Btn_Unfold");
        mBtnUnfold.localEulerAngles = Vector3.zero;
        mLabName = this.transform.Find("Lab_Name").GetComponent<UILabel>();
        mLabNum = this.transform.Find("Lab_num").GetComponent<UILabel>();
        mLabState = this.transform.Find("Lab_State").GetComponent<UILabel>();
        resInfoGo = this.transform.Find("ResInfo");
        resInfoGo.gameObject.SetActive(false);
        resGrid = this.transform.Find("ResInfo/UIGrid").GetComponent<UIGrid>();
        UIEventListener.Get(mBtnUnfold.gameObject).onClick = OnClickUnfold;
    }

    /// <summary>Item赋值</summary>
    public override void SetData(ScrollData data)
    {
        scrollData = data;
        Dragon.AllianceDepotOnceInfo rankRole = scrollData.data as Dragon.AllianceDepotOnceInfo;
        // Fixed row heights: 100 when collapsed and 288 when expanded, before SetSize adds its
        // 10-pixel gap.
        height = 100;
        unfoldHeight = 288;
        SetUserInfo(rankRole);
        this.gameObject.SetActive(true);
    }

    public override void Clear()
    {
        // A row left expanded is collapsed first, so the next data shown in this recycled row
        // starts closed and its resource items go back to the pool.
        if (resInfoGo.gameObject.activeSelf)
        {
            resInfoGo.gameObject.SetActive(false);
            mBtnUnfold.localEulerAngles = Vector3.zero;
            SetSize(isUnfold = false, true);
            ClearItem();
        }
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 玩家信息
    /// </summary>
    private void SetUserInfo(Dragon.AllianceDepotOnceInfo info)
    {
        ResDatas = info.info;
        UIHelper.SetHead(string.Empty, info.uid, mSprIcon, 78);
        mLabName.text = GameUtils.BytesToString(info.nickname);
        int num = DatabaseManager.AllianceBuildDatabase.GetResAllNum(ResDatas);//获得资源数量
        mLabNum.text = string.Format(LanguageManager.Instance.GetLanguage("AllianceResourceNum"), num);
        mLabState.text = LanguageManager.Instance.GetLanguage("AllianceStorageing");
    }

    /// <summary> 点击展开收起 </summary>
    private void OnClickUnfold(GameObject go)
    {
        SetUnfoldState(isUnfold = !isUnfold);
    }

    /// <summary>
    /// 设置展开收起状态
    /// </summary>
    private void SetUnfoldState(bool isUnfold)
    {
        // A -90 degree rotation on z marks the expanded arrow; zero rotation marks collapsed.
        mBtnUnfold.localEulerAngles = isUnfold ? new Vector3(0, 0, -90) : Vector3.zero;
        resInfoGo.gameObject.SetActive(isUnfold);

        if (isUnfold)
        {
            for (int i = 0; i < ResDatas.Count; i++)
            {
                // Resources with zero or negative value get no item. For example, entries with
                // values 500, 0 and 20 produce two items.
                if (ResDatas[i].value <= 0) continue;
                GameObject go = PoolManager.Instance.GetAtPool("View", "ResItem", resGrid.transform);
                ResItem resItem = new ResItem(go);
                resItem.SetData(ResDatas[i]);
                resList.Add(resItem);
            }
            resGrid.Reposition();
        }
        else
        {
            ClearItem();
        }
        SetSize(isUnfold);
    }


    private void SetSize(bool isUnfold, bool isClear = false)
    {
        // Height passed to the scroll controller: 100+10=110 when collapsed, 288+10=298 when
        // expanded.
        int _height = isUnfold ? unfoldHeight : height;
        _height += 10;
        scrollCtrl.SetSize(scrollData, _height);
        // On a normal toggle the list moves to this row. While clearing, it moves to the following
        // row instead, and only when this row is before LastIndex.
        if (!isClear)
        {
            scrollCtrl.MoveTo(scrollData, false, false);
        }
        else
        {
            scrollIndex = scrollCtrl.GetIndex(scrollData);
            if (scrollIndex < scrollCtrl.LastIndex)
            {
                if (scrollCtrl.IsRectFull())
                {
                    scrollCtrl.MoveTo(scrollCtrl.GetData(scrollIndex + 1), true, false);
                }
                else
                {
                    scrollCtrl.MoveTo(scrollIndex + 1, false);
                }
            }
        }
    }

    /// <summary> 清除Item </summary>
    private void ClearItem()
    {
        for (int i = 0; i < resList.Count; i++)
        {
            resList[i].Dispose();
            // Each Dispose returns its object to the pool; the slot is then nulled before the list
            // is cleared.
            resList[i] = null;
        }
        resList.Clear();
    }
}
