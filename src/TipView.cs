using UnityEngine;

/// <summary>
/// Short text at a height, gone after two seconds, when its callback runs. Data: text, effect
/// shown, Y position, callback (may be null). A new tip replaces the one shown.
/// </summary>
[UI(Layer = UILayer.Tip)]
public class TipView : View
{
	private Transform mCenterTf;
	private UILabel mLabInfo;
	private GameObject mEffect;
	private UIHelper.TipCallBack callBack;
	private int timeId = -1;

	protected override void Start()
	{
		mCenterTf = GetChildTF("Center");
		mLabInfo = GetComponent<UILabel>("Center/Label");
		mEffect = GetChildGO("Center/Effect");
	}

	protected override void Show(params object[] data)
	{
		mLabInfo.text = (string)data[0];
		mEffect.SetActive((bool)data[1]);
		GameUtils.SetLocalPosY(mCenterTf, (int)data[2]);
		callBack = (UIHelper.TipCallBack)data[3];
		TimerManager.Instance.Add(ref timeId, OnTimeEnd, 2f, 1, true);
	}

	protected override void Hide()
	{
		TimerManager.Instance.Remove(ref timeId);
		callBack = null;
	}

	private void OnTimeEnd(int value)
	{
		UIHelper.TipCallBack call = callBack;
		UIManager.Instance.Hide("TipView");
		if (call != null)
		{
			call();
		}
	}
}
