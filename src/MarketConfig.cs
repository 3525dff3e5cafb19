using UnityEngine;

/// <summary>
/// MarkerConfig
/// </summary>
[ConfigAttribute("id")]
public class MarketConfig : IConfig
{
    public int id { get; private set; }
    public int castleLevel;//建筑等级
    public float parameter;//参数
    public int expend;//消耗
    public int weight;//城堡增长权重
    /// <summary>
    /// name and desc are integer ids, not text.
    /// </summary>
    public int name;//名称
    public int desc;//描述
    public string icon;//图标

    public void Init(string[] datas)
    {
        id = int.Parse(datas[0]);
        castleLevel = int.Parse(datas[1]);
        // This uses float.Parse with the invariant culture, so the config's decimal separator
        // parses the same on every device.
        parameter = float.Parse(datas[2], System.Globalization.CultureInfo.InvariantCulture);
        expend = int.Parse(datas[3]);
        weight = int.Parse(datas[4]);
        name = int.Parse(datas[5]);
        desc = int.Parse(datas[6]);
        icon = datas[7];
    }
}
