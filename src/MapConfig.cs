/*
 * Defines the map tables: per-map area and layout data, decoration grids and per-area decoration
 * resources. MapConfig turns the obstacle and rabbel cells, each an x,y,id triple, into a position
 * value from MapUtils.P2V plus an id, and leaves both at -1 otherwise. MapDecorateConfig splits
 * its grid cell on ';' and hands each part to MapDecorateGrid, which splits it on ','.
 * MapDecorateResConfig keeps six resource names chosen by a resource index.
 */
using UnityEngine;

/// <summary>
/// 基准地图MapConfig
/// </summary>
[ConfigAttribute("id")]
public class MapConfig : IConfig
{
    /******存储解析表的数据*******/
    public int id { get; private set; }
    public int[] area;
    public int areaLevel;
    public int decorate;
    /// <summary>
    /// The value -1 marks no obstacle; it changes only when the cell parses to exactly three
    /// integers.
    /// </summary>
    public int obstaclePosV = -1;
    public int obstacleId = -1;//障碍物，配置为null
    public int rabbelPosV = -1;
    public int rabbelId = -1;//笑脸怪相关id

    public void Init(string[] datas)
    {
        id = int.Parse(datas[0]);
        ShareUtils.String2Ints(datas[1], ConfigManager.Comma_Semicolon, ref area);
        areaLevel = int.Parse(datas[2]);
        decorate = int.Parse(datas[3]);
        int[] temStatus = null;
        ShareUtils.String2Ints(datas[4], ConfigManager.Comma, ref temStatus);
        // A cell of 3,4,7 sets obstaclePosV to MapUtils.P2V(3, 4) and obstacleId to 7; two or four
        // numbers leave the -1 defaults.
        if (temStatus != null && temStatus.Length == 3)
        {
            obstaclePosV = MapUtils.P2V(temStatus[0], temStatus[1]);
            obstacleId = temStatus[2];
        }
        temStatus = null;
        ShareUtils.String2Ints(datas[5], ConfigManager.Comma, ref temStatus);
        if (temStatus != null && temStatus.Length == 3)
        {
            rabbelPosV = MapUtils.P2V(temStatus[0], temStatus[1]);
            rabbelId = temStatus[2];
        }



    }
}


/// <summary>
/// MapDecorateConfig
/// </summary>
[ConfigAttribute("id")]
public class MapDecorateConfig : IConfig
{
    public int id { get; private set; }
    public MapDecorateGrid[] grids;

    public void Init(string[] datas)
    {
        id = int.Parse(datas[0]);
        // A cell of 1,2,5;3,4,6 yields two grids: (1,2) with resource 5 and (3,4) with resource 6.
        string[] gridArr = datas[1].Split(';');
        int len = gridArr.Length;
        grids = new MapDecorateGrid[len];
        for (int i = 0; i < len; i++)
        {
            grids[i] = new MapDecorateGrid(gridArr[i]);
        }
    }
}

public class MapDecorateGrid
{
    public int posX;
    public int posY;
    public int resId;

    public MapDecorateGrid(string data)
    {
        string[] d = data.Split(',');
        posX = int.Parse(d[0]);
        posY = int.Parse(d[1]);
        resId = int.Parse(d[2]);

    }
}


/// <summary>
/// MapDecorateResConfig
/// </summary>
[ConfigAttribute("areaId")]
public class MapDecorateResConfig : IConfig
{
    public int areaId { get; private set; }
    public string[] resArr;

    public void Init(string[] datas)
    {
        areaId = int.Parse(datas[0]);
        resArr = new string[6];
        resArr[0] = datas[1];
        resArr[1] = datas[2];
        resArr[2] = datas[3];
        resArr[3] = datas[4];
        resArr[4] = datas[5];
        resArr[5] = datas[6];
    }

    public string GetAreaRes(int resId)
    {
        // Indexes 0 to 5 map to cells 1 to 6 of the row; any other index gives an empty string.
        if (resId >= 0 && resId < 6)
        {
            return resArr[resId];
        }
        return string.Empty;
    }
}
