/*
 * Builds an account settings screen. Start finds the player, binding, switch-account and new-game
 * widgets under Top, attaches click handlers to four buttons and fills five labels with localized
 * text from LanguageManager. Only the back button's handler does anything: it hides this view and
 * opens the Lua AccountSettingView. The other three handlers, along with Show, Hide and RecvMsg,
 * have empty bodies.
 */
using UnityEngine;
using slg.protocol;
using LuaInterface;

[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class AccountDetailsSetting : View,IMessage
{

    private UILabel _LabName;
    private UILabel _LabKindom;
    private GameObject _BtnBingdingAccount;
    private GameObject _BtnSwichAccount;
    private GameObject _BtnNewGame;
    private GameObject _BtnBack;

    private UILabel _titleLabel;
    private UILabel _casleLabel;
    private UILabel _bindFbLabel;
    private UILabel _fbTipLabel;
    private UILabel _changeAccountLabel;
    private UILabel _newGameBtnLabel;
    private UILabel _newGameTipLabel;
    private GameObject _playerHead;
 
    protected override void Start()
    {
        // Runs the View base setup before this view's own lookups.
        base.Start();
        // Widgets are found by fixed paths under Top, so these strings must match the prefab
        // hierarchy.
        _LabName = GetChildGO("Top/Spr_Player/LabelName").GetComponent<UILabel>();
        _LabKindom = GetChildGO("Top/Spr_Player/Lab_CastaleLevel").GetComponent<UILabel>();

        _BtnBingdingAccount = GetChildGO("Top/Spr_Binding/Btn_BingdingAccount");
        _BtnSwichAccount = GetChildGO("Top/Btn_SwichAccount");
        _BtnNewGame = GetChildGO("Top/Spr_bar2/Btn_NewGame");
        _BtnBack = GetChildGO("Top/TitleInfo/Btn_Back");
        _titleLabel = GetChildGO("Top/Title/Label_Title").GetComponent<UILabel>();
        _casleLabel = GetChildGO("Top/Spr_Player/LabelCalse").GetComponent<UILabel>();
        _bindFbLabel = GetChildGO("Top/Spr_Binding/Btn_BingdingAccount/Label").GetComponent<UILabel>();
        _fbTipLabel = GetChildGO("Top/Spr_Binding/LabelTip").GetComponent<UILabel>();
        _changeAccountLabel = GetChildGO("Top/Btn_SwichAccount/Label").GetComponent<UILabel>();
        _newGameBtnLabel = GetChildGO("Top/Spr_bar2/Btn_NewGame/Label").GetComponent<UILabel>();
        _newGameTipLabel = GetChildGO("Top/Spr_bar2/Label").GetComponent<UILabel>();

        _playerHead = GetChildGO("Top/Spr_Player/Icon");

        // UIEventListener.Get returns the listener on each button, and assigning onClick replaces
        // any handler already set instead of adding another one.
        UIEventListener.Get(_BtnBingdingAccount).onClick = OnClickBinding;
        UIEventListener.Get(_BtnSwichAccount).onClick = OnClickSwichAccount;
        UIEventListener.Get(_BtnNewGame).onClick = OnClickNewGame;
        UIEventListener.Get(_BtnBack).onClick = OnClickBack;

        // These texts are set once, in Start. This class does not override LanguageText, so
        // nothing here applies them again later.
        _titleLabel.text = LanguageManager.Instance.GetLanguage("AccountSettingTitle");
        _fbTipLabel.text = LanguageManager.Instance.GetLanguage("Account_setting_bind_tip");
        _changeAccountLabel.text = LanguageManager.Instance.GetLanguage("Account_setting_swich_account");
        _newGameBtnLabel.text = LanguageManager.Instance.GetLanguage("Account_setting_newgame_btn");
        _newGameTipLabel.text = LanguageManager.Instance.GetLanguage("Account_setting_newgame_tip");
    }
    
    void SetViewData()
    {
    }

    private void OnClickBack(GameObject go)
    {
        // Hides this view by its registered name first, then opens the Lua account settings view
        // on the default layer.
        UIManager.Instance.Hide("AccountDetailsSetting");
        UIManager.Instance.ShowLua("AccountSettingView", UILayer.Default, true);
    
    }
    private void OnClickNewGame(GameObject go)
    {
    }

    void SecnedConfirm()
    {
    }

    void RequestNewGame()
    {
    }

    private void OnClickSwichAccount(GameObject go)
    {
    }

    private void OnClickBinding(GameObject go)
    {
    }

    protected override void Show(params object[] data)
    {
    }

    protected override void Hide()
    {
      
    }

    public void RecvMsg(int cmd, params object[] data)
    {
    }
}
