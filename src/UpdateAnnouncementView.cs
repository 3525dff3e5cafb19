using UnityEngine;

/// <summary>
/// Forced update: the client version is too old, loading stops here. Shows the version required;
/// the button quits so the new version can be installed.
/// </summary>
[UI(Layer = UILayer.Tip)]
public class UpdateAnnouncementView : View
{
	private UILabel mLabTitle;
	private UILabel mLabMsg;
	private UILabel mLabVersion;
	private UILabel mLabBtn;

	protected override void Start()
	{
		mLabTitle = GetComponent<UILabel>("Center/Title");
		mLabMsg = GetComponent<UILabel>("Center/Msg");
		mLabVersion = GetComponent<UILabel>("Center/Version");
		mLabBtn = GetComponent<UILabel>("Center/Btn_Ok/Label");
		UIEventListener.Get(GetChildGO("Center/Btn_Ok")).onClick = go => Application.Quit();
	}

	protected override void Show(params object[] data)
	{
		LanguageManager lang = LanguageManager.Instance;
		mLabTitle.text = lang.GetSystemLanguage(LanguageId.SysTitle);
		mLabMsg.text = lang.GetSystemLanguage(LanguageId.VersionMsg);
		mLabVersion.text = (string)data[0];
		mLabBtn.text = lang.GetSystemLanguage(LanguageId.Confirm);
	}
}
