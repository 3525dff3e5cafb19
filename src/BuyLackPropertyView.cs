/*
 * Popup listing the resources, and optionally an item, that the player lacks, with a total diamond
 * price and a buy button. Show picks one of three setups by argument count and type. Each setup
 * clones pooled rows into objList and sets costDiamond, either summed per row or given directly.
 * Confirm checks diamonds, runs the stored C# Action or Lua function once, and closes; Hide
 * returns every clone to the pool and drops both callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using slg.protocol;

[UIAttribute(Layer = UILayer.Pupop)]
public class BuyLackPropertyView : View
{
	private UILabel mLabDiamondNum;
	private UILabel mLabTitle;
	private UIScrollView mScrollView;
	private UIGrid mGrid;
	private Transform mContarner;
	private GameObject mPropertyItem;
	private GameObject mPropItem;
	private int costDiamond;
	private List<GameObject> objList;
	private Action mAction;
	private LuaFunction mFunction;
	protected override void Start()
	{
		objList = new List<GameObject>();
		mLabDiamondNum = GetComponent<UILabel>("Center/Btn_Buy/Lab_JewelNum");
		mLabTitle = GetComponent<UILabel>("Center/Lab_Show");
		mScrollView = GetComponent<UIScrollView>("Center/UIScrollView");
		mGrid = GetComponent<UIGrid>("Center/UIScrollView/UIGrid");
		mContarner = GetChildTF("Center/Container_propertys");
		mPropertyItem = mScrollView.transform.Find("PropertyItem").gameObject;
		mPropertyItem.SetActive(false);
		mPropItem = mScrollView.transform.Find("propItem").gameObject;
		mPropItem.SetActive(false);

		UIEventListener.Get(GetChildGO("Center/Btn_Back")).onClick = OnClickBack;
		UIEventListener.Get(GetChildGO("Center/Btn_Buy")).onClick = OnClickConfirm;
	}

	protected override void Show(params object[] data)
	{
		// Two arguments: one PropertyDTO and an Action. Three with an Action last: property list,
		// optional ItemDTO, Action. Three otherwise: lack amount, diamond cost, LuaFunction. Any
		// other count sets only the title.
		if (data.Length == 2)
		{
			SetSingle((PropertyDTO)data[0],(Action)data[1]);
		}
		else if (data.Length == 3)
		{
			if(data[2] is Action)
			{
				SetMore((List<PropertyDTO>)data[0],(ItemDTO)data[1],(Action)data[2]);
			}else{
				SetFore(Convert.ToInt32(data[0]),Convert.ToInt32(data[1]),(LuaFunction)data[2]);
			}
		}
		TaskSkipShare.SetCloseHand(true);
		mLabTitle.text = LanguageManager.Instance.GetLanguage("BuyLackProperty");
	}

	protected override void Hide()
	{
		TaskSkipShare.SetCloseHand(false);
		int count = objList.Count;
		// Every clone from ClonObj was recorded in objList, so this returns all of them to the
		// pool before the next Show builds new rows.
		for (int i = 0; i < count; i++)
		{
			PoolManager.Instance.PoolGo(objList[i]);
		}
		objList.Clear();
		mAction = null;
		mFunction = null;
	}

	/// <summary>
	/// The price comes from the caller rather than being computed per row, and the single row uses
	/// a fixed icon showing the lacking amount.
	/// </summary>
	private void SetFore(int lackNum,int cost,LuaFunction function)
	{
		mFunction = function;
		GameObject go= ClonObj(mPropertyItem, mContarner);
        UILabel msg = go.transform.GetComponentInChildren<UILabel>();
        UISprite sp = go.transform.Find("Spr_icon").GetComponent<UISprite>();
        msg.text = GameUtils.GetKMNum(lackNum);
        sp.spriteName = "ico_duanzaozhi";
		costDiamond = cost;
    	mLabDiamondNum.text = GameUtils.GetMoneyNum(costDiamond);
	}

    private void SetSingle(PropertyDTO property, Action action)
    {
		// Reset to 0 because SetItemInfo adds to costDiamond rather than assigning it.
		costDiamond = 0;
		mAction = action;
		SetItemInfo(ClonObj(mPropertyItem, mContarner), property, null);
		mLabDiamondNum.text = GameUtils.GetMoneyNum(costDiamond);
    }

	private void SetMore(List<PropertyDTO> propertyList, ItemDTO mItem, Action action)
	{
		costDiamond = 0;
		mAction = action;
		int pLen = propertyList == null ? 0 : propertyList.Count;
		// The item counts as one extra row; with 4 or more rows (say 3 properties plus an item)
		// they go into the scrollable grid, otherwise into the plain container.
		int len = mItem == null ? pLen : pLen + 1;
		Transform Parent = len >= 4 ? mGrid.transform : mContarner;
		for (int i = 0; i < pLen; i++)
		{
			SetItemInfo(ClonObj(mPropertyItem, Parent), propertyList[i], null);
		}
		if (mItem != null)
		{
			SetItemInfo(ClonObj(mPropItem, Parent), null, mItem);
		}
		// Container rows are spread by hand: 2 rows at -80 and 80, 3 rows at -140, 0 and 140; a
		// single row stays at the 0 set by ClonObj. Grid rows are laid out by Reposition below.
		if (objList.Count == 2)
		{
			GameUtils.SetLocalPosX(objList[0].transform, -80);
			GameUtils.SetLocalPosX(objList[1].transform, 80);
		}
		else if (objList.Count == 3)
		{
			GameUtils.SetLocalPosX(objList[0].transform, -140);
			GameUtils.SetLocalPosX(objList[1].transform, 0);
			GameUtils.SetLocalPosX(objList[2].transform, 140);
		}
		mGrid.Reposition();
		mScrollView.ResetPosition();
		mLabDiamondNum.text = GameUtils.GetMoneyNum(costDiamond);
	}

	private GameObject ClonObj(GameObject go, Transform parent)
	{
		GameObject tmp = PoolManager.Instance.GetGo(go,parent);
		// Pooled objects are reset to the parent's origin so a position from earlier use does not
		// carry over.
		tmp.transform.localPosition = Vector3.zero;
		objList.Add(tmp);
		return tmp;
	}

	private void SetItemInfo(GameObject obj, PropertyDTO property, ItemDTO propItem)
	{
		UILabel msg = obj.transform.GetComponentInChildren<UILabel>();
		UISprite sp = obj.transform.Find("Spr_icon").GetComponent<UISprite>();
		if (property != null)
		{
			msg.text = GameUtils.GetKMNum(property.value);
			sp.spriteName = DatabaseManager.PlayerDatabase.GetPropertyIcon(property.type);
			// Each row adds its diamond equivalent to costDiamond; for an item it is unit price
			// times count, e.g. 10 diamonds each for 3 items adds 30.
			costDiamond += MathUtils.Resource2DiamondOne(property.type, property.value);
		}
		else if (propItem != null)
		{
			ItemConfig config = DatabaseManager.ItemDatabase.GetItemCfg(propItem.itemId);
			sp.spriteName = DatabaseManager.ItemDatabase.GetItemIcon(config);
			msg.text = GameUtils.GetKMNum(propItem.count);
			int price = DatabaseManager.ItemDatabase.GetItemPrice(propItem.itemId);
			costDiamond += price * propItem.count;
		}
	}
	
	private void OnClickConfirm(GameObject go)
	{
		// The view closes whether or not the diamond check passes; the Action takes priority over
		// the Lua function, and whichever runs is cleared.
		if (MathUtils.CheckUpDiamond(costDiamond))
		{
			if(mAction != null)
			{
				mAction();
				mAction = null;
			}else if(mFunction != null)
			{
				mFunction.Call();
				mFunction = null;
			}
		}
		OnClickBack(null);
	}
	
	private void OnClickBack(GameObject go)
	{
		UIManager.Instance.Hide("BuyLackPropertyView");
	}


}
