/// <summary>
/// Confirms the cell the launch marker was dragged to. Data: cell x, cell y. Confirm sends 9080
/// with the cell, which ends the launch mode and sets the launch cell.
/// </summary>
[UI(Layer = UILayer.Secondary)]
public class MapNuclearsiloLaunchView : MapOperateConfirmView
{
	protected override int ModeCmd { get { return MsgCMD.MapNuclearsiloLaunch; } }

	protected override void Confirm()
	{
		Message.Instance.Send(MsgCMD.MapNuclearsiloLaunchSucceed, posX, posY);
	}
}
