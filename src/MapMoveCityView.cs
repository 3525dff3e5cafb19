/// <summary>
/// Confirms the cell the ghost castle was dragged to. Data: cell x, cell y. The move-city item is
/// used when the player holds one; the response moves the castle and ends the mode.
/// </summary>
[UI(Layer = UILayer.Secondary)]
public class MapMoveCityView : MapOperateConfirmView
{
	protected override int ModeCmd { get { return MsgCMD.MapMoveCity; } }

	protected override void Confirm()
	{
		Client.Instance.ClientSender.MapPlayerMigrateRequest(posX, posY, DatabaseManager.ItemDatabase.HasItem(ItemId.AdvancedMoveCity));
	}
}
