/*
 * Holds one mech upgrade row, which BattleConfigStore files under id, level and strengthen. The
 * hp, damage and defense cells are parsed as invariant-culture decimals and stored unscaled,
 * unlike MechConfig's division by 10000.
 */
using System;

[ConfigAttribute("id")]
public class MechExpConfig : IConfig
{
	public int id { get; private set; }
	public int level { get; private set; }
	public int strengthen;
	public int cost;

	public double hp;
	public double damage;
	public double defense;

	public void Init(string[] datas)
	{
		id = int.Parse(datas[0]);
		level = int.Parse(datas[1]);
		strengthen = int.Parse(datas[2]);
		cost = int.Parse(datas[3]);
        hp = Double.Parse(datas[4], System.Globalization.CultureInfo.InvariantCulture);
        damage = Double.Parse(datas[5], System.Globalization.CultureInfo.InvariantCulture);
        defense = Double.Parse(datas[6], System.Globalization.CultureInfo.InvariantCulture);
	}
}
