/// <summary>
/// Holds one recharge offer row keyed by id. Init reads 21 positional columns: level, platform, gem
/// amounts, two display flags, icon, product id and eleven currency price columns.
/// </summary>
[Config("id")]
public class RechargeConfig : IConfig  //( 100_recharge.xls)
{
    public int id { get; private set; }

    public int level;          // 玩家等级    
    public string platform;          // 平台    
    public int rewardGem;    // 可兑换宝石数
    public int fristGive;    //首充赠送的额外宝石
    public int everydayGive;    //每天赠送的额外的宝石
    public int hot;    //是否热销推荐aa
    public int isView;    //是否在界面上显示aa

    public string icon; // 前端表现icon
    //各平台商品进入
    public string productID; //充值商品ID
    public string CNY; //人民币
    public string USD; //美元
    public string EUR; //欧元
    public string HKD; //港元
    public string AUD; //澳大利亚元
    public string NZD; //新西兰新元
    public string SGD; //新加坡元
    public string MYR; //马来西亚币
    public string PHP; //菲律宾比索
    public string IDR; //印度尼西亚错
    public string CAD; //加元
    public void Init(string[] datas)
    {
        id = int.Parse(datas[0]);
        level = int.Parse(datas[1]);
        platform = datas[2];
        rewardGem = int.Parse(datas[3]);
        fristGive = int.Parse(datas[4]);
        everydayGive = int.Parse(datas[5]);
        // hot and isView are parsed as integers, not booleans, so a non-numeric cell throws.
        hot = int.Parse(datas[6]);
        isView = int.Parse(datas[7]);
        icon = datas[8];
        // Prices stay raw strings, so no culture-dependent number parsing happens and the text is
        // used as written. Columns 10–20 map to the currencies in declaration order.
        productID = datas[9];
        CNY = datas[10];
        USD = datas[11];
        EUR = datas[12];
        HKD = datas[13];
        AUD = datas[14];
        NZD = datas[15];
        SGD = datas[16];
        MYR = datas[17];
        PHP = datas[18];
        IDR = datas[19];
        CAD = datas[20];
    }
}
