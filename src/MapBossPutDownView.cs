using System;

/// <summary>
/// Confirms where the summoned boss is put down. Data: cell x, cell y, summon item id. Confirm
/// spends one item to summon the boss there and ends the put-down mode.
/// </summary>
[UI(Layer = UILayer.Secondary)]
public class MapBossPutDownView : MapOperateConfirmView
{
	private int itemId;

	protected override int ModeCmd { get { return MsgCMD.BossPutDown; } }

	protected override void Show(params object[] data)
	{
		base.Show(data);
		itemId = Convert.ToInt32(data[2]);
	}

	protected override void Confirm()
	{
		Client.Instance.ClientSender.ActivityMonsterSummonRequest(posX, posY, itemId, 1);
		Message.Instance.Send(ModeCmd);
	}
}
