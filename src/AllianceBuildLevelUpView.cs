/*
 * Secondary-layer panel for upgrading an alliance building. Start looks up the scroll view,
 * labels, icons and the level-up and back buttons, wires their clicks and fills fixed localized
 * captions. An AllianceBuildUpgradeFlag message arriving through RecvMsg calls SetCondition. The
 * level-up click depends on the isLevelUp flag and tipText: with the flag set it sends an upgrade
 * request for iBuildKey, otherwise it shows tipText as a tip. Hide resets both, stops listening
 * for the upgrade message and disposes the condition items.
 */
using System.Collections.Generic;
using UnityEngine;
using Dragon;

/// <summary>
/// 盟战建筑升级
/// </summary>
[UI(Layer = UILayer.Secondary, IsFull = false)]
public class AllianceBuildLevelUpView : View, IMessage
{
    private UIScrollView mScroll;
    private UIGrid mGrid;
    private UILabel mLabTitle;
    private UISprite mBtnLevelUp;
    private UILabel mLabEnemyOccupy;
    private UISprite iconLeft;
    private UISprite iconRight;

    private AllianceBuildingConfig config;
    private bool isSelfOccupy;
    /// <summary>
    /// Building key passed unchanged to AllianceBuildUpgradeReq when the level-up click is allowed.
    /// </summary>
    private byte[] iBuildKey;
    private List<AllianceBuildConditionItem> items;
    /// <summary>
    /// Gate for the level-up click: true sends the upgrade request, false falls back to showing
    /// tipText. Hide resets it to false.
    /// </summary>
    private bool isLevelUp;
    private string tipText;

    protected override void Start()
    {
        items = new List<AllianceBuildConditionItem>();
        mScroll = GetChildGO("Center/ConditionBg/ScrollView").GetComponent<UIScrollView>();
        mGrid = GetChildGO("Center/ConditionBg/ScrollView/Grid").GetComponent<UIGrid>();
        mLabTitle = GetChildGO("Center/Spr_Title/Label").GetComponent<UILabel>();
        mBtnLevelUp = GetChildGO("Center/Btn_LevelUp").GetComponent<UISprite>();
        mLabEnemyOccupy = GetChildGO("Center/Lab_EnemyOccupy").GetComponent<UILabel>();
        iconLeft = GetChildGO("Center/buildLeft/Spr_Icon").GetComponent<UISprite>();
        iconRight = GetChildGO("Center/buiildRight/Spr_Icon").GetComponent<UISprite>();

        UIEventListener.Get(mBtnLevelUp.gameObject).onClick = OnClinkLevelUp;
        UIEventListener.Get(GetChildGO("Center/Btn_Back")).onClick = OnClinkBack;

        mLabEnemyOccupy.text = LanguageManager.Instance.GetLanguage("EnemyOccupy");
        UILabel tip = GetChildGO("Center/UnlockLab").GetComponent<UILabel>();
        tip.text = LanguageManager.Instance.GetLanguage("LevelUpUnLock");
        tip = GetChildGO("Center/Spr_Title1/Label").GetComponent<UILabel>();
        tip.text = LanguageManager.Instance.GetLanguage("LevelUpCondition");
    }

    protected override void Show(params object[] data)
    {
    }

    /// <summary> 消息处理回调 </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        // Only AllianceBuildUpgradeFlag is handled; any other command is ignored.
        switch (cmd)
        {
            case MsgCMD.AllianceBuildUpgradeFlag:
                SetCondition();
                break;
        }
    }

    private void SetCondition()
    {
    }

    protected override void Hide()
    {
        // After this reset, a click made before new state arrives neither sends a request nor
        // shows a tip, because an empty tipText is skipped.
        isLevelUp = false;
        tipText = string.Empty;
        Message.Instance.Remove(MsgCMD.AllianceBuildUpgradeFlag, this);
        // Each condition item is disposed before the list is cleared, so none carries over into
        // the next opening.
        for (int i = 0; i < items.Count; i++)
        {
            items[i].Dispose();
        }
        items.Clear();
    }

    private void OnClinkBack(GameObject go)
    {
        UIManager.Instance.Hide("AllianceBuildLevelUpView");
    }

    private void OnClinkLevelUp(GameObject go)
    {
        if (isLevelUp)
        {
            Client.Instance.ClientSender.AllianceBuildUpgradeReq(iBuildKey);
        }
        else
        {
            if (!string.IsNullOrEmpty(tipText))
            {
                UIHelper.Tip(tipText);
            }
        }  
    }
}
