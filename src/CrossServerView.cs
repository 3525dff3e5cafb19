/*
 * Builds the main HUD for the cross-server screen: resource counters, diamond and fight-power
 * labels, the level and experience badge, the chat strip and map coordinates. Start looks up the
 * widgets by path, sets static localized texts and wires click handlers. Show fills the labels
 * from DatabaseManager, registers the view for four Message commands and spawns the diamond
 * particle, and Hide undoes both. While the view is registered, RecvMsg sends those commands back
 * into CheckUpShow, ChangeProperty or SetMapPos. The button handlers open other views or set the
 * scene state to the world map.
 */
using Dragon;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Implements IMessage so Message can deliver the commands registered in Show to RecvMsg.
/// </summary>
[UI(Layer = UILayer.Default)]
public class CrossServerView : View, IMessage
{
    private GameObject goldObj;
    private GameObject woodObj;
    private GameObject stoneObj;
    private GameObject ironObj;
    private GameObject resNumObj;

    private UILabel resNumLab;
    private UILabel goldLab;
    private UILabel woodLab;
    private UILabel stoneLab;
    private UILabel ironLab;

    private UILabel fightNumLab;
    private UILabel lbl_CloneFight;
    private UILabel mLabelLog;
    private UILabel mLabelPlayerName;
    private UILabel mLabelLevel;
    private UILabel mLabelDiamondNum;
    private UISprite mExp;
    private UILabel mLabel_Level;

    private GameObject chatTips;
    private UISprite chatTypeSp;
    private UILabel chatMsgLab;
    private GameObject mapPosObj;
    private UILabel mapPosXLab;
    private UILabel mapPosYLab;
    private GameObject newHead;
    private Transform diamondEftParent;
    private ParticleEntity eftDiamond;

