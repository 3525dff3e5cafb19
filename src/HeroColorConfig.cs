/*
 * Reads a level-keyed row; param is divided by 10000, so 3500 becomes 0.35, and shard stays raw
 * text.
 */
using UnityEngine;

[Config("level")]
public class HeroColorConfig : IConfig {

    public int level { get; private set; }
    public double param;
    public string shard;
    public void Init(string[] datas) {
        level = int.Parse(datas[0]);
        param = double.Parse(datas[1], System.Globalization.CultureInfo.InvariantCulture) / 10000;
        shard =datas[2];
    }

}
