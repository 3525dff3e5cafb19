/*
 * Keeps the player's held items in a dictionary keyed by item id, built from server ItemDTO
 * pushes, and answers lookups against the static ItemConfig table loaded when the object is built.
 * ItemChangePush is the entry point for server updates: it clears the dictionary on login, applies
 * each DTO through SetItem and then broadcasts a change message. Bag views get sorted, non-empty
 * items packed into rows of four through GetPropBarDatas or GetShowTypePropBarDatas, and ClickItem
 * opens a view chosen by the item's access kind. Other methods map types and qualities to sprite
 * names and localized text, react to item-use responses, and start the boss put-down flow.
 */
using slg.protocol;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class ItemDatabase
{
	/// <summary>
	/// Static config table, shared by every lookup below; GetItemCfg returns null for ids missing
	/// from it.
	/// </summary>
	Dictionary<int, ItemConfig> itemCfgs;
	/// <summary>
	/// Held items only; SetItem removes an entry once its number drops to zero or below.
	/// </summary>
	Dictionary<int, ItemData> itemDict;
	//新道具数量
	private int newItemCount = 0;
	public int NewItemCount
	{
		get { return newItemCount; }
		// Every assignment also pushes the value to the Package track point, so set it through this
		// property rather than the field.
		set 
		{
			newItemCount = value;
			TrackPointManager.Instance.SetPoint(TrackPointType.Package,newItemCount);
		}
	}

	//新建 lua需求
	public int bossPutDownItemId = 0;
	/// <summary>
	/// -1 means no tip is pending; ItemChangePush cancels any pending timer before adding a new
	/// one.
	/// </summary>
	int timerId = -1; //通知道具获取延时定时器

	public ItemDatabase()
	{
		itemCfgs = ConfigManager.Instance.GetConfig<int, ItemConfig>();
		itemDict = new Dictionary<int, ItemData>();
	}
		
	//根据物品类型找道具属性id
	public int GetPropertyTypeByItemType(eItemType type)
	{
		// Item types with no matching property fall through and return (int)eProperty.None.
		eProperty proType = eProperty.None;
		if(type == eItemType.Diamond)
		{
			proType = eProperty.Diamond;
		}
		if(type == eItemType.Gold)
		{
			proType = eProperty.Gold;
		}
		if(type == eItemType.Wood)
		{
			proType = eProperty.Wood;
		}
		if(type == eItemType.Stone)
		{
			proType = eProperty.Stone;
		}
		if(type == eItemType.IronOre)
		{
			proType = eProperty.Iron;
		}
		if(type == eItemType.HeroExp)
		{
			proType = eProperty.HeroExp;
		}
		return (int)proType;
	}

	//根据道具类型获取道具图标
	public string GetPropertyItemIcon(eProperty type)
	{
		if(type == eProperty.Diamond)
		{
			return "item_diamond";
		}
		if(type == eProperty.Gold)
		{
			return "item_gold";
		}
		if(type == eProperty.Wood)
		{
			return "item_wood";
		}
		if(type == eProperty.Stone)
		{
			return "item_stone";
		}
		if(type == eProperty.Iron)
		{
			return "item_iorn";
		}
		if(type == eProperty.HeroExp)
		{
			return "hero_exp";
		}
		if(type == eProperty.AllResource)
		{
			return "item_all_resource";
		}
		if(type == eProperty.PKC)
		{
			return "item_pkc";
		}
		if(type == eProperty.VIPPoint)
		{
			return "item_vip";
		}
		if(type == eProperty.Strength)
		{
			return "item_strength";
		}
		if(type == eProperty.Expedition)
		{
			return "item_expedition";
		}
		return string.Empty;
	}

	public ItemDTO CreateItem(int itemId, int count)
	{
		return new ItemDTO(){ itemId = itemId, count = count};
	}

	/// <summary>
	/// True only when the id is held with a positive count.
	/// </summary>
	public bool HasItem(int id)
	{
		ItemData item;
		if(itemDict.TryGetValue(id, out item))
		{
			return item.Number > 0;	
		}
		return false;
	}

	/// <summary>
	/// Matches on type alone, so an entry with a zero count still counts.
	/// </summary>
	public bool HasType(eItemType type)
	{
		if(itemDict.Count <= 0)
		{
			return false;
		}

		foreach(ItemData item in itemDict.Values)
		{
			if(item.type == type)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Returns null when the id is not held.
	/// </summary>
	public ItemData GetItem(int itemID)
	{
		ItemData data;
		itemDict.TryGetValue(itemID, out data);
		return data;
	}

	public int GetItemNum(int itemID)
	{
		ItemData data = GetItem(itemID);
		if(data != null)
		{
			return data.Number;
		}
		else
		{
			return 0;
		}
	}

	//获取道具cfg
	public ItemConfig GetItemCfg(int itemID)
	{
		ItemConfig cfg = null;
		itemCfgs.TryGetValue(itemID, out cfg);
		return cfg;
	}
		//获取该type所有道具列表
	public List<ItemConfig> GetItemCfgByType(eItemType type)
	{
		List<ItemConfig> list = new List<ItemConfig>();
		// Scans the whole config table and compares the byte-cast type, so results follow
		// dictionary enumeration order.
		foreach(ItemConfig cfg in itemCfgs.Values)
		{
			if(cfg.type == (byte)type)
				list.Add(cfg);
		}
		return list;
	}

	//获取该type所有道具列表 - 玩家持有
	public List<ItemData> GetItemsByType(eItemType type)
	{
		List<ItemData> list = new List<ItemData>();
		foreach(ItemData daData in itemDict.Values)
		{
			if(daData.type == type && daData.Number > 0)
			{
				list.Add(daData);
			}
		}
		return list;
	}


	//获取item价钱
	public int GetItemPrice(int itemId)
	{
		// Price is the expend of the shop entry named by shopId; 0 when the item or shop config is
		// missing.
		ItemConfig itemConfig = GetItemCfg(itemId);
		if(itemConfig != null)
		{
			ShopConfig cfg = ConfigManager.Instance.GetConfig<int, ShopConfig>(itemConfig.shopId);
			if(cfg != null)
			{
				return cfg.expend;
			}
		}
		return 0;
	}

	//获取道具的名字
	public string GetItemName(ItemConfig cfg)
	{
		// The name is a language key whose text takes parameter4, formatted by GetMoneyNum, as its
		// {0} argument; cfg must not be null.
		return string.Format(LanguageManager.Instance.GetLanguage(cfg.name.ToString()), GameUtils.GetMoneyNum(cfg.parameter4));
	}


	//获取道具的图标
	public string GetItemIcon(ItemConfig cfg)
	{
		return cfg.icon;
	}

	//获取道具描述
	public string GetItemDes(ItemConfig cfg)
	{
		return string.Format(LanguageManager.Instance.GetLanguage(cfg.description.ToString()), GameUtils.GetMoneyNum(cfg.parameter4));
	}

	//获取道具前景spr
	public string GetItemFrontSpr(ItemConfig cfg)
	{
		// Integer division by 10 sends ids 1042100 to 1042109 to this branch, which builds a VIP
		// sprite from parameter1.
		int id = cfg.id / 10;
		if (id == 104210)
		{
			return string.Format(@"front_vip{0}", cfg.parameter1);
		}

		string spr = string.Empty;
		switch((eItemType)cfg.type)
		{
		case eItemType.Gold:
		case eItemType.Wood:
		case eItemType.Stone:
		case eItemType.IronOre:
		case eItemType.HeroExp:
			// Resource types use the abbreviated parameter1 in lower case; Diamond gets a sprite
			// only with the item_diamond icon, and any other type gets an empty string.
			spr = string.Format(@"front_{0}", GameUtils.GetKMNum(cfg.parameter1).ToLower());
			break;

		case eItemType.Diamond:
			if(cfg.icon == "item_diamond")
			{
				spr = string.Format(@"front_diamond{0}", cfg.parameter1);
			}
			break;
		}

		return spr;
	}

	//获取前景text
	public string GetItemFrontText(ItemConfig cfg)
	{
		int id = cfg.id / 10;
		if (id == 104210)
		{
			return string.Format(@"{0}", cfg.parameter1);
		}

		string text = string.Empty;
		switch((eItemType)cfg.type)
		{
		case eItemType.Gold:
		case eItemType.Wood:
		case eItemType.Stone:
		case eItemType.IronOre:
        case eItemType.HeroExp:
        case eItemType.HeroSkillExp:
			// Unlike the sprite, the text also covers HeroSkillExp and is upper case.
			text = string.Format(@"{0}", GameUtils.GetKMNum(cfg.parameter1).ToUpper());
			break;
			
		case eItemType.Diamond:
			if(cfg.icon == "item_diamond")
			{
				text = string.Format(@"{0}", cfg.parameter1);
			}
			break;
		}
		return text;
	}

	//获取道具背景spr
	public string GetItemBgSpr(int quality)
	{
        // The cast through byte wraps values above 255, so 257 becomes 1; qualities without a case
        // return an empty string.
        eQuality q = (eQuality)(byte)quality;
		string spr = string.Empty;

		switch(q) 
		{
		case eQuality.White:
			spr = "good_bg_gry";
			break;
		case eQuality.Green:
			spr = "good_bg_grn";
			break;
		case eQuality.Blue:
			spr = "good_bg_blu";
			break;
		case eQuality.Violet:
			spr = "good_bg_pur";
			break;
		case eQuality.Orange:
			spr = "good_bg_org";
			break;
		case eQuality.Red:
			spr = "good_bg_red";
			break;
		}

		return spr;
	}

	//获取道具前景背景spr
	public string GetItemFrontBgSpr(int quality)
	{
        eQuality q = (eQuality)(byte)quality;
		string spr = string.Empty;
		
		switch(q) 
		{
		case eQuality.White:
			spr = "front_gry";
			break;
		case eQuality.Green:
			spr = "front_grn";
			break;
		case eQuality.Blue:
			spr = "front_blu";
			break;
		case eQuality.Violet:
			spr = "front_pur";
			break;
		case eQuality.Orange:
			spr = "front_org";
			break;
		case eQuality.Red:
			spr = "front_red";
			break;
		}		
		return spr;
	}

	//获取物品列表
	List<ItemData> GetItemList()
	{
		// Works on a copy of the values. After a removal, i stays put so the element shifted into
		// slot i is checked next, and count shrinks to match.
		List<ItemData> items = new List<ItemData>(itemDict.Values);
		int count = items.Count;
		
		//list不显示数量为0的物品
		int i = 0;
		while (i < count)
		{
			if(items[i].Number <= 0)
			{
				items.RemoveAt(i);	
				count--;
			}
			else
			{
				i++;
			}
		}
		
		// Ordering comes from ItemData's own comparison.
		items.Sort();
		return items;
	}

	List<ItemData> GetItemListByType(int type)
	{
		List<ItemData> items = new List<ItemData>(itemDict.Values);
		int count = items.Count;

		//list不显示数量为0的物品
		int i = 0;
		while (i < count)
		{
			// Also drops items whose showType differs from the requested one.
			if(items[i].Number <= 0 || items[i].showType != type)
			{
				items.RemoveAt(i);	
				count--;
			}
			else
			{
				i++;
			}
		}

		items.Sort();
		return items;
	}

	public void SetItemsOld()
	{
		foreach(ItemData item in itemDict.Values)
		{
			item.isNew = false;
		}

		// Goes through the property so the Package track point is reset too.
		NewItemCount = 0;
	}

	public ItemData[][] GetPropBarDatas()
	{
		//获取所有list
		List<ItemData> items = GetItemList();
		
		//构建4个一组的二维列表
		int row = Mathf.CeilToInt(items.Count / 4f);
		// The grid always has at least ten rows: 9 items give CeilToInt(2.25) = 3, raised to 10.
		row = Mathf.Max(row, 10);
		ItemData[][] datas = new ItemData[row][];
		
		List<ItemData> oneRow = new List<ItemData>();
		// Each row starts as an empty array so rows without items are never null.
		for(int i = 0; i < row; i++)
		{
			datas[i] = oneRow.ToArray();
		}
		
		int index = 0;
		ItemData itemData = null;
		int count = items.Count;
		for(int i = 0; i < count; i++)
		{	
			itemData = items[i];
			// A full row is stored before the next item is added. With 9 items, rows 0 and 1 get
			// four items each and row 2 gets one.
			if(oneRow.Count >= 4)
			{
				datas[index] = oneRow.ToArray();
				oneRow = new List<ItemData>();
				index++;
			}
			
			// Each item records the row it lands in.
			itemData.scrollDataIndex = index;
			oneRow.Add(itemData);
		}
		
		// Stores the last, possibly partial, row; with no items this writes an empty array to row
		// 0.
		datas[index] = oneRow.ToArray();
		return datas;
	}

	public ItemData[][] GetShowTypePropBarDatas(int type)
	{
		// Type 0 means all items, with no showType filter.
		if(type == 0) //代表着全部长度
		{
			return GetPropBarDatas();
		}

		//获取所有list
		List<ItemData> items = GetItemListByType(type);

		//构建4个一组的二维列表
		int row = Mathf.CeilToInt(items.Count / 4f);
		row = Mathf.Max(row, 10);
		ItemData[][] datas = new ItemData[row][];

		List<ItemData> oneRow = new List<ItemData>();
		for(int i = 0; i < row; i++)
		{
			datas[i] = oneRow.ToArray();
		}

		int index = 0;
		ItemData itemData = null;
		int count = items.Count;
		for(int i = 0; i < count; i++)
		{	
			itemData = items[i];
			if(oneRow.Count >= 4)
			{
				datas[index] = oneRow.ToArray();
				oneRow = new List<ItemData>();
				index++;
			}

			itemData.scrollDataIndex = index;
			oneRow.Add(itemData);
		}

		datas[index] = oneRow.ToArray();
		return datas;
	}

	//点击道具操作
	public void ClickItem(ItemData itemData)
	{	
		// Clears the new flag before any view opens; access values without a case open nothing.
		itemData.SetNew(false);

		switch(itemData.access)
		{
		case eItemAccess.Use:
			UIManager.Instance.Show("PropUseView", new object[]{itemData});
			break;
			
		case eItemAccess.Compound:
			UIManager.Instance.ShowLua("PropCompoundView", UILayer.Pupop, true, new object[]{itemData});
			break;
		case eItemAccess.None:
		case eItemAccess.CompoundGem:
			UIManager.Instance.Show("PropDetailsView", new object[]{itemData});
			break;
			
		case eItemAccess.CanJump:
			UIManager.Instance.Show("PropJumpView", new object[]{itemData});
			break;
		}
	}

	//道具变化推送
	public void ItemChangePush(List<ItemDTO> items, bool isLogin)
	{
		if(isLogin)
		{
			// On login the pushed list replaces the whole holding.
			itemDict.Clear(); //登录的时候先清道具
		}

		int len = items.Count;
		bool getMaterial = false;
		bool getBarrier = false;

		for(int i = 0; i < len; i++)
		{
			// getMaterial becomes true if any item entered or left the dictionary.
			bool flag = SetItem(items[i], isLogin);
			if (flag)
			{
				getMaterial = true;
			}

			// Ids 1040023 to 1040026 inclusive mark a barrier change outside login. Each positive
			// one re-arms a single 0.8 second timer, so only the last such item's name and count
			// are shown.
			if( items[i].itemId >= 1040023 && items[i].itemId <= 1040026 && !isLogin)
			{
				getBarrier = true;
				if(items[i].count > 0)
				{
					ItemConfig cfg = GetItemCfg(items[i].itemId);
					// Assumes the config exists; a missing config would throw here.
					string showName = cfg.name;
					int count = items[i].count;

					//一次获取多个ID的兵时只提示一次,延迟显示
					if(timerId != -1)
					{
						TimerManager.Instance.Remove(ref timerId);
					}

					timerId = TimerManager.Instance.Add((n)=>
					{
				        UIHelper.Tip(string.Format(LanguageManager.Instance.GetLanguage("TrainGainArmyTip"), LanguageManager.Instance.GetLanguage(showName),count),true);
						this.timerId = -1;
					}
					,0.8f,1);
				}
			}
		}

		//notify道具更改
		Message.Instance.Send((int)ItemPushId.ITEM_CHANGE_PUSH, new object[]{ getMaterial });

		//通知遮罩城墙
		if (getBarrier && !isLogin)
		{
			// The barrier message carries the same getMaterial flag as the change push.
			Message.Instance.Send(MsgCMD.CollectItemGetOrUse, new object[]{ getMaterial });
		}
	}

	//添加道具通知
	bool SetItem(ItemDTO item, bool isLogin)
	{
		int itemId = item.itemId;
		int num = item.count;
		ItemData itemData;
		if(itemDict.TryGetValue(itemId, out itemData))
		{	
			// The entry's own number after SetItemNum decides whether it is kept.
			itemData.SetItemNum(num);

			if(itemData.number <= 0)
			{
				itemDict.Remove(itemId);
				return true;
			}
			else
			{
				return false;
			}
		}
		else if(num > 0) //新获得道具
		{
			itemData = new ItemData();
			ItemConfig cfg = GetItemCfg(itemId);	
			if(cfg != null)
            {   
				// New items are flagged new only outside login.
				itemData.SetItem(cfg, num, !isLogin);
				itemDict.Add(itemId, itemData);
			}
			else
			{
				GameUtils.LogError(string.Format("道具配置不存在id ==={0}", itemId));
			}
			// Returns true even when the config is missing and nothing was added.
			return true;
		}	
		return false;
    }

	//道具使用成功
    public void ItemsUseResponse(ItemDTO item, List<ItemDTO> boxItems)
    {
		ItemConfig cfg = GetItemCfg(item.itemId);

		// Box rewards are split into parallel id and count arrays for the reward dialog.
		int[] idlist = new int[boxItems.Count];
		int[] countList = new int[boxItems.Count];
		for(int i = 0; i < boxItems.Count; i++)
		{
			idlist[i] = boxItems[i].itemId;
			countList[i] = boxItems[i].count;
		}

		int useCount = item.count;
		// Order: special handling, use tip, the UseItem refresh message, then sound; cfg must not
		// be null.
		CheckUsedItem(cfg, idlist, countList);
		UsedTip(cfg, useCount);

		//刷新道具界面
		Message.Instance.Send(MsgCMD.UseItem);

		//播放资源获取音效
		ResSound((eItemType)cfg.type);
	}

	void ResSound(eItemType type)
	{
		// Types other than the four resources play sound id 0.
		int soundId = 0;
		switch(type)
		{
		case eItemType.Gold:
			soundId = SoundId.DrawGold;
			break;
		case eItemType.Wood:
			soundId = SoundId.DrawWood;
			break;
		case eItemType.Stone:
			soundId = SoundId.DrawStone;
			break;
		case eItemType.IronOre:
			soundId = SoundId.DrawIron;
			break;
		}

		SoundManager.Instance.PlaySound(soundId);
	}

	void CheckUsedItem(ItemConfig cfg, int[] idlist, int[] countList)
	{
		eItemType type = (eItemType)cfg.type;
		//使用城墙修理沙漏操作
		if(cfg.id == 1041901 || cfg.id == 1042001)
		{	
			// These two ids move the map to the player's own position and reopen MainView.
			Player player = DatabaseManager.PlayerDatabase.Player;
			JumpManager.Instance.Jump(JumpType.MapPos, player.posX, player.posY);
			UIManager.Instance.ShowLua("MainView");
		}
		else if(type == eItemType.CityDefense || type == eItemType.CounterSpy)
		{

		}
		else if(type == eItemType.ItemBox)
		{
			// Opens the reward dialog with the parallel arrays from ItemsUseResponse.
			UIManager.Instance.ShowLua("ItemAwardDialogView", UILayer.Pupop, false, idlist, countList);
		}
	}

	void UsedTip(ItemConfig cfg, int num)
	{
		eItemType type = (eItemType)cfg.type;
		string tip = string.Empty;

		switch(type)
		{
		case eItemType.Diamond:
		case eItemType.Gold:
		case eItemType.Wood:
		case eItemType.Stone:
		case eItemType.IronOre:
		case eItemType.Equip:
		case eItemType.GermanyDebris:
		case eItemType.HeroExp:
		case eItemType.Strength:
			//物品tip
			long data = (long)cfg.parameter1 * num;
			// The total is computed in long so parameter1 times num cannot overflow int, then
			// capped at the storage maximum before the int cast. For example 1000 × 5 = 5000,
			// lowered to the maximum if that is smaller.
			long maxNum = DatabaseManager.PlayerDatabase.GetPropertyMaxStorageNum(GetPropertyTypeByItemType(type));
			data = data < maxNum ? data : maxNum;
			tip = string.Format(LanguageManager.Instance.GetLanguage(cfg.tip.ToString()), GameUtils.GetMoneyNum((int)data));
			break;

		default:
			//special id add city defense
			if(cfg.id == 1042401)
			{
				// In the default branch, only this one id produces a tip.
				tip = LanguageManager.Instance.GetLanguage("AddCityDefence");
			}
			break;
		}

		if(!string.IsNullOrEmpty(tip))
		{
			UIHelper.Tip(tip);
		}
	}

	void CompoundTip(int itemId)
	{		
		// GetItemName needs a config, so itemId must exist in the table.
		string name = GetItemName(GetItemCfg(itemId));
		UIHelper.Tip(string.Format(LanguageManager.Instance.GetLanguage("CompoundWinTip"), name));
	}



	//--------------boss物品修改
	public void SetBossMonsterSetDown(int itemId)
	{
		if (UIManager.Instance.IsShow("PropJumpView"))
		{
			UIManager.Instance.Hide("PropJumpView");
		}
		
		// Hides the jump view if open, then shows MainView before entering put-down mode.
		UIManager.Instance.ShowLua("MainView");

		MapDatabase.operationMode = eMapOperationMode.BossPutDown;
		// Stores the id on the shared DatabaseManager instance, which CheckMapBossPutDown then
		// reads.
		DatabaseManager.ItemDatabase.bossPutDownItemId = itemId;
		DatabaseManager.ItemDatabase.CheckMapBossPutDown();
	}
	
	[NoToLua]
	public void CheckMapBossPutDown()
	{
		if(Global.sceneFSM.State == SceneState.Map) //地图
		{
			// On the map, the current view centre and the stored id go out in the BossPutDown
			// message. In the castle the player is moved to their map position instead, and other
			// scene states do nothing.
			int posX = DatabaseManager.MapDatabase.mapCenterPosX;
			int posY = DatabaseManager.MapDatabase.mapCenterPosY;
			Message.Instance.Send(MsgCMD.BossPutDown, new object[]{ posX, posY, bossPutDownItemId });
		}
		else if (Global.sceneFSM.State == SceneState.Castle)
		{
			Player player = DatabaseManager.PlayerDatabase.Player;
			JumpManager.Instance.Jump(JumpType.MapPos, player.posX, player.posY);
		}
	}

	public void Clear()
	{
		// Only empties the holdings; NewItemCount and any pending tip timer are left as they are.
		itemDict.Clear();
	}
}
