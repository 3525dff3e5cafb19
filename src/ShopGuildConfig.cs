[Config("id")]
public class ShopGuildConfig : IConfig  //( 84_guild.xls)
{
    public int id { get; private set; }

    public int rank;          // 公会等级
    public int item; // 奖励类型    
    public int num; //   奖励数量
    public int expend;//出售品种
    public int isView;//是否显示按钮

    public void Init(string[] datas)
    {

    }
}
