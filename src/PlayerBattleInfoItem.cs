/*
 * Shows one title and value pair of labels, with a numeric value tinted green or red.
 * TitleValueStruct wraps a Transform with Lbl_Title and Lbl_Value children. PlayerBattleInfoItem
 * builds five of these in Init from named child groups and fills them in SetData. The struct
 * fields are changed by calling methods on them directly, which works because the labels they hold
 * are shared references.
 */
using UnityEngine;

public struct TitleValueStruct
{
	private GameObject go;
	public UILabel title;
	public UILabel value;
	
	public TitleValueStruct (Transform trans)
	{
		go = trans.gameObject;
		title = trans.Find ("Lbl_Title").GetComponent<UILabel> ();
		value = trans.Find ("Lbl_Value").GetComponent<UILabel> ();
	}
	
	public TitleValueStruct (Transform trans, string titleName)
	{
		go = trans.gameObject;
		title = trans.Find ("Lbl_Title").GetComponent<UILabel> ();
		value = trans.Find ("Lbl_Value").GetComponent<UILabel> ();
		title.text = titleName;
	}
	
	/// <summary>
	/// Unlike the other overloads, this one neither activates the object nor touches the title.
	/// </summary>
	public void SetValue (string valueName)
	{
		value.text = valueName;
	}
	public void SetValue (string titleName, int value, int add = 0, bool isConversion = false)
	{
        go.SetActive(true);
		title.text = titleName;
		string valueStr = value.ToString ();
		string addStr = add.ToString ();
		string desStr = string.Empty;
		// isConversion selects short K/M formatting for both numbers, and otherwise money
		// formatting.
		if (isConversion) {
			valueStr = GameUtils.GetKMNum (value);
			addStr = GameUtils.GetKMNum (add);
		} else {
			valueStr = GameUtils.GetMoneyNum (value);
			addStr = GameUtils.GetMoneyNum (add);
		}
		desStr = valueStr;
		// A zero add shows only the value. A positive add is appended in green with a "+", and a
		// negative add is appended in red without an added sign. For example, value 1000 with add
		// 50 gives "1000" followed by "+50" inside [00FF00]...[-] colour tags.
		if (add != 0) {
			if (add > 0) {
				desStr = string.Format ("{0}[00FF00] +{1}[-]", valueStr, addStr);
			} else {
				desStr = string.Format ("{0}[EB2D25] {1}[-]", valueStr, addStr);
			}
		}
		this.value.text = desStr;
	}
	
	public void SetValue (string titleName, float value)
	{
        go.SetActive(true);
		title.text = titleName;
		// Zero is shown as a plain "0%" with no colour and no sign.
		if (value == 0) {
			this.value.text = "0%";
			return;
		}
		// The fraction is turned into a percentage with one decimal place. For example, 0.125
		// becomes "+12.5%" in green, and -0.05 becomes "-5.0%" in red.
		value = value * 100;
		if (value > 0) {
			this.value.text = string.Format ("[00FF00]+{0}%[-]", value.ToString ("f1"));
		} else {
			this.value.text = string.Format ("[EB2D25]{0}%[-]", value.ToString ("f1"));
		}
	}
}

public class PlayerBattleInfoItem : ScrollItem
{
	private TitleValueStruct BattleRankGroup;
	private TitleValueStruct BattleNumGroup;
	private TitleValueStruct EliminationGroup;
	private TitleValueStruct MemberGroup;
	private TitleValueStruct CasualtyGroup;

    public PlayerBattleInfoItem()
    {

    }

	public override void Init (ScrollController scrollCtl)
	{
		base.Init (scrollCtl);
		// Every group must exist as a child of the item, or Find returns null and the constructor
		// fails when it reads the labels.
		BattleRankGroup = new TitleValueStruct (mTransform.Find ("BattleRankGroup"));
		BattleNumGroup = new TitleValueStruct (mTransform.Find ("BattleNumGroup"));
		EliminationGroup = new TitleValueStruct (mTransform.Find ("EliminationGroup"));
		MemberGroup = new TitleValueStruct (mTransform.Find ("MemberGroup"));
		CasualtyGroup = new TitleValueStruct (mTransform.Find ("CasualtyGroup"));
	}
	
	public override void SetData (ScrollData data)
	{
        BattleRankGroup.SetValue(string.Empty);
        BattleNumGroup.SetValue(string.Empty);
        EliminationGroup.SetValue(string.Empty);
		string memberStr = string.Empty;
		// Alliance position 1, 2 or 3 maps to leader, deputy leader or member. Any other value
		// leaves the member text empty.
		switch (DatabaseManager.PlayerDatabase.Player.alliancePos) {
		case 1:
			memberStr = LanguageManager.Instance.GetLanguage ("Leader");
			break;
		case 2:
			memberStr = LanguageManager.Instance.GetLanguage ("AllianceDeputyLeader");
			break;
		case 3:
			memberStr = LanguageManager.Instance.GetLanguage ("AllianceMember");
			break;
		}
		MemberGroup.SetValue ( memberStr);
        CasualtyGroup.SetValue(string.Empty);
	}

    public override void Clear()
    {
        // The item is deactivated before the base clear, and the two-and-more-argument SetValue
        // overloads reactivate group objects when they are used again.
        gameObject.SetActive(false);
        base.Clear();
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
