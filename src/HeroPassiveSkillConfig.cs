/*
 * Reads one passive skill definition from nine columns in order, keyed by skillId; decomposeItem
 * is kept as raw text.
 */
using UnityEngine;

[Config("skillId")]
public class HeroPassiveSkillConfig : IConfig {
    public int skillId{get;private set;}
    public string name;
    public string desc;
    public int skillType;
    public int additionType;
    public int additionTarget;
    public int skillQuality;
    public string icon;
    public string decomposeItem;
    public void Init(string[] datas) {
        int i = 0;
        skillId = int.Parse(datas[i++]);
        name = datas[i++];
        desc = datas[i++];
        // The three type columns stay plain integers, with no enum cast or range check.
        skillType = int.Parse(datas[i++]);
        additionType = int.Parse(datas[i++]);
        additionTarget = int.Parse(datas[i++]);
        skillQuality = int.Parse(datas[i++]);
        icon = datas[i++];
        decomposeItem = datas[i++];
    }
}
