/*
 * One collapsible troop row inside a rally's UITable, built over a pooled GameObject. SetData
 * stores the row's index, the captain flag, the table and the rally id, then configures the recall
 * or repatriate button and starts the row collapsed. Toggling the fold arrow shows or hides the
 * army panel and repositions the shared table, because the row's height changes. Dispose clears
 * any army entries and returns the GameObject to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class MassTroopItem
{
    public GameObject gameObject { get; private set; }
    public Transform transform { get; private set; }

    private bool isCaptain;
    private long uid;
    private byte[] massId;

    private UITable mTable;
    private GameObject mSprIcon;
    private Transform mBtnUnfold;
    private UILabel mLabName;
    private UILabel mLabNum;
    private UILabel mLabMassState;

    private List<ArmyItem> armyList = new List<ArmyItem>();
    private Transform armyInfoGo;
    private UIWidget armyInfoWidget;
    private GameObject mBtnGetBack;
    private UILabel lbl_Btn;

    /// <summary>
    /// SetData resets this to false, so a reused row always starts collapsed.
    /// </summary>
    private bool isUnfold = false;
    private int currentIndex = 0;

    public MassTroopItem(GameObject go)
    {
        gameObject = go;
        transform = gameObject.transform;
        mSprIcon = transform.Find("Spr_Icon").gameObject;
        mBtnUnfold = transform.Find("Btn_Unfold");
        mLabName = transform.Find("Lab_Name").GetComponent<UILabel>();
        mLabNum = transform.Find("Lab_Name/Lab_num").GetComponent<UILabel>();
        mLabMassState = transform.Find("Lab_massState").GetComponent<UILabel>();
        armyInfoGo = transform.Find("ArmyInfo");
        armyInfoWidget = armyInfoGo.GetComponent<UIWidget>();
        mBtnGetBack = transform.Find("ArmyInfo/Btn_GetBack").gameObject;
        lbl_Btn = transform.Find("ArmyInfo/Btn_GetBack/Label").GetComponent<UILabel>();

        UIEventListener.Get(mBtnUnfold.gameObject).onClick = OnClickUnfold;
        UIEventListener.Get(mBtnGetBack).onClick = OnClickGetBack;
    }

    public void SetData(bool isCaptain, UITable table, int index, byte[] massId)
    {
        this.isCaptain = isCaptain;
        this.currentIndex = index;
        this.massId = massId;
        this.mTable = table;

        ShowArmy();
        // Resetting the fold state must come after mTable is assigned, because SetUnfoldState
        // calls Reposition on it.
        SetUnfoldState(isUnfold = false);
    }

    private void ShowArmy()
    {
        // The current player's id is cached so IsMe can compare against it.
        uid = DatabaseManager.PlayerDatabase.Player.pid;

        bool flag = false;
        // Index 0 never shows the get-back button, and the panel uses the short 180-unit height.
        if (currentIndex == 0)
        {
            mBtnGetBack.SetActive(false);
            armyInfoWidget.height = 180;
            return;
        }

        if (isCaptain)
        {
            lbl_Btn.text = LanguageManager.Instance.GetLanguage("MassRepatriate");
        }
        else
        {
            lbl_Btn.text = LanguageManager.Instance.GetLanguage("MassRecall");
        }

        // The button is shown when the viewer is captain or when IsMe(0) matches. The panel grows
        // from 180 to 260 to make room for it.
        flag = isCaptain || IsMe(0);
        mBtnGetBack.SetActive(flag);
        armyInfoWidget.height = flag ? 260 : 180;
    }

    private bool IsMe(long uid)
    {
        bool result = false;
        if (this.uid == uid)
        {
            result = true;
        }
        return result;
    }

    private void SetUnfoldState(bool isUnfold)
    {
        // The arrow turns -90 degrees on the z axis when unfolded and returns to zero rotation
        // when folded.
        mBtnUnfold.localEulerAngles = isUnfold ? new Vector3(0, 0, -90) : Vector3.zero;
        armyInfoGo.gameObject.SetActive(isUnfold);
        // Collapsing releases the army entries, so unfolding again starts from an empty armyList.
        if (!isUnfold)
        {
            ClearSoldierShow();
        }

        this.mTable.Reposition();
    }

    private void OnClickUnfold(GameObject go)
    {
        isUnfold = !isUnfold;
        SetUnfoldState(isUnfold);
    }

    private void OnClickGetBack(GameObject go)
    {
    }

    private void ClearSoldierShow()
    {
        // Each entry is disposed and its slot nulled before the list is cleared, so no references
        // to released entries remain.
        for (int i = 0; i < armyList.Count; i++)
        {
            armyList[i].Dispose();
            armyList[i] = null;
        }
        armyList.Clear();
    }

    public void Dispose()
    {
        ClearSoldierShow();
        PoolManager.Instance.AddToPool("MassTroopItem", this.gameObject);
    }
}
