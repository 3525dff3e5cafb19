/*
 * Holds one mech-table row keyed by mechType, parsed from 23 pipe-separated cells in order. The
 * hp, damage and defense cells are divided by 10000, and the muzzle offsets and stand animation
 * speed by 1000. Radius is read as an invariant-culture decimal, and the last cell is a
 * comma-separated resource list.
 */
using UnityEngine;

[ConfigAttribute("mechType")]
public class MechConfig : IConfig
{
	public int mechType  { get; private set; }
	public double hp;
	public double damage;
	public double defense;
	public float  speed;
	public int    range;
	public int    atkSkill;
	public int    mainSkill;

	public string name;
	public string desc;
	public string icon;
	public string res;

	public int formation;
	public float muzzleHeight;
	public float muzzleZOffet;
	public float muzzleXOffet;
	public int row;
	public float radius;
	public float animStandMoveSpeed;
	public int hurtSound;
    public int deadSound;
    /// <summary>
    /// 是否飞机
    /// </summary>
    public bool IsFly;
	public string[] otherRes;
    public int variety;
	public void Init(string[] datas)
	{
		int index = 0;
		mechType = int.Parse(datas[index++]);
		// A cell of 25000 gives an hp of 2.5.
		hp = double.Parse(datas[index++], System.Globalization.CultureInfo.InvariantCulture)/10000.0D;
        damage = double.Parse(datas[index++], System.Globalization.CultureInfo.InvariantCulture) / 10000.0D;
        defense = double.Parse(datas[index++], System.Globalization.CultureInfo.InvariantCulture) / 10000.0D;
		// Speed must be a whole number even though it is stored as float.
		speed = int.Parse(datas[index++]);
		range = int.Parse(datas[index++]);
		atkSkill = int.Parse(datas[index++]);
		mainSkill = int.Parse(datas[index++]);
		
		name = datas[index++];
		desc = datas[index++];
		icon = datas[index++];
		res  = datas[index++];
		
		formation = int.Parse(datas[index++]);
		muzzleHeight = int.Parse(datas[index++])/1000.0f;
		muzzleZOffet = int.Parse(datas[index++])/1000.0f;
		muzzleXOffet = int.Parse(datas[index++])/1000.0f;
		row = int.Parse(datas[index++]);
		radius = float.Parse(datas[index++], System.Globalization.CultureInfo.InvariantCulture);
		animStandMoveSpeed = int.Parse(datas[index++])/1000.0f;
		hurtSound = int.Parse(datas[index++]);
        deadSound = int.Parse(datas[index++]);
        // Any nonzero cell marks the mech as flying.
        IsFly =  int.Parse(datas[index++])!=0;
		ShareUtils.String2Array(datas[index++], ConfigManager.Comma, ref otherRes);
	}
}
