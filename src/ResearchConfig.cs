/// <summary>
/// Holds one research row. Init fills type, level, upgrade limit, cost, time and exp as integers
/// from the first six columns.
/// </summary>
public class ResearchConfig : IConfig
{
    public int type;
    public int level;
    public int upgradeLimit;
    public int upgradeCost;
    public int upgradeTime;
    public int exp;
    public int order;

    public void Init(string[] datas)
    {
        type = int.Parse(datas[0]);
        level = int.Parse(datas[1]);
        upgradeLimit = int.Parse(datas[2]);
        upgradeCost = int.Parse(datas[3]);
        upgradeTime = int.Parse(datas[4]);
        exp = int.Parse(datas[5]);
    }
}
