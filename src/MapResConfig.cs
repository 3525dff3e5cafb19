using UnityEngine;

/// <summary>
/// MapResConfig
/// </summary>
[ConfigAttribute("type")]
public class MapResConfig : IConfig
{
    /// <summary>
    /// Several rows share a type, one per level; MapDatabase reads them as a list.
    /// </summary>
    public int type { get; private set; }
    public int level;
    public int capacity;//容量
    public int collectSpeed;//采集速度
    public int load;//负荷
    public int castleLevel;//城堡等级限制
    public string name;//名称
    public string icon;//图标

    public void Init(string[] datas)
    {
        type = int.Parse(datas[0]);
        level = int.Parse(datas[1]);
        capacity = int.Parse(datas[2]);
        collectSpeed = int.Parse(datas[3]);
        load = int.Parse(datas[4]);
        castleLevel = int.Parse(datas[5]);
        name = datas[6];
        icon = datas[7];
    }
}
