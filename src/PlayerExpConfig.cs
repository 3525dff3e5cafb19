/*
 * Holds one player level row keyed by level: experience, per-resource speed and time-conversion
 * values, level-up rewards and eight daily reward lists. Init reads 22 positional columns in
 * declaration order.
 */
using UnityEngine;

[Config("level")]
public class PlayerExpConfig : IConfig    //( 3_exp.xls)
{
    public int level { get; private set; }

    /// <summary>
    /// 每级经验值
    /// </summary>
    public int exp;

    /// <summary>
    /// 任务刷新间谍时间 (2_maintenanceCosts 中乘的基础价格)
    /// </summary>
    public int spyPrice;

    public int goldSpeed;
    public int woodSpeed;
    public int stoneSpeed;
    public int ironSpeed;
    public int diamondSpeed;

    public int goldToTime;
    public int woodToTime;
    public int stoneToTime;
    public int ironToTime;
    public int oilToTime;

    //升级奖励  用&隔开
    public int[][] rewards;   //每一级增加宝石数 奖励增加的金币等

    public int[][] dailyReward30;
    public int[][] dailyReward70;
    public int[][] dailyReward120;
    public int[][] dailyReward180;
    public int[][] dailyReward260;
    public int[][] dailyReward340;
    public int[][] dailyReward420;
    public int[][] dailyReward500;

    public void Init(string[] datas)
    {
        // Columns are consumed strictly in sequence through index. The table must list the
        // thirteen integer columns first, then rewards, then the eight daily reward columns in the
        // order of their field suffixes. Any int.Parse fails on a blank cell.
        int index = 0;
        level = int.Parse(datas[index++]);
        exp = int.Parse(datas[index++]);
        spyPrice = int.Parse(datas[index++]);
        goldSpeed = int.Parse(datas[index++]);
        woodSpeed = int.Parse(datas[index++]);
        stoneSpeed = int.Parse(datas[index++]);
        ironSpeed = int.Parse(datas[index++]);
        diamondSpeed = int.Parse(datas[index++]);

        goldToTime = int.Parse(datas[index++]);
        woodToTime = int.Parse(datas[index++]);
        stoneToTime = int.Parse(datas[index++]);
        ironToTime = int.Parse(datas[index++]);
        oilToTime = int.Parse(datas[index++]);

        // Each reward cell goes through ShareUtils.String2Ints with ConfigManager.Comma_Semicolon
        // into the jagged array passed by ref. The same call and separators serve all nine reward
        // columns.
        ShareUtils.String2Ints(datas[index++], ConfigManager.Comma_Semicolon, ref rewards);

        ShareUtils.String2Ints(datas[index++], ConfigManager.Comma_Semicolon, ref dailyReward30);
        ShareUtils.String2Ints(datas[index++], ConfigManager.Comma_Semicolon, ref dailyReward70);
        ShareUtils.String2Ints(datas[index++], ConfigManager.Comma_Semicolon, ref dailyReward120);
        ShareUtils.String2Ints(datas[index++], ConfigManager.Comma_Semicolon, ref dailyReward180);

        ShareUtils.String2Ints(datas[index++], ConfigManager.Comma_Semicolon, ref dailyReward260);
        ShareUtils.String2Ints(datas[index++], ConfigManager.Comma_Semicolon, ref dailyReward340);
        ShareUtils.String2Ints(datas[index++], ConfigManager.Comma_Semicolon, ref dailyReward420);
        ShareUtils.String2Ints(datas[index++], ConfigManager.Comma_Semicolon, ref dailyReward500);
    }
}
