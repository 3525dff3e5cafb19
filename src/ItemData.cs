/*
 * An inventory item: its config, held count, used count and a "new" flag that is kept in step with
 * the item database's global NewItemCount. Name and description format a localised string with the
 * money text of config.parameter4. Items sort by config.rank.
 */
using UnityEngine;
using LuaInterface;

/// <summary>
/// 道具数据类
/// </summary>
public	class	ItemData : System.IComparable<ItemData>
{
	/// <summary>
	/// Upper bound for number in SetItemNum.
	/// </summary>
	public const int haveMaxNum = 999999;

	public ItemConfig config;
	public eItemType type;
    public int showType;
    public bool isNew;

	public eItemAccess access;		            // 道具使用地点
	public int scrollDataIndex;
	public int number;	    // 数量
    public int useNum;      // 已经使用的数量

    /// <summary>
    /// 可以使用的数量 = 道具的数量 - 已经使用的数量
    /// </summary>
    public int Number { get { return number - useNum; } }

    /// <summary>
    /// 道具名字
    /// </summary>
	public string name 
	{
		get
		{
			if (config != null)
			{
                return string.Format(LanguageManager.Instance.GetLanguage(config.name.ToString()), GameUtils.GetMoneyNum(config.parameter4));
			}
			return string.Empty;
		}
	}

    /// <summary>
    /// 道具的描述，每次读要重新取
    /// </summary>
    public string description
    {
        get
        {
            if (config != null)
            {
                return string.Format(LanguageManager.Instance.GetLanguage(config.description.ToString()), GameUtils.GetMoneyNum(config.parameter4));
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// 初始化道具数据
    /// </summary>
    /// <param name="cfg"></param>
    /// <param name="num"></param>
    /// <param name="isNew"></param>
    [NoToLua]
	public	void	SetItem(ItemConfig cfg, int num, bool isNew = false)
	{
        this.config     = cfg;
        // Config type and usage are narrowed through a byte before becoming enums.
        this.type       = (eItemType)(byte)cfg.type;
        this.showType   = cfg.itemType;
        this.access     = (eItemAccess)(byte)cfg.usage;
        this.number     = num;

        // Flags only an item that is not yet new, so the global counter is raised once per item.
        if (isNew && !this.isNew)
        {
            SetNew(true);
        }
	}

    /// <summary>
    /// 设置道具数量
    /// </summary>
    /// <param name="num"></param>
    [NoToLua]
    public void SetItemNum(int num)
    {
        // Any positive delta marks the item new. Then the count is clamped: 999990 + 20 gives
        // 999999, and a delta below zero stops at 0.
        if (num > 0 && !isNew)
        {
            SetNew(true);
        }

        number += num;

        number = Mathf.Clamp(number, 0, haveMaxNum);
        
        // Reaching zero clears the flag and lowers the global counter.
        if (number <= 0 && isNew)
        {
            SetNew(false);
        }
    }

    /// <summary>
    /// 设置此次获得物品的标识
    /// </summary>
    /// <param name="isNew"></param>
    public void SetNew(bool isNew)
    {
        // There is no check of the current state, so each call moves the counter. Callers in this
        // class check isNew first.
        if (isNew)
        {
            DatabaseManager.ItemDatabase.NewItemCount++;
        }
        else
        {
            DatabaseManager.ItemDatabase.NewItemCount--;
        }
        this.isNew = isNew;
    }

    /// <summary>
    /// ItemData排序用
    /// </summary>
    [NoToLua]
	public int CompareTo (ItemData other)
	{
		// A null other sorts before this item; otherwise the order is ascending rank, and both
		// configs must be set.
		if (other == null)
		{
			return 1;
		}
		return config.rank.CompareTo(other.config.rank);
	}

    /// <summary>
    /// 设置已经使用的数量
    /// </summary>
    /// <param name="num"></param>
    public void SetUseNumber(int num) { useNum = num; }

    /// <summary>
    /// 增加已经使用的数量
    /// 如果道具使用量小于0，数量增加
    /// 如果道具使用量大于0，数量减少
    /// </summary>
    /// <param name="num"></param>
    public void AddUseNumber(int num) { useNum += num; }
}
