/*
 * World map view with a back button and a message label. While shown, it listens for message 9062
 * and shows or hides the label from the boolean carried by the ConnectMapServer command. Back
 * switches the scene state machine to the castle.
 */
using UnityEngine;
using System.Collections.Generic;

[UI(Layer = UILayer.Default)]
public class WorldMapView : View, IMessage
{
	private UILabel labMsg;

	public WorldMapView(){}

	protected override void Start()
	{
		labMsg = GetComponent<UILabel>("Top/LabMsg");
		UIEventListener.Get(GetChildGO("Top/Btn_Back")).onClick = OnClickBack;
	}

	protected override void Show (params object[] data)
	{		
		labMsg.gameObject.SetActive (false);
		// Registering in Show and removing in Hide keeps messages from reaching this view while it
		// is hidden.
		Message.Instance.Add (9062, this);
	}

	protected override void Hide ()
	{		
		Message.Instance.Remove (9062, this);
	}

	public void RecvMsg (int cmd, params object[] data)
	{
		if (cmd == MsgCMD.ConnectMapServer) {
			// data[0] must be a boxed bool, or the cast throws.
			bool NewMail = (bool)data [0];
			labMsg.gameObject.SetActive (NewMail);
		}
	}

	private void OnClickBack(GameObject obj)
	{
		Global.sceneFSM.State = SceneState.Castle;
	}
}
