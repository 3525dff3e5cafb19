/*
 * Pooled row that lets the player join a rally. SetItem stores the rally identifiers and the three
 * limits, and clicking anywhere on the row checks those limits before closing the rally view.
 * Dispose hands the GameObject back to the pool rather than destroying it.
 */
using UnityEngine;

public class MassJoinItem : MonoBehaviour
{
    private Transform trans;
    private GameObject Btn_Join;
    private UILabel Lbl_Tip;

    private byte[] gatherId;
    private long gatherUid;
    private int tarX;
    private int tarY;
    private int armyLimit;
    private int teamLimit;
    private int sendTeamLimit;
    private bool isCaptain;

	private void Awake()
	{
        trans = this.transform;
        Btn_Join = trans.Find("Btn_Join").gameObject;
        Lbl_Tip = trans.Find("Lbl_Tip").GetComponent<UILabel>();

        // The click is bound to the whole row, not just Btn_Join, so tapping anywhere on the item
        // triggers the join checks.
        UIEventListener.Get(this.gameObject).onClick = OnclickJoin;
	}

    public void SetItem(byte[] gatherId, long gatherUid, int tarX, int tarY, int armyLimit, int teamLimit, int sendTeamLimit, bool isCaptain)
    {
        Lbl_Tip.text = LanguageManager.Instance.GetLanguage("MassJoinTip");
        this.gatherId = gatherId;
        this.gatherUid = gatherUid;
        this.tarX = tarX;
        this.tarY = tarY;
        this.armyLimit = armyLimit;
        this.teamLimit = teamLimit;
        this.sendTeamLimit = sendTeamLimit;
        this.isCaptain = isCaptain;
    }

    /// <summary>
    /// The limits are checked in a fixed order: army limit, team limit, then the player's own
    /// sending limit. Only the first one that is zero or negative produces a tip, and the view
    /// closes only when all three are positive.
    /// </summary>
    private void OnclickJoin(GameObject go)
    {
        if (armyLimit <= 0)
        {
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("MassArmyLimitTip"), false);
            return;
        }

        if (teamLimit <= 0)
        {
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("MassTeamLimitTip"), false);
            return;
        }

        if (sendTeamLimit <= 0)
        {
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("MassMyTeamLimitTip"), false);
            return;
        }

        UIManager.Instance.Hide("MassView");
    }

    public void Dispose()
    {
        // Uses the same pool key as the one the item is fetched under, so this object can be
        // reused.
        PoolManager.Instance.AddToPool("MassJoinItem", this.gameObject);
    }
}
