/*
 * Popup offering to boost a resource building with an item. Show takes a callback and the
 * building, picks the item id matching the building type and shows that item's icon. Clicking the
 * boost button passes the item id to the callback and closes the popup; Hide drops both
 * references.
 */
using System;
using UnityEngine;
[UIAttribute(Layer = UILayer.Pupop)]
public class ItemIncreaseView : View
{
	private UILabel mLabMsg;
	private UISprite mSprResIcon;
	private Action<int> action;
	private BuildingData buildingData;
	private int itemId;//产出资源类型对应的道具ID
	protected override void Start()
	{
		mLabMsg = GetChildGO("Center/Lab_Info").GetComponent<UILabel>();
		mSprResIcon = GetChildGO("Center/Btn_Increase/Spr").GetComponent<UISprite>();
		GameObject btnIncrease = GetChildGO("Center/Btn_Increase");
		UIEventListener.Get(btnIncrease).onClick = OnClickIncrease;
		btnIncrease = GetChildGO("Center/Btn_Back");
		UIEventListener.Get(btnIncrease).onClick = OnClickBack;
	}
	protected override void Show(params object[] data)
	{
		action = (Action<int>)data[0];
		buildingData = (BuildingData)data[1];
		// The format string receives the literal 1 and the building's name as its two arguments.
		mLabMsg.text = string.Format(LanguageManager.Instance.GetLanguage("SpeedUpResInfo"), 1, buildingData.name);
		if (buildingData.buildingType == eBuildingType.GoldOre)
		{
			itemId = 1041501;
		}
		else if (buildingData.buildingType == eBuildingType.Sawmill)
		{
			itemId = 1041601;
		}
		else if (buildingData.buildingType == eBuildingType.Quarry)
		{
			itemId = 1041701;
		}
		else if (buildingData.buildingType == eBuildingType.IronOre)
		{
			itemId = 1041801;
		}
		mSprResIcon.spriteName = DatabaseManager.ItemDatabase.GetItemIcon(DatabaseManager.ItemDatabase.GetItemCfg(itemId));
	}

	protected override void Hide()
	{
		action = null;
		buildingData = null;
	}

	private void OnClickIncrease(GameObject go)
	{
		if (action != null)
		{
			// The chosen item id goes back to the caller; the view closes even when no callback
			// was given.
			action(itemId);
		}
		UIManager.Instance.Hide("ItemIncreaseView");
	}

	private void OnClickBack(GameObject go)
	{
		UIManager.Instance.Hide("ItemIncreaseView");
	}


}
