using System;
using UnityEngine;

/// <summary>
/// Confirms the cell the launch marker was dragged to. Data: cell x, cell y. Confirm sends 9080
/// with the cell, which sets the launch cell; cancel sends 9079, which ends the launch mode.
/// </summary>
[UI(Layer = UILayer.Secondary)]
public class MapNuclearsiloLaunchView : View
{
	private int posX;
	private int posY;

	protected override void Start()
	{
		UIEventListener.Get(GetChildGO("Center/Btn_Ok")).onClick = go => Message.Instance.Send(MsgCMD.MapNuclearsiloLaunchSucceed, posX, posY);
		UIEventListener.Get(GetChildGO("Center/Btn_Cancel")).onClick = go => Message.Instance.Send(MsgCMD.MapNuclearsiloLaunch);
	}

	protected override void Show(params object[] data)
	{
		posX = Convert.ToInt32(data[0]);
		posY = Convert.ToInt32(data[1]);
	}
}
