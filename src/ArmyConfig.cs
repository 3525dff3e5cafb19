/*
 * Parses one army unit from forty string columns read in order, and orders units through CompareTo
 * by unLockLimit, then by id. Decimal stats use the invariant culture. Several integer columns are
 * scaled down into floats, and the last five columns become per-key damage rates in a dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

[Config("id")]
public class ArmyConfig : IConfig , System.IComparable<ArmyConfig>
{
    public int id { get; private set; }
    public int type;
    public int unLockLimit;
    public double hp; //生命
    public double damage; //伤害
    public double defense;//防御
    public int speed; //速度
    public int load; //负重
    public int marchSpeed; //出征速度
    public int atk; //战斗力
    public int correspond; //对应战力
    public int maxNum; //治疗上限
    public int formation; //兵种阵型
    public int trainCost; //兵种招募消耗
    public string tempTrainCost; //部队消耗资源（缓存，用于本地表配置）
    public int trainTime; //兵种招募时间
    public string name;
    public string desc;
    public string restrainDesc;
    public string icon;
    public string res; //资源路径
    public string[] otherRes; //其他资源路径（auto读表）
    public float muzzleHeight; //炮口高度
    public float muzzleZ; //炮口z offset
    public float muzzleX;//炮口X offset
    public bool isfly;
    public int row;
    public float radius;
    public float animStandMoveSpeed;
    public int armyVariety;
    public int deadSound;
    public int showType;
    public string oldArmy;
    public int order;
    public int orderList;
    /// <summary>
    /// Init fills keys 1 to 5, each from its own column; reading any other key through the indexer
    /// throws KeyNotFoundException.
    /// </summary>
    public Dictionary<int, double> armyAttackDamgeRate;
    public void Init(string[] datas) {

        int i = 0;
        id = int.Parse(datas[i++]);
        type = int.Parse(datas[i++]);
        unLockLimit = int.Parse(datas[i++]);
        // The invariant culture keeps the dot as the decimal separator whatever the device locale
        // is.
        hp = double.Parse(datas[i++], System.Globalization.CultureInfo.InvariantCulture);
        damage = double.Parse(datas[i++], System.Globalization.CultureInfo.InvariantCulture);
        defense = double.Parse(datas[i++], System.Globalization.CultureInfo.InvariantCulture);
        speed = int.Parse(datas[i++]);
        load = int.Parse(datas[i++]);
        marchSpeed = int.Parse(datas[i++]);
        atk = int.Parse(datas[i++]);
        correspond = int.Parse(datas[i++]);
        maxNum = int.Parse(datas[i++]);
        formation = int.Parse(datas[i++]);
        trainCost = int.Parse(datas[i++]);
        tempTrainCost = datas[i++];
        trainTime = int.Parse(datas[i++]);
        name = datas[i++];
        desc = datas[i++];
        restrainDesc = datas[i++];
		icon = datas[i++];
        res = datas[i++];
        // Splits the comma list into otherRes by ref; the index moves past this column whatever it
        // contains.
        ShareUtils.String2Array(datas[i++], ConfigManager.Comma, ref otherRes);
        // These columns hold integers scaled down by 1000, so 1250 gives 1.25; a decimal point in
        // the column makes int.Parse throw.
        muzzleHeight = int.Parse(datas[i++]) / 1000f;
        muzzleZ =  int.Parse(datas[i++]) / 1000f;
        muzzleX = int.Parse(datas[i++]) / 1000f;
        // Any nonzero value counts as true, not only 1.
        isfly = 0 != int.Parse(datas[i++]);
        row = int.Parse(datas[i++]);
        // radius, unlike the muzzle values, is read directly as a decimal.
        radius = float.Parse(datas[i++], System.Globalization.CultureInfo.InvariantCulture);
        animStandMoveSpeed = int.Parse(datas[i++]) / 1000f;
        armyVariety = int.Parse(datas[i++]);
        deadSound = int.Parse(datas[i++]);
        showType = int.Parse(datas[i++]);
        oldArmy = datas[i++];
        order = int.Parse(datas[i++]);
        orderList = int.Parse(datas[i++]);
        // A fresh dictionary is made on each Init, so a second call replaces the rates rather than
        // merging them.
        armyAttackDamgeRate = new Dictionary<int, double>();
        // The 10000d divisor keeps the division in double: 12000 gives 1.2 rather than the integer
        // 1.
        armyAttackDamgeRate[1] = int.Parse(datas[i++])/10000d;
        armyAttackDamgeRate[2] = int.Parse(datas[i++])/10000d;
        armyAttackDamgeRate[3] = int.Parse(datas[i++])/10000d;
        armyAttackDamgeRate[4] = int.Parse(datas[i++])/10000d;
        armyAttackDamgeRate[5] = int.Parse(datas[i++])/10000d;
    }

    /// <summary>
    /// Sorts ascending by unLockLimit and uses id only to break ties, so (limit 2, id 9) sorts
    /// before (limit 3, id 1).
    /// </summary>
    public int CompareTo(ArmyConfig other)
    {
        if (unLockLimit == other.unLockLimit)
        {
            return id.CompareTo(other.id);
        }
        return unLockLimit.CompareTo(other.unLockLimit);
    }
}
