/*
 * Holds one GvE map monster row. Init reads six positional columns: model type, level, troop,
 * scale, shadow and reward.
 */
using UnityEngine;

[Config("id")]
public class NpcMapGvEConfig : IConfig  //( 26_npc_gve.xls)
{
    public int type; //地图上模型id
    public int level;//地图上怪等级
    public int troop;//怪物 部队枚举
    public float scale;//怪物比例
    public string shadow;//怪物阴影

    public string reward; //自己的掉落奖励


    public void Init(string[] datas)
    {
        type = int.Parse(datas[0]);
        level = int.Parse(datas[1]);
        troop = int.Parse(datas[2]);
        // scale is given in percent, so 150 becomes 1.5f.
        scale = float.Parse(datas[3], System.Globalization.CultureInfo.InvariantCulture) / 100f;
        shadow = datas[4];
        reward = datas[5];
    }

}
