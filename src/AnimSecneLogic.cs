using UnityEngine;

/// <summary>
/// Root of the "Anim" intro scene on "Main": shows the intro dialog and, once the player closes
/// it (MsgCMD.DialogComplete), goes on to the castle.
/// </summary>
public class AnimSecneLogic : MonoBehaviour, IMessage
{
	public void Init()
	{
		Message.Instance.Add(MsgCMD.DialogComplete, this);
		UIManager.Instance.Show("StartAnimView", "StartAnimTalk", 1, 1);
	}

	public void RecvMsg(int cmd, params object[] data)
	{
		if (cmd == MsgCMD.DialogComplete)
		{
			Message.Instance.Remove(MsgCMD.DialogComplete, this);
			Global.sceneFSM.State = SceneState.Castle;
		}
	}

	public void Dispose()
	{
		Message.Instance.Remove(MsgCMD.DialogComplete, this);
		Destroy(this);
	}
}
