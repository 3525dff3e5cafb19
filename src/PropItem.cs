/*
 * Wraps one pooled item-slot GameObject. The constructor looks up the frame, icon and count
 * widgets and routes the object's click to OnClick. SetItem then fills those widgets from the
 * player or item database, depending on the type, and stores the callback that OnClick passes this
 * slot to. Dispose hands the GameObject back to the "PropItem" pool and drops the references, so
 * the instance is not meant to be filled again after that.
 */
using System;
using UnityEngine;

/// <summary>
/// One item slot of the "PropItem" prefab: quality frame ("Bg"), icon ("Icon") and count ("Num").
/// type 1 is a player property, 2 a bag item, 3 an equipment.
/// </summary>
public class PropItem
{
	public int id;
	public int num;
	public int type;
	public Transform transform;
	private GameObject mGameObject;
	private UISprite bgSpr;
	private UISprite iconSpr;
	private UILabel numLab;
	private Action<PropItem> clickCall;

	public PropItem(GameObject obj)
	{
		mGameObject = obj;
		transform = obj.transform;
		bgSpr = Find<UISprite>("Bg");
		iconSpr = Find<UISprite>("Icon");
		numLab = Find<UILabel>("Num");
		UIEventListener.Get(obj).onClick = OnClick;
	}

	private T Find<T>(string path) where T : Component
	{
		Transform tf = transform.Find(path);
		// A missing child gives null rather than an error, and SetItem skips every widget that was
		// not found.
		return tf != null ? tf.GetComponent<T>() : null;
	}

	public void SetItem(ItemData data, Action<PropItem> click)
	{
		// This overload always marks the slot as type 2, whatever the item is.
		SetItem(data.config.id, data.Number, 2, click);
	}

	public void SetItem(int id, int num, int type, Action<PropItem> click)
	{
		this.id = id;
		this.num = num;
		this.type = type;
		clickCall = click;
		string icon = string.Empty;
		// Quality stays 0 for type 1, and also when no item config exists for the id; the frame is
		// then picked with quality 0.
		int quality = 0;
		if (type == 1)
		{
			icon = DatabaseManager.PlayerDatabase.GetPropertyIcon(id);
		}
		else
		{
			ItemConfig cfg = DatabaseManager.ItemDatabase.GetItemCfg(id);
			if (cfg != null)
			{
				icon = DatabaseManager.ItemDatabase.GetItemIcon(cfg);
				quality = cfg.quality;
			}
		}
		if (iconSpr != null) iconSpr.spriteName = icon;
		if (bgSpr != null) bgSpr.spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr(quality);
		// Type 1 counts are formatted with GetKMNum and every other type with GetMoneyNum.
		if (numLab != null) numLab.text = type == 1 ? GameUtils.GetKMNum(num) : GameUtils.GetMoneyNum(num);
	}

	private void OnClick(GameObject go)
	{
		if (clickCall != null)
			clickCall(this);
	}

	/// <summary>Returns the slot to the view pool.</summary>
	public void Dispose()
	{
		// With the callback cleared, a later click that reaches OnClick calls nothing.
		clickCall = null;
		if (mGameObject != null)
			PoolManager.Instance.AddToPool("PropItem", mGameObject);
		mGameObject = null;
		transform = null;
	}
}
