/// <摘要>
/// GiftData 类是个用于接收礼包信息的类,提供一个给脚本调用的接口
/// </摘要>
public class GiftData
{
    public AllianceGiftConfig cfg;        //	配置表中对应的信息
    public string           platform;    //	礼包内容
        //通过platform来区分是哪个界面调用
    public GiftConfig       giftConfig; //角色礼包配置表
    public int              time;       //计时器

    /// <摘要>
    /// 设置 play 游戏中需要用到的数据.
    /// </摘要>
    public void SetData(AllianceGiftConfig config, string platform)
    {
        cfg = config;

        this.platform = platform;
    }

    public void SetData(GiftConfig cfg, string platform, int time)
    {
        this.giftConfig = cfg;
        this.platform = platform;
        this.time   = time;
    }
}