    /// <summary>
    /// Caches widgets and sets the localized button and chat texts. The labels that depend on
    /// player data are filled later by Show and ChangeProperty.
    /// </summary>
    protected override void Start()
    {
        goldObj = GetChildGO("Top/Resources/Gold");
        goldLab = GetChildGO("Top/Resources/Gold/Label").GetComponent<UILabel>();
        woodObj = GetChildGO("Top/Resources/Wood");
        woodLab = GetChildGO("Top/Resources/Wood/Label").GetComponent<UILabel>();
        stoneObj = GetChildGO("Top/Resources/Stone");
        stoneLab = GetChildGO("Top/Resources/Stone/Label").GetComponent<UILabel>();
        ironObj = GetChildGO("Top/Resources/Iron");
        ironLab = GetChildGO("Top/Resources/Iron/Label").GetComponent<UILabel>();

        newHead = GetChildGO("TopLeft/Btn_Attributes/Background/icon");
        fightNumLab = GetChildGO("Top/Fight/Label").GetComponent<UILabel>();
        mLabelDiamondNum = GetChildGO("Top/Btn_Diamond/Label").GetComponent<UILabel>();

        GameObject thaneObj = GetChildGO("TopLeft/Btn_Attributes");
        UIEventListener.Get(thaneObj).onClick = OnClickOpenThaneDetail;
        mExp = GetChildGO("TopLeft/Btn_Attributes/Background/Exp").GetComponent<UISprite>();
        mLabel_Level = GetChildGO("TopLeft/Btn_Attributes/Background/Level/Label_Level").GetComponent<UILabel>();

        chatTips = GetChildGO("Bottom/Chat/ChatTips");
        UILabel lbl = chatTips.GetComponent<UILabel>();
        lbl.text = LanguageManager.Instance.GetLanguage("ChatStartTip");
        chatTypeSp = GetChildGO("Bottom/Chat/ChatType").GetComponent<UISprite>();
        chatMsgLab = GetChildGO("Bottom/Chat/ChatMsg").GetComponent<UILabel>();
        chatMsgLab.text = string.Empty;
        mapPosObj = GetChildGO("Bottom/MapPos");
        mapPosXLab = GetChildGO("Bottom/MapPos/PosX").GetComponent<UILabel>();
        mapPosYLab = GetChildGO("Bottom/MapPos/PosY").GetComponent<UILabel>();

        GameObject bagObj = GetChildGO("Bottom/Btn_Item");
        lbl = bagObj.transform.Find("Label_Item").GetComponent<UILabel>();
        lbl.text = LanguageManager.Instance.GetLanguage("BackPackName");

        GameObject mailObj = GetChildGO("Bottom/Btn_Mail");
        lbl = mailObj.transform.Find("Label_Mail").GetComponent<UILabel>();
        lbl.text = LanguageManager.Instance.GetLanguage("Info");

        GameObject leagueObj = GetChildGO("Bottom/Btn_League");
        lbl = leagueObj.transform.Find("Label_League").GetComponent<UILabel>();
        lbl.text = LanguageManager.Instance.GetLanguage("Alliance");

        GameObject chatObj = GetChildGO("Bottom/Chat");
        UIEventListener.Get(chatObj).onClick = OnClickChat;

        // This is the same node as mapPosObj, so clicking the coordinate strip opens the map
        // search view.
        GameObject mapFindObj = GetChildGO("Bottom/MapPos");
        UIEventListener.Get(mapFindObj).onClick = OnClickMapFind;

        GameObject addDiamond = GetChildGO("Top/Btn_Diamond");
        UIEventListener.Get(addDiamond).onClick = OnClickRecharge;

        GameObject btnCityObj = GetChildGO("BottomLeft/Btn_Map");
        UIEventListener.Get(btnCityObj).onClick = OnClickBack;

        diamondEftParent = GetChildGO("Top/Btn_Diamond/Eft").transform;

        // Swaps the atlas on the five bottom-bar sprites collected below to the atlas
        // ResourceManager returns for these two names.
        UIAtlas atlas = ResourceManager.Instance.GetAtlas("NMain0", "NMain0Grey");

        List<UISprite> sprites = new List<UISprite>();
        sprites.Add(GetChildGO("Bottom/Btn_Task/Spr_Task").GetComponent<UISprite>());
        sprites.Add(GetChildGO("Bottom/Btn_Mail/Spr_Mail").GetComponent<UISprite>());
        sprites.Add(GetChildGO("Bottom/Btn_Item/Spr_Item").GetComponent<UISprite>());
        sprites.Add(GetChildGO("Bottom/Btn_League/Spr_League").GetComponent<UISprite>());
        sprites.Add(GetChildGO("Bottom/Background").GetComponent<UISprite>());
        for (int i = 0; i < sprites.Count; i++)
        {
            sprites[i].atlas = atlas;
        }
    }

    protected override void Show(params object[] data)
    {
        // Fills every label once on show, because the registrations below only catch later
        // changes.
        CheckUpShow();
        ChangeProperty();
        SetHead();
        Message.Instance.Add(MsgCMD.ChatAddData, this);
        Message.Instance.Add(MsgCMD.MapCenterPos, this);
        Message.Instance.Add(MsgCMD.ResTitleShow, this);
        Message.Instance.Add(MsgCMD.ChangeProperty, this);
        // The null check stops a second Show without a Hide in between from spawning another
        // diamond effect. Hide removes the effect and nulls the field, so the next Show recreates
        // it.
        if (eftDiamond == null)
        {
            eftDiamond = ParticleManager.Instance.Add("Eft_Diamond", "Eft_Diamond", -1, diamondEftParent);
        }
    }

