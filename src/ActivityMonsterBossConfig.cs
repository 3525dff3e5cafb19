/*
 * Fills one boss record from six string columns, keyed by heroType, which only Init can set.
 */
using UnityEngine;

[Config("heroType")]
public class ActivityMonsterBossConfig : IConfig {
    public int heroType { get; private set; }
    public string reward;
    public int integral;
    public int type;
    public int quality;
    public float scale;

    public void Init(string[] datas) {
        heroType = int.Parse(datas[0]);
        reward = datas[1];
        // A blank integral or quality column becomes 0 rather than making int.Parse throw; the
        // other integer columns must hold digits.
        integral = string.IsNullOrEmpty(datas[2]) ? 0 : int.Parse(datas[2]);
        type = int.Parse(datas[3]);
        quality = string.IsNullOrEmpty(datas[4]) ? 0 : int.Parse(datas[4]);
        // Parsed in the invariant culture and divided by 100, so 150 becomes 1.5.
        scale = float.Parse(datas[5], System.Globalization.CultureInfo.InvariantCulture) / 100;
    }
}
