/*
 * Shows a two-tab list window. Start wires the title, a ScrollController with the FavoritesItem
 * prefab, the two tab buttons and a mask that closes the view. Each Show selects tab 0 and fills
 * the list through SetData, which reuses a cached list of ScrollData entries. Hide clears the
 * scroll view, and Dispose releases it before the base view. Tab clicks only restyle the tab
 * buttons through SetTabType; the list keeps the data SetData gave it.
 */
using System.Collections.Generic;
using UnityEngine;

[UI(Layer = UILayer.Secondary)]
public class FavoritesView : View
{
    private ScrollController scrollCtrl;

    private List<ScrollData> scrollDataList;

    private UILabel favoritesLbl;
    private UILabel enemyLbl;

    private UISprite favoritesSp;
    private UISprite enemySp;

    /// <summary>
    /// Tab类型
    /// 0、收藏夹（默认） 1、仇人榜
    /// </summary>
    private int tabType;

    protected override void Start()
    {
        //标题
        var titleLabel = GetComponent<UILabel>("Center/Container/Title/Label");
        titleLabel.text = LanguageManager.Instance.GetLanguage("CollectionFolderTitle");

        scrollCtrl = GetComponent<ScrollController>("Center/Container/ScrollView");
        scrollCtrl.SetParent(scrollCtrl.gameObject);
        scrollCtrl.AddPrefab("FavoritesItem", ResourceManager.Instance.GetABResource("View", "FavoritesItem"));
        scrollDataList = new List<ScrollData>();

        favoritesLbl = GetComponent<UILabel>("Center/Container/FavoritesTab/Label");
        enemyLbl = GetComponent<UILabel>("Center/Container/EnemyTab/Label");

        favoritesSp = GetComponent<UISprite>("Center/Container/FavoritesTab");
        enemySp = GetComponent<UISprite>("Center/Container/EnemyTab");

        UIEventListener.Get(GetChildGO("Center/Container/FavoritesTab")).onClick = OnClickFavorites;
        UIEventListener.Get(GetChildGO("Center/Container/EnemyTab")).onClick = OnClickEnemy;
        
        //关闭按纽
        UIEventListener.Get(GetChildGO("Center/Mask")).onClick = OnClickBack;
    }

    protected override void Show(params object[] data)
    {
        SetTabType(0);
        SetData();
    }

    protected override void Hide()
    {
        scrollCtrl.Clear(true);
    }

    public override void Dispose()
    {
        scrollCtrl.Dispose();
        base.Dispose();
    }

    /// <summary>
    /// 切换Tab
    /// </summary>
    private void SetTabType(int type)
    {
        // Only a change restyles the tabs. A call with the current type, including 0 while tabType
        // still holds its initial 0, leaves the sprites and labels untouched.
        if (tabType != type)
        {
            tabType = type;
            if (type == 0)
            {
                favoritesSp.spriteName = "tab2bright";
                // NGUI colour markup: the selected tab gets the tab2bright sprite and F9E7BB text,
                // and the other gets tab2drak and 9E8369.
                favoritesLbl.text = string.Format("[F9E7BB]{0}[-]", LanguageManager.Instance.GetLanguage("CollectionFolderTitle"));

                enemySp.spriteName = "tab2drak";
                enemyLbl.text = string.Format("[9E8369]{0}[-]", LanguageManager.Instance.GetLanguage("CollectionEnemyTitle"));
            }
            else if (type == 1)
            {
                favoritesSp.spriteName = "tab2drak";
                favoritesLbl.text = string.Format("[9E8369]{0}[-]", LanguageManager.Instance.GetLanguage("CollectionFolderTitle"));

                enemySp.spriteName = "tab2bright";
                enemyLbl.text = string.Format("[F9E7BB]{0}[-]", LanguageManager.Instance.GetLanguage("CollectionEnemyTitle"));
            }
        }
    }

    /// <summary>
    /// 设置列表数据
    /// </summary>
    private void SetData()
    {
        // The list data is the fixed values 1 to 9.
        List<int> list = new List<int>()
        {
            1,2,3,4,5,6,7,8,9
        };

        int i = 0, len = list.Count;
        for (i = 0; i < len; i++)
        {
            // Existing entries are reused by replacing only their data. New ones are appended with
            // the FavoritesItem prefab and the numbers 550, 110 and -275.
            if (i >= scrollDataList.Count)
            {
                scrollDataList.Add(new ScrollData("FavoritesItem", 550f, 110f, list[i], -275f));
            }
            else
            {
                scrollDataList[i].data = list[i];
            }
        }

        // After the loop, i equals the new count, so any surplus at the end is trimmed. Example:
        // 12 cached entries and 9 values give len 3 and RemoveRange(9, 3); with 4 cached, 5 are
        // appended and len is 0.
        len = scrollDataList.Count - len;
        if (len > 0)
        {
            scrollDataList.RemoveRange(i, len);
        }

        // The whole reused list is handed to the scroll controller on every call.
        scrollCtrl.SetData(scrollDataList, true);
    }

    private void OnClickFavorites(GameObject go)
    {
        SetTabType(0);
    }

    private void OnClickEnemy(GameObject go)
    {
        SetTabType(1);
    }

    void OnClickBack(GameObject go)
    {
        UIManager.Instance.Hide("FavoritesView");
    }
}
