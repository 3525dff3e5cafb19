using System;
using UnityEngine;

/// <summary>
/// Confirms the cell the ghost castle was dragged to. Data: cell x, cell y. The move-city item is
/// used when the player holds one.
/// </summary>
[UI(Layer = UILayer.Secondary)]
public class MapMoveCityView : View
{
	private int posX;
	private int posY;

	protected override void Start()
	{
		UIEventListener.Get(GetChildGO("Center/Btn_Ok")).onClick = OnClickOk;
		UIEventListener.Get(GetChildGO("Center/Btn_Cancel")).onClick = go => Message.Instance.Send(MsgCMD.MapMoveCity);
	}

	protected override void Show(params object[] data)
	{
		posX = Convert.ToInt32(data[0]);
		posY = Convert.ToInt32(data[1]);
	}

	// The response moves the castle and ends the mode.
	private void OnClickOk(GameObject go)
	{
		Client.Instance.ClientSender.MapPlayerMigrateRequest(posX, posY, DatabaseManager.ItemDatabase.HasItem(ItemId.AdvancedMoveCity));
	}
}
