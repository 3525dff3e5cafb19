/*
 * Reads a building's per-age names, keyed by buildingType: six icon columns, the atlas name, then
 * six resource columns.
 */
using UnityEngine;

[Config("buildingType")]
public class BuildingAgeConfig : IConfig {


    public int buildingType { get; private set; }


    //百科，建筑详情，内城建筑百科展示，升级展示界面，建筑预览ICON，存的是纹理图集名Sprite
    public string iconAtlas;
    //建筑预览ICON
    public string[] iconAges;
    //加载资源名
    public string[] resAges;
    public void Init(string[] datas) {
        int i = 0;
        // Seven slots with index 0 unused, so age n reads iconAges[n] for n from 1 to 6, and slot
        // 0 stays null.
        iconAges = new string[7];
        buildingType = int.Parse(datas[i++]);
        iconAges[1] = datas[i++];
        iconAges[2] = datas[i++];
        iconAges[3] = datas[i++];
        iconAges[4] = datas[i++];
        iconAges[5] = datas[i++];
        iconAges[6] = datas[i++];
        // The atlas column sits between the two groups of six, so the table must keep exactly this
        // order.
        iconAtlas = datas[i++];
        resAges = new string[7];
        resAges[1] = datas[i++];
        resAges[2] = datas[i++];
        resAges[3] = datas[i++];
        resAges[4] = datas[i++];
        resAges[5] = datas[i++];
        resAges[6] = datas[i++];
    }
}
