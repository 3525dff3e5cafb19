using System;
using UnityEngine;

/// <summary>
/// Confirms where the summoned boss is put down. Data: cell x, cell y, summon item id. Either
/// button ends the put-down mode; confirm first spends one item to summon the boss there.
/// </summary>
[UI(Layer = UILayer.Secondary)]
public class MapBossPutDownView : View
{
	private int posX;
	private int posY;
	private int itemId;

	protected override void Start()
	{
		UIEventListener.Get(GetChildGO("Center/Btn_Ok")).onClick = OnClickOk;
		UIEventListener.Get(GetChildGO("Center/Btn_Cancel")).onClick = go => Message.Instance.Send(MsgCMD.BossPutDown);
	}

	protected override void Show(params object[] data)
	{
		posX = Convert.ToInt32(data[0]);
		posY = Convert.ToInt32(data[1]);
		itemId = Convert.ToInt32(data[2]);
	}

	private void OnClickOk(GameObject go)
	{
		Client.Instance.ClientSender.ActivityMonsterSummonRequest(posX, posY, itemId, 1);
		Message.Instance.Send(MsgCMD.BossPutDown);
	}
}
