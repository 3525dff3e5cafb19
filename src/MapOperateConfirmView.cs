using System;

/// <summary>
/// The confirm bar of a map operation mode (move city, boss put down, silo launch). Data starts
/// with the chosen cell x, y. Btn_Ok confirms the cell; Btn_Cancel sends the mode's message with no
/// values, which ends the mode.
/// </summary>
public abstract class MapOperateConfirmView : View
{
	protected int posX;
	protected int posY;

	protected abstract int ModeCmd { get; }
	protected abstract void Confirm();

	protected override void Start()
	{
		UIEventListener.Get(GetChildGO("Center/Btn_Ok")).onClick = go => Confirm();
		UIEventListener.Get(GetChildGO("Center/Btn_Cancel")).onClick = go => Message.Instance.Send(ModeCmd);
	}

	protected override void Show(params object[] data)
	{
		posX = Convert.ToInt32(data[0]);
		posY = Convert.ToInt32(data[1]);
	}
}
