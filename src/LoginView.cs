/// <summary>
/// Shown in the Login scene when an account login restarts; its button connects and logs in.
/// </summary>
[UI(Layer = UILayer.Default)]
public class LoginView : View
{
	protected override void Start()
	{
		UIEventListener.Get(GetChildGO("Center/Btn_Login")).onClick = go => ConnectServerManager.Instance.Connect();
	}
}
