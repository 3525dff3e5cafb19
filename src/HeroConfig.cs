/*
 * Parses one hero from thirty-four columns in order, keyed by heroType. Six stat columns are
 * divided by 10000 into doubles, and several integer columns are divided by 1000 into floats. Two
 * columns after skill_1 are passed over.
 */
using UnityEngine;


[Config("heroType")]
public class HeroConfig : IConfig {
    public int heroType { get; private set; }
    public int color; //颜色
    public double hp; //生命
    public double damage; //伤害
    public double defense; //防御
    public double fight; //攻城能力
    public double develop; //经营能力
    public double assist; //分散治疗能力
    public float speed; //速度
    public int profession; //职业
    public int range ; //射程 <= 1 近战 , > 1 远程，数值本身决定无法使用

    public int atkSkill; //普通技能（完全是个数据，真正技能要读表）
    public int mainSkill; //主动技能

    public int skill_1;

    public int skill_2;
    public int skill_3;
    public string name; //姓名
    public string desc; //说明
    public string icon; //头像
    public string res; //模型
    public int formation; //出征阵型
    public float muzzleHeight; //炮口高度
    public float muzzleZOffet; //炮口z轴偏移
    public float muzzleXOffet; //炮口x轴偏移
    public int row; //兵列数
    public float radius; //碰撞半径
    public float animStandMoveSpeed; //待机动作做出位移冲力比例
    public int hurtSound; //受击音效
    public int deadSound; //死亡音效
    public string[] otherRes; //其他资源路径
    public int variety;
    public int desc2;
    public int heroTypeForShow;
    public int armyType;
    public int maxNum;
    public void Init(string[] datas) {
        int i = 0;
        heroType = int.Parse(datas[i++]);
        color = int.Parse(datas[i++]);
        // Divides by 10000 in double: 12500 gives 1.25.
        hp = double.Parse(datas[i++], System.Globalization.CultureInfo.InvariantCulture) / 10000;
        damage = double.Parse(datas[i++], System.Globalization.CultureInfo.InvariantCulture) / 10000;
        defense = double.Parse(datas[i++], System.Globalization.CultureInfo.InvariantCulture) / 10000;
        fight = double.Parse(datas[i++], System.Globalization.CultureInfo.InvariantCulture) / 10000;
        develop = double.Parse(datas[i++], System.Globalization.CultureInfo.InvariantCulture) / 10000;
        assist = double.Parse(datas[i++], System.Globalization.CultureInfo.InvariantCulture) / 10000;
        // speed goes through int.Parse into a float field, so decimal text throws.
        speed = int.Parse(datas[i++]);
        profession = int.Parse(datas[i++]);
        range = int.Parse(datas[i++]);
        atkSkill = int.Parse(datas[i++]);
        mainSkill = int.Parse(datas[i++]);
        skill_1 = int.Parse(datas[i++]);
        // Skips the two columns after skill_1 without reading them; the table must still supply
        // both, or every later field shifts.
        i += 2;
        name = datas[i++];
        desc = datas[i++];
        icon = datas[i++];
        res = datas[i++];
        formation = int.Parse(datas[i++]);
        // Integer columns are divided by 1000f, as in ArmyConfig: 800 gives 0.8.
        muzzleHeight = int.Parse(datas[i++]) / 1000f;
        muzzleZOffet = int.Parse(datas[i++]) / 1000f;
        muzzleXOffet = int.Parse(datas[i++]) / 1000f;
        row = int.Parse(datas[i++]);
        // radius accepts decimal text in the invariant culture.
        radius = float.Parse(datas[i++], System.Globalization.CultureInfo.InvariantCulture);
        animStandMoveSpeed = int.Parse(datas[i++]) / 1000f;
        hurtSound = int.Parse(datas[i++]);
        deadSound = int.Parse(datas[i++]);
        // Splits the comma list into otherRes by ref.
        ShareUtils.String2Array(datas[i++], ConfigManager.Comma, ref otherRes);
        variety = int.Parse(datas[i++]);
        desc2 = int.Parse(datas[i++]);
        heroTypeForShow = int.Parse(datas[i++]);
        // armyType is the last column read, so any columns after it are ignored.
        armyType = int.Parse(datas[i++]);
    }

}
