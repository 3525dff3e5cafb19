/*
 * Holds one NPC monster row keyed by id. Init reads level, two reward lists, troop and scale from
 * six positional columns.
 */
using UnityEngine;

[Config("id")]
public class NpcMonsterConfig : IConfig
{
    public int id { get; private set; }

    /// <summary>
    /// 等级
    /// </summary>
    public int level;
    /// <summary>
    /// 掉落奖励
    /// </summary>
	public int[][] reward;
    /// <summary>
    /// 首次掉落奖励
    /// </summary>
    public int[][] firstReward;
    /// <summary>
    /// 怪物队伍
    /// </summary>
    public int troop;
    /// <summary>
    /// 缩放比例
    /// </summary>
    public float scale;

    public void Init(string[] datas)
    {
        id = int.Parse(datas[0]);
        level = int.Parse(datas[1]);
        // Both reward columns are converted by ShareUtils.String2Ints, using the Comma_Semicolon
        // separators, into the jagged arrays passed by ref.
        ShareUtils.String2Ints(datas[2], ConfigManager.Comma_Semicolon, ref reward);
        ShareUtils.String2Ints(datas[3], ConfigManager.Comma_Semicolon, ref firstReward);
        troop = int.Parse(datas[4]);
        // scale is stored in percent, so 80 becomes 0.8f.
        scale = float.Parse(datas[5], System.Globalization.CultureInfo.InvariantCulture) / 100.0f;
    }
}
