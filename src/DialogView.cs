using UnityEngine;

/// <summary>
/// Alert with one or two buttons. Data: title, message, button 0 text, callback 0, then either
/// (isClose[, closeCallBack]) or (button 1 text, callback 1, isClose[, closeCallBack]). A button
/// closes the dialog, then runs its callback; isClose shows the close button.
/// </summary>
[UI(Layer = UILayer.Pupop)]
public class DialogView : View
{
	private UILabel mLabTitle;
	private UILabel mLabMsg;
	private UILabel mLabBtn0;
	private UILabel mLabBtn1;
	private GameObject mBtn1;
	private GameObject mBtnClose;
	private UIHelper.DialogCallBack callBack0;
	private UIHelper.DialogCallBack callBack1;
	private UIHelper.DialogCallBack closeCallBack;

	protected override void Start()
	{
		mLabTitle = GetComponent<UILabel>("Center/Title");
		mLabMsg = GetComponent<UILabel>("Center/Msg");
		mLabBtn0 = GetComponent<UILabel>("Center/Btn0/Label");
		mLabBtn1 = GetComponent<UILabel>("Center/Btn1/Label");
		mBtn1 = GetChildGO("Center/Btn1");
		mBtnClose = GetChildGO("Center/Btn_Close");
		UIEventListener.Get(GetChildGO("Center/Btn0")).onClick = go => Close(callBack0);
		UIEventListener.Get(mBtn1).onClick = go => Close(callBack1);
		UIEventListener.Get(mBtnClose).onClick = go => Close(closeCallBack);
	}

	protected override void Show(params object[] data)
	{
		string title = (string)data[0];
		mLabTitle.text = string.IsNullOrEmpty(title) ? LanguageManager.Instance.GetLanguage("TipTile") : title;
		mLabMsg.text = (string)data[1];
		mLabBtn0.text = (string)data[2] ?? LanguageManager.Instance.GetLanguage("OK");
		callBack0 = (UIHelper.DialogCallBack)data[3];
		// Seven or eight entries carry the second button before isClose.
		bool two = data.Length >= 7;
		int i = two ? 6 : 4;
		if (two)
		{
			mLabBtn1.text = (string)data[4] ?? LanguageManager.Instance.GetLanguage("Cancel");
			callBack1 = (UIHelper.DialogCallBack)data[5];
		}
		mBtn1.SetActive(two);
		mBtnClose.SetActive((bool)data[i]);
		closeCallBack = data.Length > i + 1 ? (UIHelper.DialogCallBack)data[i + 1] : null;
	}

	protected override void Hide()
	{
		callBack0 = null;
		callBack1 = null;
		closeCallBack = null;
	}

	// Hidden first, so a callback may open the dialog again.
	private void Close(UIHelper.DialogCallBack callBack)
	{
		UIManager.Instance.Hide(viewName);
		if (callBack != null)
		{
			callBack();
		}
	}
}
