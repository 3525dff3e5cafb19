/*
 * Loads the normal-shop and quick-shop config tables once, at construction. It groups each table
 * into lists keyed by the config's shop field, cast to its enum. Lookups by shop type then return
 * that type's configs in the order the source dictionary enumerates them. GetShopBarList splits
 * one normal type's configs into rows of at most three. GetQuickList returns a copy of a quick
 * type's entries, leaving out type-1 entries whose item the player holds none of.
 */
using System.Collections.Generic;
using slg.protocol;
using UnityEngine;

public class ShopDatabase
{
    private Dictionary<int, ShopConfig> shopConfigs;//商城配置
    /// <summary>
    /// Filled only by SaveShopType; its lists hold the same ShopConfig objects as shopConfigs.
    /// </summary>
    private Dictionary<eNormalShop, List<ShopConfig>> shopTypeDict;
    private Dictionary<int, ShopQuickConfig> shopQuickConfigs;//快捷商城配置
    private Dictionary<eQuickShop, List<ShopQuickConfig>> quickTypeDict;
    public ShopDatabase()
    {
        shopConfigs = ConfigManager.Instance.GetConfig<int, ShopConfig>(false);
        shopQuickConfigs = ConfigManager.Instance.GetConfig<int, ShopQuickConfig>(false);
        shopTypeDict = new Dictionary<eNormalShop, List<ShopConfig>>();
        quickTypeDict = new Dictionary<eQuickShop, List<ShopQuickConfig>>();
        // Must follow the two table loads and both dictionary creations, since SaveShopType reads
        // the tables and writes into the dictionaries.
        SaveShopType();
    }

    private void SaveShopType()
    {
        List<ShopConfig> list = null;
        eNormalShop type;
        foreach (ShopConfig config in shopConfigs.Values)
        {
            type = (eNormalShop)config.shop;
            // The first config of a shop type creates that type's list, and later configs of the
            // same type append to it.
            if (!shopTypeDict.TryGetValue(type, out list))
            {
                list = new List<ShopConfig>();
                shopTypeDict[type] = list;
            }

            list.Add(config);
        }

        List<ShopQuickConfig> qList = null;
        eQuickShop qType;
        foreach (ShopQuickConfig qConfig in shopQuickConfigs.Values)
        {
            qType = (eQuickShop) qConfig.shop;
            if (!quickTypeDict.TryGetValue(qType,out qList))
            {
                qList = new List<ShopQuickConfig>();
                quickTypeDict[qType] = qList;
            }
            qList.Add(qConfig);
        }
    }

    //打开购买界面
    public void OpenBuyGoodsView(params object[] data)
    {
        UIManager.Instance.Show("BuyGoodsView", data);
    }

    //获取类型商品，按照3个分组
    public List<List<ShopConfig>> GetShopBarList(eNormalShop type)
    {
        // Empty when the type has no configs.
        List<ShopConfig> configs = GetShopList(type) ?? new List<ShopConfig>();
        int index = 0;
        List<List<ShopConfig>> toggleGroupList = new List<List<ShopConfig>>();
        List<ShopConfig> configGroup = new List<ShopConfig>();
        toggleGroupList.Add(configGroup);

        for (int i = 0, len = configs.Count; i < len; i++)
        {
            // A row is full at three entries. Then a new row is opened and i is decremented, so
            // the same config is added on the next pass. For example, 7 configs become rows of 3,
            // 3 and 1. With no configs the result is a single empty row.
            if (toggleGroupList[index].Count > 2)
            {
                configGroup = new List<ShopConfig>();
                toggleGroupList.Add(configGroup);
                index++;
                i--;
            }
            else
            {
                toggleGroupList[index].Add(configs[i]);
            }
        }

        return toggleGroupList;
    }

    //获取类型商品
    private List<ShopConfig> GetShopList(eNormalShop type)
    {
        List<ShopConfig> list;
        shopTypeDict.TryGetValue(type, out list);
        // Returns null for a type with no configs; GetShopBarList replaces that null with an empty
        // list.
        return list;
    }

    //获取快捷商城物品
    public List<ShopQuickConfig> GetQuickList(eQuickShop type)
    {
        List<ShopQuickConfig> list;
        quickTypeDict.TryGetValue(type, out list);
        // Copies the cached list so removing entries below never alters quickTypeDict; a type with
        // no entry yields an empty list.
        list = list == null ? new List<ShopQuickConfig>() : new List<ShopQuickConfig>(list);

        int len = list.Count,item;
        for (int i = 0; i < len; i++)
        {
            // Only entries with type 1 are checked against the inventory; entries of any other
            // type are always kept.
            if (list[i].type == 1)
            {
                item = DatabaseManager.ItemDatabase.GetItemNum(list[i].item);//把数量为0的道具筛选出来
                if (item <= 0)
                {
                    // RemoveAt shifts later entries down by one. Lowering len and i makes the next
                    // pass re-check the entry now at index i. For example, with [A (none held),
                    // B], A is removed, i returns to 0, and B is examined next.
                    list.RemoveAt(i);
                    len--;
                    i--;
                }
            }
        }

        return list;
    }

    private static List<int> NumList = new List<int>();
}
