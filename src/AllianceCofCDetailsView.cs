/*
 * Full-screen details view for the alliance chamber of commerce tile at a map position. Show
 * stores the position and fills the view from the player and map databases. The market button
 * jumps to the player's own Market building, or shows a tip if there is none. Only alliance
 * positions 1 and 2 get the red destroy button and a confirm dialog; everyone else gets a tip.
 */
using UnityEngine;

[UI(Layer = UILayer.Default, IsFull = true)]
public class AllianceCofCDetailsView : View
{
    private UILabel durabilityLab;
    private UILabel profitsLab;
    private UISprite destroyBtnSp;

    private int posX;
    private int posY;

    protected override void Start()
    {
        UILabel txt = this.GetChildTF("Top/Lab_Title").GetComponent<UILabel>();
        txt.text = LanguageManager.Instance.GetLanguage("MarketAllianceCofC");
        txt = this.GetChildTF("Top/Market/Label").GetComponent<UILabel>();
        txt.text = LanguageManager.Instance.GetLanguage("CofCMsg");
        txt = this.GetChildTF("Top/Market/MarketBtn/Label").GetComponent<UILabel>();
        txt.text = LanguageManager.Instance.GetLanguage("2010801");
        txt = this.GetChildTF("Bottom/DestroyBtn/Label").GetComponent<UILabel>();
        txt.text = LanguageManager.Instance.GetLanguage("BuildingDestroy");

        this.durabilityLab = this.GetChildTF("Top/Durability").GetComponent<UILabel>();
        this.profitsLab = this.GetChildTF("Top/Profits/Label").GetComponent<UILabel>();

        GameObject btnBack = this.GetChildGO("Top/Btn_Back");
        UIEventListener.Get(btnBack).onClick = OnClickBack;

        GameObject btnMarket = this.GetChildGO("Top/Market/MarketBtn");
        UIEventListener.Get(btnMarket).onClick = OnClickMarket;

        this.destroyBtnSp = this.GetChildTF("Bottom/DestroyBtn").GetComponent<UISprite>();
        UIEventListener.Get(this.destroyBtnSp.gameObject).onClick = this.OnClickDestroy;
    }

    protected override void Show(params object[] data)
    {
        // Both values must be boxed ints, because the unboxing casts throw on any other type. They
        // select the map tile whose data the view shows.
        this.posX = (int)data[0];
        this.posY = (int)data[1];

        this.SetData();
    }

    private void SetData()
    {
        Player p = DatabaseManager.PlayerDatabase.Player;

        // Positions 1 and 2 get the red destroy button and any other position gets gray, which
        // matches the check in OnClickDestroy.
        this.destroyBtnSp.spriteName = (p.alliancePos == 1 || p.alliancePos == 2) ? "Btn_red" : "Btn_gray";

        MapData mapData = DatabaseManager.MapDatabase.GetMapData(this.posX, this.posY);
        // If the tile has no map data or no alliance building, the durability label keeps its
        // previous text.
        if (mapData != null && mapData.mapAlliance != null)
        {
            int curHp = DatabaseManager.AllianceBuildDatabase.GetCurrentHp(mapData.mapAlliance);
            durabilityLab.text = string.Format(LanguageManager.Instance.GetLanguage("CofCDurability"), curHp, mapData.mapAlliance.config.hpMax);
        }
    }

    private void OnClickBack(GameObject obj)
    {
        UIManager.Instance.Back();
    }

    private void OnClickMarket(GameObject obj)
    {
        // Without a Market building of its own, the click only shows a tip and does not jump.
        if (!DatabaseManager.BuildingDatabase.HasBuildingType(eBuildingType.Market))
        {
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("CofCNotMarket"));
            return;
        }

        JumpManager.Instance.Jump(JumpType.Building, eBuildingType.Market, false);
    }

    private void OnClickDestroy(GameObject obj)
    {
        Player p = DatabaseManager.PlayerDatabase.Player;

        if (p.alliancePos == 1 || p.alliancePos == 2)
        {
            UIHelper.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("DestoryAlliBuildConfirm"), null, delegate()
            {
                // The tile is looked up again when the dialog is confirmed, so the view closes
                // only if the alliance building is still there at that moment.
                MapData mapData = DatabaseManager.MapDatabase.GetMapData(this.posX, this.posY);
                if (mapData != null && mapData.mapAlliance != null)
                {
                    this.OnClickBack(null);
                }
            });
        }
        else
        {
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("DestoryAlliBuildTip"));
        }
    }
}
