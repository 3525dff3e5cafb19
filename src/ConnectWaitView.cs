/// <summary>
/// Shown while a connect is retried, with the attempt number; hidden when the retries are cleared.
/// </summary>
[UI(Layer = UILayer.Tip)]
public class ConnectWaitView : View
{
	private UILabel mLabMsg;

	protected override void Start()
	{
		mLabMsg = GetComponent<UILabel>("Center/Label");
	}

	protected override void Show(params object[] data)
	{
		mLabMsg.text = string.Format(LanguageManager.Instance.GetLanguage(LanguageId.ReconnectTip), data[0]);
	}
}
