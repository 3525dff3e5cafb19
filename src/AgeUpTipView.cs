/*
 * Shows a short animated tip in one of two layouts and, when the animation ends, either runs a
 * one-shot callback or opens the Lua AgeUnlockView for the current age, then hides itself. Show
 * reads positional data, picks the layout, restarts the animation and stores the callback.
 * OnFinished consumes the callback, and Hide clears it and may advance the guide.
 */
using UnityEngine;

[UIAttribute(Layer = UILayer.Tip)]
public class AgeUpTipView : View
{
	private UILabel mLabelTips;
	private Transform tweenTf;
	private Transform mMove;

	private UILabel muLabelTips;
	private Transform tweenuTf;
	private Transform muMove;

	private UIHelper.TipCallBack callBack;
	private int tweenCode;
	private bool type;

	protected override void Start()
	{
		mMove = GetChildTF("Center/Move");
		tweenTf = GetChildTF("Center/Move/Animation");
		mLabelTips = GetComponent<UILabel>("Center/Move/Animation/Sprite/Label");
		muMove = GetChildTF("Center/MoveUp");
		tweenuTf = GetChildTF("Center/MoveUp/Animation");
		muLabelTips = GetComponent<UILabel>("Center/MoveUp/Animation/Label");
		GameUtils.ResetShader(muMove.gameObject);
	}

	protected override void Show(params object[] data)
	{
        GameUtils.LogWarning("Show AgeUpTip");
		// Expected data order: [0] text, [1] effect flag, [2] Y position (used only by the first
		// layout), [3] callback, [4] layout flag. UIHelper.AgeUpTip passes true for [4].
		bool isEffect = (bool)data[1];
		callBack = (UIHelper.TipCallBack)data[3];
		type = (bool)data[4];
		Transform tf = null;
		if (type)
		{
			mLabelTips.text = data[0].ToString();
			GameUtils.SetLocalPosY(mMove, (int)data[2]);
			tf = tweenTf;
			mMove.gameObject.SetActive(true);
			muMove.gameObject.SetActive(false);
		}
		else
		{
			muLabelTips.text = data[0].ToString();
			tf = tweenuTf;
			mMove.gameObject.SetActive(false);
			muMove.gameObject.SetActive(true);
		}
		if (isEffect)
		{
			ParticleManager.Instance.Add("Eft_tongyong_glow", "Eft_tongyong_glow",0, mMove, true);
		}
		// Drops the animation registered by the previous show before registering the new one, so
		// each show plays from a fresh registration.
		AniPlayManager.Instance.RemoveAni(tweenCode);
		tweenCode = AniPlayManager.Instance.AddAni(tf);
		AniPlayManager.Instance.Play(tweenCode, true, OnFinished);
	}

	protected override void Hide()
	{
		callBack = null;
		// Only the second layout (flag false) advances the guide, and only while guide step 2314
		// is the active one.
		if (!type)
		{
			if (GuideManager.Instance.IsGuide && GuideManager.Instance.Id == 2314)
			{
				GuideManager.Instance.Next();
			}
		}
	}

	private void OnFinished(float delayTime)
	{
		if (callBack != null)
		{
			// Copied and cleared before the call so this callback runs at most once per show.
			UIHelper.TipCallBack temp = callBack;
			callBack = null;
			temp();
		}
		else
		{
			UIManager.Instance.ShowLua("AgeUnlockView",UILayer.Default,true, AgeChangeShare.currentAge);
		}
        UIManager.Instance.Hide("AgeUpTipView");
	}
}
