/*
 * Shows an item's name, description and icon in a secondary popup, with a button that jumps to
 * where the item is used. Show takes either a single ItemData or three ints (id, count, kind).
 * Only the ItemData path stores itemData, which the jump button needs. The jump handler sends a
 * few fixed config ids to Lua views or to the altar building. Any other id does nothing.
 */
using UnityEngine;
using slg.protocol;

[UIAttribute(Layer = UILayer.Secondary)]
public class PropJumpView : View
{
    private UISprite mSprBg;
    private UILabel mPropName;
    private UILabel mDes;

    private GameObject mBtnCompound;
    /// <summary>
    /// Icon widget taken from the View pool and placed inside PropItemContainer. Both Show paths
    /// fill it.
    /// </summary>
    private PropItem propItem;
    private UILabel mLabCompound;
    /// <summary>
    /// Set only by the altar branch of the jump handler, when the player has no altar. It holds the
    /// level 1 altar config used to name the building in the tip.
    /// </summary>
    public BuildingConfig buildConfig
    {
        get;
        private set;
    }

    private ItemData itemData;
    private TweenScale tweenScale;

    protected override void Start()
    {
        mSprBg = GetChildGO("Center/bg").GetComponent<UISprite>();
        mPropName = GetChildGO("Center/Lab_ItemName").GetComponent<UILabel>();
        mLabCompound = GetChildGO("Center/Btn_Compound/Label").GetComponent<UILabel>();
        mDes = GetChildGO("Center/Lab_Des").GetComponent<UILabel>();
        mBtnCompound = GetChildGO("Center/Btn_Compound");
        UIEventListener.Get(mBtnCompound).onClick = OnClickCompound;
        UIEventListener.Get(GetChildGO("Center/Btn_Back")).onClick = OnClickBack;
        GameObject itemObj = PoolManager.Instance.GetAtPool("View", "PropItem", GetChildTF("Center/PropItemContainer"));
        propItem = new PropItem(itemObj);
        tweenScale = GetChildGO("Center").GetComponent<TweenScale>();
    }

    private void OnClickCompound(GameObject go)
    {
        if (itemData == null)
        {
            return;
        }
        // Three ids open WineMainView with a final true and 1044301 opens it with false. Two other
        // ids open ActivityTitleView with different numeric arguments.
        if (itemData.config.id == 1040010
            || itemData.config.id == 1040011
            || itemData.config.id == 1040017)
        {
            UIManager.Instance.ShowLua("WineMainView", UILayer.Default, true, true);
        }
        else if (itemData.config.id == 1044301)
        {
            UIManager.Instance.ShowLua("WineMainView", UILayer.Default, true, false);
        }
        else if (itemData.config.id == 1040012)
        {
            UIManager.Instance.ShowLua("ActivityTitleView", UILayer.Default, false, 1, 1350031);
        }
        else if (itemData.config.id == 1040013)
        {
            UIManager.Instance.ShowLua("ActivityTitleView", UILayer.Default, false, 1, 1350032);
        }
        else if (itemData.config.id == 1040016)
        {
            // If the player owns an altar, the jump goes to it. Otherwise a tip names the building
            // from its level 1 config and no jump happens. A null config skips the tip.
            if (DatabaseManager.BuildingDatabase.HasBuildingType(eBuildingType.Altar))
            {
                JumpManager.Instance.Jump(JumpType.Building, eBuildingType.Altar, false, false);
            }
            else
            {
                buildConfig = DatabaseManager.BuildingDatabase.GetBuildConfig(eBuildingType.Altar, 1);
                if (buildConfig != null)
                {
                    UIHelper.Tip(string.Format(LuaUtils.GetLanguage("JumpGridIll"), LuaUtils.GetLanguage(buildConfig.name)), false);
                }
            }
        }
    }

    protected override void Show(params object[] data)
    {
        // Exactly one argument selects the ItemData path. Any other count is read as three ints,
        // so fewer than three fails on the index and non-int values fail the cast.
        if (data.Length == 1)
        {
            SetPackItem((ItemData)data[0]);
        }
        else
        {
            SetItemDetails((int)data[0], (int)data[1], (int)data[2]);
        }
    }

    private void SetPackItem(ItemData data)
    {
        itemData = data;
        mPropName.text = DatabaseManager.ItemDatabase.GetItemName(itemData.config);
        mDes.text = DatabaseManager.ItemDatabase.GetItemDes(itemData.config);
        propItem.SetItem(itemData, null);
    }

    private void SetItemDetails(int id, int num, int type)
    {
        // Kind 1 shows a player property name with no description, and kind 2 reads the item
        // config. Kind 3 leaves both labels as the previous Show set them. Every kind is still
        // passed to the PropItem.
        if (type == 1)
        {
            mPropName.text = DatabaseManager.PlayerDatabase.GetPropertyName(id);
            mDes.text = string.Empty;
        }
        else if (type == 2)
        {
            ItemConfig cfg = DatabaseManager.ItemDatabase.GetItemCfg(id);
            mPropName.text = DatabaseManager.ItemDatabase.GetItemName(cfg);
            mDes.text = DatabaseManager.ItemDatabase.GetItemDes(cfg);
        }
        else if (type == 3)
        {

        }
        propItem.SetItem(id, num, type, null);
    }

    /// <summary>
    /// Clearing itemData means a compound click after hiding does nothing, as does one after a
    /// three-int show, which never sets it.
    /// </summary>
    protected override void Hide()
    {
        itemData = null;
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.Hide("PropJumpView");
    }

    protected override void LanguageText()
    {
        // The jump button's caption comes from the Skip key.
        mLabCompound.text = LanguageManager.Instance.GetLanguage("Skip");
    }
}
