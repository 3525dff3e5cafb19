/*
 * Confirmation popup for moving a building. It offers a diamond-priced button, or an item button
 * when the player owns item 1040004, and both buttons lead to OnClickChange. Confirming passes the
 * payment kind to the caller's callback and sends EndBuildChangePos; dismissing sends
 * CancelSelectGrid instead.
 */
using System;
using UnityEngine;

[UIAttribute(Layer = UILayer.Pupop)]
public class BuildChangePosView : View
{
	private GameObject mBtnChange;
	private GameObject mBtnItemChange;
	private GameObject mBtnBack;
	private UILabel mLabInfo;
	private UILabel mLabDiamond;
	private int changeCost;
	private Action<bool> confirmAction;
	private bool hasItem;
	protected override void Start()
	{
		// If the parameter is missing or not an integer, TryParse leaves changeCost at 0.
		int.TryParse(DatabaseManager.PlayerDatabase.GetParameter("changePositionPrice"), out changeCost);
		mBtnChange = GetChildGO("Center/Btn_Change");
		mBtnItemChange = GetChildGO("Center/Btn_ItemChange");
		UIEventListener.Get(mBtnChange).onClick = OnClickChange;
		UIEventListener.Get(mBtnItemChange).onClick = OnClickChange;
		mBtnBack = GetChildGO("Center/Mask");
		UIEventListener.Get(mBtnBack).onClick = OnClickBack;
		mLabInfo = GetChildGO("Center/Lab_Info").GetComponent<UILabel>();
		mLabInfo.text = LanguageManager.Instance.GetLanguage("BuildChangePosTip");
		mLabDiamond = GetChildGO("Center/Btn_Change/Lab_JewelNum").GetComponent<UILabel>();
		mLabDiamond.text = changeCost.ToString();
		base.Start();
	}
	protected override void Show(params object[] data)
	{
		confirmAction = (Action<bool>)data[0];
		hasItem = DatabaseManager.ItemDatabase.HasItem(1040004);
		mBtnChange.SetActive(!hasItem);
		mBtnItemChange.SetActive(hasItem);
	}
	private void OnClickBack(GameObject go)
	{
		UIManager.Instance.Hide("BuildChangePosView");
		Message.Instance.Send(MsgCMD.CancelSelectGrid);
	}
	private void OnClickChange(GameObject go)
	{
		// The diamond check applies only on the diamond path; when MathUtils.CheckUpDiamond
		// returns false this returns early and the popup stays open.
		if (!hasItem && !MathUtils.CheckUpDiamond(changeCost))
		{
			return;
		}
		if (confirmAction != null)
		{
			// The bool tells the caller whether the item path was taken; clearing makes it fire
			// once per Show.
			confirmAction(hasItem);
			confirmAction = null;
		}
		UIManager.Instance.Hide("BuildChangePosView");
		Message.Instance.Send(MsgCMD.EndBuildChangePos);
	}
}
