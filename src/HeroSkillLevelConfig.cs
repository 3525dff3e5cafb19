/// <summary>
/// Hero skillCfg.
/// </summary>
public class HeroSkillLevelConfig : IConfig
{

    public int skillId;
    public int level;
    public int heroExp;

    public double damage;

    public void Init(string[] datas)
    {
        skillId = int.Parse(datas[0]);
        level = int.Parse(datas[1]);
        heroExp = int.Parse(datas[2]);
        // The cell is read as an integer and divided by 100, so 150 gives a damage of 1.5.
        damage = int.Parse(datas[3]) / 100.0d;
    }
}