    protected override void Hide()
    {
        // These calls must mirror the four Add calls in Show, or the hidden view would keep
        // receiving commands.
        Message.Instance.Remove(MsgCMD.ChatAddData, this);
        Message.Instance.Remove(MsgCMD.MapCenterPos, this);
        Message.Instance.Remove(MsgCMD.ResTitleShow, this);
        Message.Instance.Remove(MsgCMD.ChangeProperty, this);
        if (eftDiamond != null)
        {
            ParticleManager.Instance.Remove(eftDiamond);
            eftDiamond = null;
        }
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case MsgCMD.ChatAddData:
                break;
            case MsgCMD.MapCenterPos:
                // MapCenterPos must carry two boxed ints, X then Y. Any other payload type makes
                // these unboxing casts throw.
                int posX = (int)data[0];
                int posY = (int)data[1];
                SetMapPos(posX, posY);
                break;
            case MsgCMD.ResTitleShow:
                CheckUpShow();
                break;
            case MsgCMD.ChangeProperty:
                ChangeProperty();
                break;
        }
    }

    private void SetHead()
    {
        string icon = DatabaseManager.PlayerDatabase.Player.icon;
        long pid = DatabaseManager.PlayerDatabase.Player.pid;
        UIHelper.SetHead(icon, pid, newHead, 83);
    }

    #region 设置主城界面资源数量
    private void CheckUpShow()
    {
        // When CastleBuilding is null, the stone and iron slots keep whatever visibility they
        // already had.
        BuildingData data = DatabaseManager.BuildingDatabase.CastleBuilding;
        if (data != null)
        {
            // 石头 10  铁 15
            stoneObj.SetActive(data.level >= 10);
            ironObj.SetActive(data.level >= 15);
        }
    }

    private void ChangeProperty()
    {
        // Resource counts use GetKMNum, while diamonds and fight power use GetMoneyNum, so the two
        // groups go through different formatters.
        goldLab.text = GameUtils.GetKMNum(DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.Gold));
        woodLab.text = GameUtils.GetKMNum(DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.Wood));
        stoneLab.text = GameUtils.GetKMNum(DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.Stone));
        ironLab.text = GameUtils.GetKMNum(DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.Iron));
        mLabelDiamondNum.text = GameUtils.GetMoneyNum(DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.Diamond));


        int curLevel = DatabaseManager.PlayerDatabase.Player.level;
        // The bar compares current experience with the requirement stored for the next level. For
        // example, 250 exp against a level-2 requirement of 1000 gives a fill of 0.25. If no
        // config exists for curLevel + 1, the bar keeps its previous fill.
        PlayerExpConfig expData = DatabaseManager.PlayerDatabase.GetPlayerExpConfig(curLevel + 1);
        if (expData != null)
        {
            // The float cast on the divisor forces floating-point division, so the fill is a
            // fraction rather than a truncated whole number.
            float expValue = DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.Exp) / (float)expData.exp;
            mExp.fillAmount = expValue;
        }

        mLabel_Level.text = curLevel.ToString();
        fightNumLab.text = GameUtils.GetMoneyNum(DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.FightPower));
    }
    #endregion

    private void OnClickBack(GameObject go)
    {
        DatabaseManager.ServerListDatabase.SetLastId();
        Global.sceneFSM.State = SceneState.WorldMap;
    }

    private void OnClickOpenThaneDetail(GameObject go)
    {
        // Hides the map operation UI and BuildingView while opening the player detail view, then
        // plays a click sound.
        UIHelper.HideMapOperate();
        UIManager.Instance.Show("PlayerDetailView");
        UIManager.Instance.Hide("BuildingView");

        SoundManager.Instance.PlaySound(320);
    }

    private void OnClickRecharge(GameObject go)
    {
        UIManager.Instance.Hide("BuildingView");
        UIHelper.ShowRecharge();
    }

    #region 聊天
    private void OnClickChat(GameObject obj)
    {
        UIHelper.HideMapOperate();
        UIManager.Instance.Show("ChatView");
        UIManager.Instance.Hide("BuildingView");

        SoundManager.Instance.PlaySound(319);
    }
    #endregion

    #region 显示地图坐标
    private void SetMapPos(int posX, int posY)
    {
        // Clamps each coordinate to the range 0..599 before display. For example, (-5, 640) shows
        // as "X: 0" and "Y: 599".
        posX = posX < 0 ? 0 : posX;
        posX = posX > 599 ? 599 : posX;
        posY = posY < 0 ? 0 : posY;
        posY = posY > 599 ? 599 : posY;

        mapPosXLab.text = "X: " + posX;
        mapPosYLab.text = "Y: " + posY;
    }

    private void OnClickMapFind(GameObject obj)
    {
        // Hides the map-operate and move-city views before opening the search view.
        UIManager.Instance.Hide("MapOperateView");
        UIManager.Instance.Hide("MapMoveCityView");
        UIManager.Instance.Show("MapFindView");
    }
    #endregion
}
