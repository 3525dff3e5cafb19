/*
 * Reads one hero level row of nine columns, keyed by level; hp, damage and defense are
 * invariant-culture decimals, and fight, develop and assist are integers.
 */
using UnityEngine;

[Config("level")]
public class HeroExpConfig : IConfig {
    public int level { get; private set; }
    public int unlock;
    public int exp;
    public double hp;
    public double damage;
    public double defense;
    public int fight;
    public int develop;
    public int assist;
    public void Init(string[] datas) {
        int i = 0;
        level = int.Parse(datas[i++]);
        unlock = int.Parse(datas[i++]);
        exp = int.Parse(datas[i++]);
        // Unlike the stats in HeroConfig, these are stored as parsed, without any division.
        hp = double.Parse(datas[i++], System.Globalization.CultureInfo.InvariantCulture);
        damage = double.Parse(datas[i++], System.Globalization.CultureInfo.InvariantCulture);
        defense = double.Parse(datas[i++], System.Globalization.CultureInfo.InvariantCulture);
        fight = int.Parse(datas[i++]);
        develop = int.Parse(datas[i++]);
        assist = int.Parse(datas[i++]);
    }

}
