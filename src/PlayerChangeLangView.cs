/*
 * Lets the player choose one of six interface languages. Start links all six buttons to one shared
 * handler, reads the stored code from the PlayerPrefs key Language and paints that code's button
 * green. A click turns the button into a code. Picking the stored language just closes the view;
 * any other pick opens a confirmation dialog that applies the switch.
 */
using UnityEngine;
using slg.protocol;

[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class PlayerChangeLangView : View
{
    private GameObject mBtnChinese;
    private GameObject mBtnEnglish;
    private GameObject mBtnGerman;
    private GameObject mBtnFrench;
    private GameObject mBtnRussian;
    private GameObject mBtnSpanish;

    private GameObject mBtnBack;
    protected override void Start()
    {
        mBtnChinese = GetChildGO("Top/Btn_Chinese");
        mBtnEnglish = GetChildGO("Top/Btn_English");
        mBtnGerman= GetChildGO("Top/Btn_German");
        mBtnFrench=  GetChildGO("Top/Btn_French");
        mBtnRussian=  GetChildGO("Top/Btn_Russian");
        mBtnSpanish= GetChildGO("Top/Btn_Spanish");

        mBtnBack = GetChildGO("Top/Title/Btn_Back");

        UIEventListener.Get(mBtnChinese).onClick = OnClickChange;
        UIEventListener.Get(mBtnEnglish).onClick = OnClickChange;
        UIEventListener.Get(mBtnGerman).onClick = OnClickChange;
        UIEventListener.Get(mBtnFrench).onClick = OnClickChange;
        UIEventListener.Get(mBtnRussian).onClick = OnClickChange;
        UIEventListener.Get(mBtnSpanish).onClick = OnClickChange;

        UIEventListener.Get(mBtnBack).onClick = OnClickBack;

        oldLanguage = PlayerPrefs.GetString("Language");
        SetBtnState(oldLanguage, true);
    }

    private string oldLanguage;
    private string selectLanguage;
    /// <summary>
    /// Maps a code to its button and sets the sprite to green when selected and blue otherwise. A
    /// code outside the six listed leaves go null, so nothing changes.
    /// </summary>
    void SetBtnState(string language,bool isSelect)
    {
        GameObject go = null;
        if (language == "CN")
        {
            go = mBtnChinese;
        }
        else if (language == "EN")
        {
            go = mBtnEnglish;
        }
        else if (language == "DE")
        {
            go = mBtnGerman;
        }
        else if (language == "FR")
        {
            go = mBtnFrench;
        }
        else if (language == "RE")
        {
            go = mBtnRussian;
        }
        else if (language == "ES")
        {
            go = mBtnSpanish;
        }

        if (go != null)
        {
            go.GetComponent<UISprite>().spriteName = isSelect ? "btn_side_green" : "btn_side_blue";
        }
    }

    protected override void LanguageText()
    {
        UILabel label = GetChildGO("Top/Title/Label_Title").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("AccountChangeLang");
    }

    /// <summary>
    /// All six buttons share this handler and are told apart by reference. A sender that matches
    /// none keeps the code from the previous click.
    /// </summary>
    void OnClickChange(GameObject go)
    {
        if (go == mBtnChinese)
        {
            selectLanguage = "CN";
        }
        else if (go == mBtnEnglish)
        {
            selectLanguage = "EN";
        }
        else if (go == mBtnGerman)
        {
            selectLanguage = "DE";
        }
        else if (go == mBtnFrench)
        {
            selectLanguage = "FR";
        }
        else if (go == mBtnRussian)
        {
            selectLanguage = "RE";
        }
        else if (go == mBtnSpanish)
        {
            selectLanguage = "ES";
        }

        Change();
    }

    void Change()
    {
        // Reads the stored code again at click time instead of using the one from Start, so the
        // comparison and the later un-highlighting use the current setting.
        oldLanguage = PlayerPrefs.GetString("Language");
        if (selectLanguage == oldLanguage)
        {
            OnClickBack(null);
            return;
        }
       
        string msg = LanguageManager.Instance.GetLanguage("ChangeLanguageMsg");

        // Runs only when the dialog is confirmed and reads both codes at that moment. The old
        // button is reset before the new one turns green, so only one stays selected. LanguageText
        // runs after SetLanguage so the title picks up the new text. The server request, success
        // tip and RefreshIdlePaoText broadcast follow.
        UIHelper.DialogCallBack confirmCallback=()=> {
            SetBtnState(oldLanguage, false);
            SetBtnState(selectLanguage, true);

            LanguageManager.Instance.SetLanguage(selectLanguage);
            UIManager.Instance.LanguageChange();
            Client.Instance.ClientSender.SetLanguageRequest(selectLanguage);
            LanguageText();
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("ChangeLanguageSuccess"), true);
            Message.Instance.Send(MsgCMD.RefreshIdlePaoText);
        };
        UIHelper.Dialog(LanguageManager.Instance.GetLanguage("AccountChangeLang"), msg, null, confirmCallback, true);
    }

    void OnClickBack(GameObject go)
    {
        UIManager.Instance.Back();
    }
}
