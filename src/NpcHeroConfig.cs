/*
 * Describes one NPC hero type keyed by heroType, filled by Init from a row of 24 positional
 * columns.
 */
using UnityEngine;

[Config("heroType")]
public class NpcHeroConfig : IConfig
{
    public int heroType { get; private set; }

    public int color;
    public double hp;
    public double damage;
    public double defense;
    public float speed;
    public int range;
    public int atkSkill;
    public int mainSkill;
    public int skill_1;
    public int skill_2;
    public int skill_3;
    public string name;
    public string desc;
    public string icon;
    public string res;
    public string[] otherRes;
    public int formation;
    public float muzzleHeight;
    public float muzzleZ;
    public float muzzleX;
    public int row;
    public float radius;
    public int variety;

    public void Init(string[] datas)
    {
        // index walks the columns in order, so inserting or dropping a field shifts every later
        // one. Each int.Parse throws on a blank or non-numeric cell.
        int index = 0;
        heroType = int.Parse(datas[index++]);
        color = int.Parse(datas[index++]);
        // Stats are stored in the table as integers scaled by 10000, so a cell of 15000 becomes
        // 1.5.
        hp = int.Parse(datas[index++]) / 10000.0d;
        damage = int.Parse(datas[index++]) / 10000.0d;
        defense = int.Parse(datas[index++]) / 10000.0d;
        speed = int.Parse(datas[index++]);
        range = int.Parse(datas[index++]);
        atkSkill = int.Parse(datas[index++]);
        mainSkill = int.Parse(datas[index++]);
        skill_1 = int.Parse(datas[index++]);
        skill_2 = int.Parse(datas[index++]);
        skill_3 = int.Parse(datas[index++]);
        name = datas[index++];
        desc = datas[index++];
        icon = datas[index++];
        res = datas[index++];
        ShareUtils.String2Array(datas[index++], ConfigManager.Comma, ref otherRes);
        formation = int.Parse(datas[index++]);
        // Muzzle offsets are stored in thousandths, so 1200 becomes 1.2f.
        muzzleHeight = int.Parse(datas[index++]) / 1000f;
        muzzleZ = int.Parse(datas[index++]) / 1000f;
        muzzleX = int.Parse(datas[index++]) / 1000f;
        row = int.Parse(datas[index++]);
        // radius is the only float read directly. InvariantCulture makes '.' the decimal separator
        // whatever the device locale.
        radius = float.Parse(datas[index++], System.Globalization.CultureInfo.InvariantCulture);
        variety = int.Parse(datas[index++]);
    }
}
