/// <summary>
/// Holds one shop item row keyed by id. Init reads nine columns: id, shop, rank, item, num, price,
/// expend, discount and isView.
/// </summary>
[Config("id")]
public class ShopConfig : IConfig  //( 82_shop.xls)
{
    public int id { get; private set; }

    public int shop; //商店类型     
    public int rank;          // 商店权限    
    public int item; // 物品id    
    public int num; //   物品数量
    public int price; //出售价格
    public int expend;//出售品种
    public float discount;//折扣使用方式
    public int isView;//是否显示按钮显示

    public void Init(string[] datas)
    {
        id = int.Parse(datas[0]);
        shop = int.Parse(datas[1]);
        rank = int.Parse(datas[2]);
        item = int.Parse(datas[3]);
        num = int.Parse(datas[4]);
        price = int.Parse(datas[5]);
        expend = int.Parse(datas[6]);
        // discount is the only float column and is parsed with InvariantCulture, so '.' is its
        // decimal separator on every locale.
        discount = float.Parse(datas[7], System.Globalization.CultureInfo.InvariantCulture);
        isView = int.Parse(datas[8]);
    }
}
