/*
 * Avatar change screen with a grid of six preset icons, a paid change button and a photo upload
 * button. Start wires the buttons, localizes the labels, reads the change price and fills the grid
 * from the pool. Show sets up the upload cooldown display and calls UpdateView. Uploading goes
 * through a platform call to pick a photo. UpLoadPNG then posts the image over HTTP, and
 * _isUploading blocks repeat uploads until UpLoadComplete clears it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

//玩家改变头像界面
[UI(Layer = UILayer.Default, IsFull = true)]
public class PlayerChangeIconView : View, IMessage
{
    private GameObject _BtnBack;
    private GameObject _BtnChange;
    private GameObject _BtnUpload;
    private UILabel _TitleLabel;
    private UILabel _CuriconLabel;
    private UILabel _SelectLabel;
    private UILabel _ChangeLabel;
    private UILabel _UploadLabel;
    private UILabel _PriceLabel;
    private UILabel _TimeLabel;
    private UISprite _TimeSprite;
    private int _ChangePrice;
    private UIGrid _IconGrid;
    private GameObject _curIcon;
    /// <summary>
    /// The cooldown is counted in seconds and shown as hours, minutes and seconds; OnClickUpload
    /// refuses while it is above zero.
    /// </summary>
    private int _ColdDownTime;//单位秒
    /// <summary>
    /// Id of the countdown timer, removed again in Hide.
    /// </summary>
    private int _timerCode;
    private UISprite _btnUploadSprite;
    private UISprite _btnChangeSprite;
    private bool _isUploading;

    public PlayerChangeIconView()
    {

    }

    protected override void Start()
    {
        _BtnUpload = GetChildGO("Bottom/Btn_Upload");
        UIEventListener.Get(_BtnUpload).onClick += OnClickUpload;
        _BtnChange = GetChildGO("Bottom/Btn_Change");
        UIEventListener.Get(_BtnChange).onClick += OnClickChange;
        _curIcon = GetChildGO("Center/iconPlayer");
        _BtnBack = GetChildGO("Top/Title/Btn_Back");
        _TitleLabel = GetChildGO("Top/Title/Label").GetComponent<UILabel>();
        _CuriconLabel = GetChildGO("Center/Label").GetComponent<UILabel>();
        _SelectLabel = GetChildGO("Center/LabelLike").GetComponent<UILabel>();
        _ChangeLabel = GetChildGO("Bottom/LabelChange").GetComponent<UILabel>();
        _UploadLabel = GetChildGO("Bottom/Btn_Upload/Label").GetComponent<UILabel>();
        _TitleLabel.text = LanguageManager.Instance.GetLanguage("Change_Icon");
        _CuriconLabel.text = LanguageManager.Instance.GetLanguage("Current_Icon");
        _SelectLabel.text = LanguageManager.Instance.GetLanguage("Select_Icon");
        _ChangeLabel.text = LanguageManager.Instance.GetLanguage("Change_Icon");
        _UploadLabel.text = LanguageManager.Instance.GetLanguage("UpLoad_Photo");
        // int.Parse throws if the parameter is missing or not an integer, so this value must be
        // present before the view starts.
        _ChangePrice = int.Parse(DatabaseManager.PlayerDatabase.GetParameter("changeHeadPrice"));
        _PriceLabel = GetChildGO("Bottom/Btn_Change/Label").GetComponent<UILabel>();
        _TimeLabel = GetChildGO("Bottom/LabelTime").GetComponent<UILabel>();
        _TimeSprite = GetChildGO("Bottom/SpTime").GetComponent<UISprite>();
        _PriceLabel.text = _ChangePrice.ToString();
        _IconGrid = GetChildGO("Center/Bg2/Grid").GetComponent<UIGrid>();

        // Six icons are fetched from the pool into the grid with indexes 0 to 5, which gives
        // sprites "thraneIcon0" to "thraneIcon5".
        for (int i = 0; i < 6; i++)
        {
            GameObject temGameObject = PoolManager.Instance.GetAtPool("View", "PlayerChangeIconItem", _IconGrid.transform);
            PlayerChangeIconItem item = temGameObject.GetComponent<PlayerChangeIconItem>();
            item.SetData(i);
        }
        _btnUploadSprite = _BtnUpload.GetComponent<UISprite>();
        _btnChangeSprite = _BtnChange.GetComponent<UISprite>();
    }

    protected override void Show(params object[] data)
    {
        _ColdDownTime = 0;
        if (_ColdDownTime > 0)
        {
            _btnUploadSprite.spriteName = "Btn_gray";
            String strTime = GameUtils.GetTimeHMS(_ColdDownTime);
            _TimeLabel.enabled = true;
            _TimeSprite.enabled = true;
            _TimeLabel.text = strTime;
            // Each tick lowers the countdown by one second and refreshes the label. At zero the
            // timer removes itself, hides the time display and turns the upload button blue again.
            _timerCode = TimerManager.Instance.Add((value)=> 
            {
                if (_ColdDownTime > 0)
                {
                    _ColdDownTime--;
                    string temStrTime = GameUtils.GetTimeHMS(_ColdDownTime);
                    this._TimeLabel.text = temStrTime;
                }
                else
                {
                    TimerManager.Instance.Remove(this._timerCode);
                    this._TimeLabel.enabled = false;
                    this._TimeSprite.enabled = false;
                    _btnUploadSprite.spriteName = "Btn_blue";
                }
            }, 1, int.MaxValue, false);
        }
        else
        {
            // With no cooldown, the upload button is blue and the time label and icon are hidden.
            _btnUploadSprite.spriteName = "Btn_blue";
			_TimeLabel.enabled = false;
            _TimeSprite.enabled = false;
            
        }
        UpdateView();
    }


    protected override void Hide()
    {
        base.Hide();
        // The countdown timer is removed on hide, so it does not keep updating labels on a hidden
        // view.
        TimerManager.Instance.Remove(this._timerCode);
    }

    private void OnClickUpload(GameObject go)
    {
        // Cooldown is checked before the in-progress flag, so while both apply the player sees the
        // cooldown tip.
        if (_ColdDownTime > 0)
        {
			UIHelper.Tip(LanguageManager.Instance.GetLanguage("UpLoad_CoolDown_Tip"), true);
            return;
        }

        if (_isUploading)
        {
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("UpLoading_Wait"), true);
            return;
        }
        ExtendManager.Instance.Call(ExtendManager.And_GetPhoto, new object[] { ExtendManager.And_Select_Photo });
    }


    private void OnClickChange(GameObject go)
    {
    }

    public void UpdateView()
    {
    }

    public void RecvMsg(int cmd, params object[] data)
    {

    }

    private void UpLoadPNG(Texture2D texture)
    {
        // The texture is encoded as PNG and sent as a multipart form field named "file" with an
        // extra "unique" field of 1.
        byte[] pngBytes = texture.EncodeToPNG();
        if (pngBytes != null)
        {
            WWWForm form = new WWWForm();
            form.AddBinaryData("file", pngBytes, "icon.png", "image/png");
            form.AddField("unique", 1);
            // The upload address comes from a player parameter, with Global.isRelease choosing
            // between the release key and the debug key.
            string url = DatabaseManager.PlayerDatabase.GetParameter(Global.isRelease ? "UploadURL_Release": "UploadURL_Debug");
            HttpManager.Instance.Send(url, form, string.Empty, UpLoadComplete);
            // The flag is set right after the request is sent, so OnClickUpload rejects further
            // uploads until the completion callback runs.
            this._isUploading = true;
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("UpLoading_Wait"), true);
        }
    }

    private void UpLoadComplete(object data)
    {
        // Clearing the flag here is what re-enables the upload button logic.
        this._isUploading = false;
        UIHelper.Tip(LanguageManager.Instance.GetLanguage("UpLoading_Photo_Suc"), true);
    }
}
