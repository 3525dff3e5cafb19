/*
 * Full-screen rally view made of a captain panel, a table of troop and join rows, and a dismiss
 * button. Start builds the MassCaptian over the captain group and wires the buttons. SetData
 * clears the previous rows before storing the new rally data and handing it to the captain panel.
 * Hide removes the captain's timer if one is registered and releases every row to the pool through
 * ClearItem.
 */
using UnityEngine;
using System.Collections.Generic;

[UI(Layer = UILayer.Default, IsFull = true)]
public class MassView : View, IMessage
{
    private MassData data = null;

    private MassCaptian caption;

    private UIScrollView mScroll;
    private UITable mTable;
    private UISprite sprite;
    private GameObject btn_Dismiss;

    private List<MassTroopItem> itemList = new List<MassTroopItem>();
    private List<MassJoinItem> joinList = new List<MassJoinItem>();

    public MassView() { }

    protected override void Start()
    {
        GameObject go1 = GetChildGO("Top/CaptainGroup");
        // The captain panel is a plain object that owns its timer id; this view reads that id in
        // Hide.
        caption = new MassCaptian(go1);

        GameObject go = GetChildGO("Top/Btn_Back");
        UIEventListener.Get(go).onClick = OnClickBack;

        mScroll = GetChildGO("Top/UIScrollView").GetComponent<UIScrollView>();
        mTable = GetChildGO("Top/UIScrollView/UITable").GetComponent<UITable>();

        // 解散
        UIEventListener.Get(GetChildGO("Bottom/Btn_Dismiss").gameObject).onClick = OnClickDismissBtn;

        GetChildGO("Top/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("MassTitle");
        GetChildGO("Bottom/Btn_Dismiss/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("MassDismiss");
        sprite = GetChildGO("Bottom/Btn_Dismiss").GetComponent<UISprite>();
        btn_Dismiss = GetChildGO("Bottom/Btn_Dismiss");

        base.Start();
    }

    protected override void Show(params object[] data)
    {
    }

    protected override void Hide()
    {
        // The id is reset to zero after removal, so a second Hide does not remove the timer again.
        if (caption.timeId != 0)
        {
            TimerManager.Instance.Remove(caption.timeId);
            caption.timeId = 0;
        }
        ClearItem();
    }

    private void SetData(MassData data)
    {
        // Old rows are released first, so rows from a previous rally never remain alongside the
        // new ones.
        ClearItem();
        this.data = data;
        caption.SetData(data);
        mTable.Reposition();
    }

    private void OnClickDismissBtn(GameObject go)
    {
        // Dismissing needs confirmation, and DismissCallback runs only from the dialog.
        UIHelper.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("MassDissolveTip"), LanguageManager.Instance.GetLanguage("MassDismiss"), DismissCallback, true);
    }

    private void DismissCallback()
    {
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.Hide("MassView");
        // Going back reopens the military view after this one is hidden.
        UIManager.Instance.Show("MilitaryView");
    }

    private void ClearItem()
    {
        // Each row's Dispose returns its GameObject to the pool, and then both lists are emptied
        // and the table repositioned so the layout collapses.
        for (int i = 0; i < itemList.Count; i++)
            itemList[i].Dispose();
        for (int i = 0; i < joinList.Count; i++)
            joinList[i].Dispose();

        itemList.Clear();
        joinList.Clear();
        data = null;
        mTable.Reposition();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
    }


}
