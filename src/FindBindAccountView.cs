/*
 * Popup that shows the name and level of a found account and lets the player confirm switching to
 * it. Start caches the labels and wires the mask and the button, Show fills in the localized fixed
 * texts, and SetInfo fills in the account values and keeps the openid. SetInfo writes to labels
 * that Start assigns, so it can only run once Start has run. Clicking the mask closes the popup,
 * and clicking the button goes through a castle-level check before ConfirmSwitch.
 */
using UnityEngine;

[UI(Layer = UILayer.Pupop)]
public class FindBindAccountView : View, IMessage 
{
	private UILabel titleLab;
	private GameObject btn0;
	private UILabel btn0Lab;
	private string _openid;
	private UILabel _nameLabel;
	private UILabel _nameValueLabel;
	private UILabel _lvLabel;
	private UILabel _lvValueLabel;
	private UILabel _tipLabel;
	
	public FindBindAccountView() { }

	protected override void Start() 
	{
		Transform center = GetChildTF("Center");
		titleLab = center.Find("TitleBg/Label").GetComponent<UILabel>();
		_nameLabel = center.Find("LabName").GetComponent<UILabel>();
		_lvLabel = center.Find("LabLevel").GetComponent<UILabel>();
		_tipLabel = center.Find("LabTip").GetComponent<UILabel>();
		_nameValueLabel = center.Find("LabNameValue").GetComponent<UILabel>();
		_lvValueLabel = center.Find("LabLevelValue").GetComponent<UILabel>();
		GameObject mask = center.Find("Mask").gameObject;
		// A click anywhere on the mask closes the popup through the same path as a back action.
		UIEventListener.Get(mask).onClick = ClickBack;
		
		btn0 = center.Find("Button0").gameObject;
		
		btn0Lab = center.Find("Button0/Label").GetComponent<UILabel>();
		
		UIEventListener.Get(btn0).onClick = ClickButton;
	}

	/// <summary>
	/// Only the fixed captions are set here; the name and level values come from SetInfo, so
	/// reopening the popup keeps the previous values until SetInfo is called again.
	/// </summary>
	protected override void Show (params object[] data) 
	{
		titleLab.text = LanguageManager.Instance.GetLanguage("Find_Game_Progress");
		btn0Lab.text = LanguageManager.Instance.GetLanguage("OK"); 
		
		_nameLabel.text = LanguageManager.Instance.GetLanguage("Player_Name"); 
		_lvLabel.text = LanguageManager.Instance.GetLanguage("Player_Level"); 
		_tipLabel.text = LanguageManager.Instance.GetLanguage("Account_Switch_Tip"); 
	}

	protected override void Hide ()
	{
	}
	
	public void RecvMsg(int cmd, params object[] data) 
	{
	}
	
	private void ClickButton(GameObject obj)
	{
        // Level 6 is the threshold. For example, a castle at level 6 or higher gets a warning
        // dialog first and ConfirmSwitch runs only from that dialog's callback, while at level 5
        // ConfirmSwitch runs at once.
        int lv = DatabaseManager.BuildingDatabase.CastleBuilding.level;
        if (lv >= 6)
		{
			UIHelper.Dialog(LanguageManager.Instance.GetLanguage("Warning"),LanguageManager.Instance.GetLanguage("Swich_Account_Unbingd_Warning"),LanguageManager.Instance.GetLanguage("OK"),ConfirmSwitch, true);
		}
		else
		{
			ConfirmSwitch();
		}
	}
	
	private void ConfirmSwitch()
	{
	}
	
	private void ClickBack(GameObject obj)
	{
		UIManager.Instance.Hide("FindBindAccountView");
	}
	
	public void SetInfo(string name, string lv, string openid)
	{
		// The openid is kept for ConfirmSwitch and is not displayed; name and level are shown
		// exactly as passed in.
		_openid = openid;
		_nameValueLabel.text = name;
		_lvValueLabel.text = lv;
	}
}
