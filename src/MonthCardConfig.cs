/// <summary>
/// Holds one month-card row that Init parses from eight positional columns: id, two platform
/// recharge values, gem reward, daily reward and times as integers, then icon and name as strings.
/// </summary>
[Config("id")]
public class MonthCardConfig : IConfig
{
    public int id { get; private set; }
    public int rechargeIOS;
    public int rechargeAndroid;
    public int rewardGem;
    public int dailyReward;
    public int times;
    public string icon;
    public string name;

    public void Init(string[] datas)
    {
        id = int.Parse(datas[0]);
        rechargeIOS = int.Parse(datas[1]);
        rechargeAndroid = int.Parse(datas[2]);
        rewardGem = int.Parse(datas[3]);
        dailyReward = int.Parse(datas[4]);
        times = int.Parse(datas[5]);
        icon = datas[6];
        name = datas[7];
    }
}
