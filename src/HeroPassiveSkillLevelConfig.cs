/*
 * Reads one skill level row of six columns; the two base values are integers scaled down by 10000.
 */
using UnityEngine;

public class HeroPassiveSkillLevelConfig : IConfig {
    public int skillId;
    public int level;
    //有可能是 0
    public int heroExp;
    public double additionBase;
    public int propertyeffect;
    public double effectbase;

    public void Init(string[] datas) {
        int i = 0;
        skillId = int.Parse(datas[i++]);
        level = int.Parse(datas[i++]);
        heroExp = int.Parse(datas[i++]);
        // The 10000d divisor keeps the division in double: 1500 gives 0.15, where integer division
        // would give 0.
        additionBase = int.Parse(datas[i++]) / 10000d;
        propertyeffect = int.Parse(datas[i ++]);
        effectbase = int.Parse(datas[i++]) / 10000d;
    }
}
