/*
 * Parses one building level from nineteen columns in order; limit, costResource and parameter
 * become jagged int arrays through String2Ints, and the rest are plain ints and strings.
 */
using UnityEngine;
public class BuildingConfig : IConfig {

    public int buildingType;
    public int level;
    public int output; //司令部等级
    public int land;
    public int condition;
    public int[][] limit;
    public int upgradeView;
    public int[][] costResource;
    public int[] costItem;
    public int time;
    public int fightValue;
    public int exp; //司令部经验
    public int buildDown;
    public int isRemove;
    public int[][] parameter; //用途
    public string upgradeInfo;
    public string name;
    public string description;
    public string des;
    public int oldID;

    public void Init(string[] datas) {
        int i = 0;
        buildingType = int.Parse(datas[i++]);
        level = int.Parse(datas[i++]);
        output = int.Parse(datas[i++]);
        land = int.Parse(datas[i++]);
        condition = int.Parse(datas[i++]);
        // Passing a ref int[][] selects the String2Ints form that fills a jagged array, so one
        // column can hold several groups.
        ShareUtils.String2Ints(datas[i++], ConfigManager.Comma_Semicolon, ref limit);
        upgradeView = int.Parse(datas[i++]);
        // costResource comes after upgradeView rather than next to limit, and inserting any column
        // shifts every later index.
        ShareUtils.String2Ints(datas[i++], ConfigManager.Comma_Semicolon, ref costResource);
        time = int.Parse(datas[i++]);
        fightValue = int.Parse(datas[i++]);
        exp = int.Parse(datas[i++]);
        buildDown = int.Parse(datas[i++]);
        isRemove = int.Parse(datas[i++]);
        ShareUtils.String2Ints(datas[i++], ConfigManager.Comma_Semicolon, ref parameter);
        upgradeInfo = datas[i++];
        name = datas[i++];
        description = datas[i++];
        des = datas[i++];
        // oldID is the last column; a shorter row throws IndexOutOfRangeException here or earlier.
        oldID = int.Parse(datas[i++]);
    }
}
