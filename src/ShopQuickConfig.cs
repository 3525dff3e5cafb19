/// <summary>
/// Holds one exchange row keyed by id. Init parses all eight columns, in declaration order, as
/// integers with int.Parse, so a blank or non-numeric cell throws.
/// </summary>
[Config("id")]
public class ShopQuickConfig : IConfig  //( 83_exchange.xls)
{
    public int id { get; private set; }

    public int shop;
    public int rank;          // 商店权限    
    public int item;            // 物品    
    public int num;             //    数量
    public int expend;              //  出售价格
    public int use;             //    使用方式
    public int type;    //兑换类型

    public void Init(string[] datas)
    {
        id = int.Parse(datas[0]);
        shop = int.Parse(datas[1]);
        rank = int.Parse(datas[2]);
        item = int.Parse(datas[3]);
        num = int.Parse(datas[4]);
        expend = int.Parse(datas[5]);
        use = int.Parse(datas[6]);
        type = int.Parse(datas[7]);
    }
}
