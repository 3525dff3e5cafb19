/*
 * Fills one alliance building row: ten integer columns, then four strings, then an optional
 * parameter list.
 */
using UnityEngine;

public class AllianceBuildingConfig : IConfig {


    public int buildingType;


    public int level;
    public int condition;
    public int group;
    public int member;
    public int alliancePoint;
    public int hp;
    public int hpMax;
    public int land;
    public int isInflunce;
    public string name;
    public string description;
    public string icon;
    public string res;
    /// <summary>
    /// Starts as an empty array, so a row without the parameter column still leaves a non-null,
    /// zero-length array.
    /// </summary>
    public int[] parameter = new int[0]; //影响参数，下标为eAlliBaseParamType

    public void Init(string[] datas) {
        int i = 0;
        buildingType = int.Parse(datas[i++]);
        level = int.Parse(datas[i++]);
        condition = int.Parse(datas[i++]);
        group = int.Parse(datas[i++]);
        member = int.Parse(datas[i++]);
        alliancePoint = int.Parse(datas[i++]);
        hp = int.Parse(datas[i++]);
        hpMax = int.Parse(datas[i++]);
        land = int.Parse(datas[i++]);
        isInflunce = int.Parse(datas[i++]);
        name = datas[i++];
        description = datas[i++];
        icon = datas[i++];
        res = datas[i++];
        // The length check lets a row end after res; the parameter column is parsed only when
        // present, and String2Ints writes the result back through ref.
        if (datas.Length > i) ShareUtils.String2Ints(datas[i++], ConfigManager.Comma, ref parameter);
    }
}
