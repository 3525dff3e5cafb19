/*
 * Holds one obstacle row keyed by id. It has a rotation parsed with the invariant culture, model
 * and material names, and two offset arrays, one for odd rows and one for even, each split by
 * ShareUtils on commas and semicolons.
 */
using UnityEngine;

/// <summary>
/// MapObstacleConfig
/// </summary>
[ConfigAttribute("id")]
public class MapObstacleConfig : IConfig
{
    public int id { get; private set; }
    public float rotation;//旋转角度
    public string mode;//模型图片
    public string material;//障碍物贴图
    public int[] coordinateOdd;//障碍物奇行偏移
    public int[] coordinateEven;//障碍物偶行偏移

    public void Init(string[] datas)
    {
        id = int.Parse(datas[0]);
        rotation = float.Parse(datas[1], System.Globalization.CultureInfo.InvariantCulture);
        mode = datas[2];
        material = datas[3];
        ShareUtils.String2Ints(datas[4], ConfigManager.Comma_Semicolon, ref coordinateOdd);
        ShareUtils.String2Ints(datas[5], ConfigManager.Comma_Semicolon, ref coordinateEven);
    }

}
