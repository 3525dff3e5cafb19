using System;
using UnityEngine;

/// <summary>
/// Asks to pay a cost before an action. Opened empty; its data comes by message: CostResTip
/// (title, message, cost, action, property), CostItemTip (title, message, count, action, item id)
/// or SpeedUpTip (message, diamonds, action, flag).
/// </summary>
[UI(Layer = UILayer.Pupop)]
public class CostTipView : View, IMessage
{
	private UILabel mLabTitle;
	private UILabel mLabMsg;
	private UILabel mLabCost;
	private UISprite mSprIcon;
	private Action mAction;
	private Action<bool> mItemAction;
	private int itemId;
	private eProperty costType;
	private long costNum;

	protected override void Start()
	{
		mLabTitle = GetComponent<UILabel>("Center/Title");
		mLabMsg = GetComponent<UILabel>("Center/Msg");
		mLabCost = GetComponent<UILabel>("Center/Btn_Ok/Label");
		mSprIcon = GetComponent<UISprite>("Center/Btn_Ok/Icon");
		UIEventListener.Get(GetChildGO("Center/Btn_Ok")).onClick = OnClickOk;
		UIEventListener.Get(GetChildGO("Center/Btn_Back")).onClick = OnClickBack;
	}

	protected override void Show(params object[] data)
	{
		Message.Instance.Add(MsgCMD.CostResTip, this);
		Message.Instance.Add(MsgCMD.SpeedUpTip, this);
		Message.Instance.Add(MsgCMD.CostItemTip, this);
	}

	protected override void Hide()
	{
		Message.Instance.Remove(MsgCMD.CostResTip, this);
		Message.Instance.Remove(MsgCMD.SpeedUpTip, this);
		Message.Instance.Remove(MsgCMD.CostItemTip, this);
		mAction = null;
		mItemAction = null;
	}

	public void RecvMsg(int cmd, params object[] data)
	{
		mItemAction = null;
		if (cmd == MsgCMD.CostItemTip)
		{
			SetData((string)data[0], (string)data[1], Convert.ToInt64(data[2]), null, eProperty.Diamond);
			mItemAction = (Action<bool>)data[3];
			itemId = Convert.ToInt32(data[4]);
			mSprIcon.spriteName = DatabaseManager.ItemDatabase.GetItemIcon(DatabaseManager.ItemDatabase.GetItemCfg(itemId));
			mLabCost.text = costNum.ToString();
		}
		else if (cmd == MsgCMD.CostResTip)
		{
			SetData((string)data[0], (string)data[1], Convert.ToInt64(data[2]), (Action)data[3], (eProperty)data[4]);
		}
		else
		{
			SetData(string.Empty, (string)data[0], Convert.ToInt64(data[1]), (Action)data[2], eProperty.Diamond);
		}
	}

	private void SetData(string title, string msg, long cost, Action action, eProperty type)
	{
		mLabTitle.text = title;
		mLabMsg.text = msg;
		mAction = action;
		costType = type;
		costNum = cost;
		mSprIcon.spriteName = DatabaseManager.PlayerDatabase.GetPropertyIcon((int)type);
		UIHelper.SetCostLabelColor(mLabCost, (int)type, cost);
	}

	/// <summary>
	/// Diamonds are checked here; for other resources the action itself handles a lack. The view
	/// closes either way. An item action is told whether the items are held.
	/// </summary>
	private void OnClickOk(GameObject go)
	{
		Action action = mAction;
		Action<bool> itemAction = mItemAction;
		OnClickBack(null);
		if (itemAction != null)
		{
			itemAction(DatabaseManager.ItemDatabase.GetItemNum(itemId) >= costNum);
		}
		else if (action != null && (costType != eProperty.Diamond || MathUtils.CheckUpDiamond(costNum)))
		{
			action();
		}
	}

	private void OnClickBack(GameObject go)
	{
		UIManager.Instance.Hide("CostTipView");
	}
}
