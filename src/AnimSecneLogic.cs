using UnityEngine;

/// <summary>
/// Root of the "Anim" intro scene on "Main": shows the intro dialog and, once the player closes
/// it (message 9070), goes on to the castle.
/// </summary>
public class AnimSecneLogic : MonoBehaviour, IMessage
{
	public void Init()
	{
		Message.Instance.Add(9070, this);
		UIManager.Instance.Show("StartAnimView", "StartAnimTalk", 1, 1);
	}

	public void RecvMsg(int cmd, params object[] data)
	{
		if (cmd == 9070)
		{
			Message.Instance.Remove(9070, this);
			Global.sceneFSM.State = SceneState.Castle;
		}
	}

	public void Dispose()
	{
		Message.Instance.Remove(9070, this);
		Destroy(this);
	}
}
