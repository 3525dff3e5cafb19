/*
 * Popup for unlocking a grid area with gold, showing the cost and reward taken from a
 * GridLimitConfig. Clicking unlock either sends UnlockAreaRequest at once or, when gold is short,
 * opens BuyLackPropertyView for the shortfall with the same request as its callback. Guide step
 * 2402 is bound to the unlock button while the view is shown.
 */
using System;
using UnityEngine;
[UIAttribute(Layer = UILayer.Pupop)]
public class GridUnlockView : View
{
	private UILabel costLab;
	private UILabel gainLab;
	private UISprite gainSp;

	private int costGold;
	private int gridGroupId;


	protected override void Start()
	{
		costLab = GetComponent<UILabel>("Center/Btn_Unlock/Lab_Cost");
		gainLab = GetComponent<UILabel>("Center/Lab_Gain");
		gainSp = GetComponent<UISprite>("Center/Lab_Gain/Sprite");

		UIEventListener.Get(GetChildGO("Center/Btn_Back")).onClick = OnClickBack;
		UIEventListener.Get(GetChildGO("Center/Btn_Unlock")).onClick = OnClickUnlock;
	}

	protected override void LanguageText()
	{
		GetChildGO("Center/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("UnlockGridTitle");
		GetChildGO("Center/Lab_Unlock").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("UnlockGridBtnMsg");
	}

	protected override void Show(params object[] data)
	{
		SetData((GridLimitConfig)data[0]);
		TaskSkipShare.SetCloseHand(true);
		GuideManager.Instance.Add(2402, GetChildGO("Center/Btn_Unlock"), OnClickUnlock);
	}

	protected override void Hide()
	{
		GuideManager.Instance.Remove(2402);
		TaskSkipShare.SetCloseHand(false);
	}

	private void SetData(GridLimitConfig config)
	{
		gridGroupId = config.id;
		// unlockReward holds the reward's property type at index 0 and its amount at index 1.
		gainSp.spriteName = DatabaseManager.PlayerDatabase.GetPropertyIcon(config.unlockReward[0]);
		gainLab.text = GameUtils.GetMoneyNum(config.unlockReward[1]);

		costGold = config.unlockCost;
		costLab.text = GameUtils.GetMoneyNum(costGold);

	}

	private void OnClickUnlock(GameObject go)
	{
		long hasGold = DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.Gold);
		if (hasGold >= costGold)
		{
			Client.Instance.ClientSender.UnlockAreaRequest(gridGroupId);
		}
		else
		{
			// The shortfall is cost minus held gold, e.g. cost 500 with 320 held asks to buy 180;
			// passing two arguments makes BuyLackPropertyView take its single-property path.
			slg.protocol.PropertyDTO property = DatabaseManager.PlayerDatabase.CreateItem(1000301, costGold - hasGold);
			UIManager.Instance.Show("BuyLackPropertyView", property, new Action(() =>
			{
				Client.Instance.ClientSender.UnlockAreaRequest(gridGroupId);
			}));
		}
		// Hidden in both branches, so the buy popup takes this popup's place.
		UIManager.Instance.Hide("GridUnlockView");
	}

	private void OnClickBack(GameObject go)
	{
		UIManager.Instance.Hide("GridUnlockView");
	}


}
