using UnityEngine;

/// <summary>
/// Update prompt during loading, before the configs, so its texts are the system ones. Opened
/// empty; UpdateLoadTips asks to download the update, UpdateNotEnough says memory is short. The
/// button closes it and starts the update: at once after UpdateLoadTips, with the checks again
/// after UpdateNotEnough.
/// </summary>
[UI(Layer = UILayer.Tip)]
public class SystemTipsView : View, IMessage
{
	private UILabel mLabTitle;
	private UILabel mLabMsg;
	private UILabel mLabBtn;
	private int tipCmd;

	protected override void Start()
	{
		mLabTitle = GetComponent<UILabel>("Center/Title");
		mLabMsg = GetComponent<UILabel>("Center/Msg");
		mLabBtn = GetComponent<UILabel>("Center/Btn_Ok/Label");
		UIEventListener.Get(GetChildGO("Center/Btn_Ok")).onClick = OnClickOk;
	}

	protected override void Show(params object[] data)
	{
		Message.Instance.Add(MsgCMD.UpdateLoadTips, this);
		Message.Instance.Add(MsgCMD.UpdateNotEnough, this);
	}

	protected override void Hide()
	{
		Message.Instance.Remove(MsgCMD.UpdateLoadTips, this);
		Message.Instance.Remove(MsgCMD.UpdateNotEnough, this);
	}

	public void RecvMsg(int cmd, params object[] data)
	{
		LanguageManager lang = LanguageManager.Instance;
		tipCmd = cmd;
		mLabTitle.text = lang.GetSystemLanguage(LanguageId.SysTitle);
		if (cmd == MsgCMD.UpdateLoadTips)
		{
			float totalMB = (float)CheckVersionManager.Instance.totalSize / 1024 / 1024;
			mLabMsg.text = string.Format(lang.GetSystemLanguage(LanguageId.LoadMsg), totalMB.ToString("f2"));
			mLabBtn.text = lang.GetSystemLanguage(LanguageId.Sure);
		}
		else
		{
			mLabMsg.text = lang.GetSystemLanguage(LanguageId.NotEnough);
			mLabBtn.text = lang.GetSystemLanguage(LanguageId.Confirm);
		}
	}

	private void OnClickOk(GameObject go)
	{
		UIManager.Instance.Hide("SystemTipsView");
		CheckVersionManager.Instance.StartUpdate(tipCmd == MsgCMD.UpdateLoadTips);
	}
}
