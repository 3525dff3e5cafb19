/*
 * Holds one NPC troop row keyed by id. Init reads thirteen positional columns of stats and text,
 * with formation last as a raw string.
 */
using UnityEngine;

[Config("id")]
public class NpcTroopConfig : IConfig
{
    public int id { get; private set; }
    public int level;
    public int restore;
    public int hurt;
    public int hpBuff;
    public int atkBuff;
    public int defBuff;
    public int maxNum;
    public string name;
    public string desc;
    public string icon;
    public string res;
    public string formation;
    //formation每项的字段：格子H,格子V,部队配置id,等级
    public enum InfoField { gridH, gridV, armyId, level }

    public void Init(string[] datas)
    {
        int index = 0;
        id = int.Parse(datas[index++]);
        level = int.Parse(datas[index++]);
        restore = int.Parse(datas[index++]);
        hurt = int.Parse(datas[index++]);
        hpBuff = int.Parse(datas[index++]);
        atkBuff = int.Parse(datas[index++]);
        defBuff = int.Parse(datas[index++]);
        // maxNum uses TryParse, so a blank or invalid cell gives 0 instead of throwing, unlike the
        // columns before it.
        int.TryParse(datas[index++], out maxNum);
        name = datas[index++];
        desc = datas[index++];
        icon = datas[index++];
        res = datas[index++];
        formation = datas[index];
    }
}
