/*
 * Holds one shadow row keyed by the string Type, read from nine columns: walking and idle shadow
 * names, packs and sort layers, an idle switch time and a death effect id.
 */
using System;

[Config("Type")]
public class ShadowConfig : IConfig //( 27_shadow.xls)
{
    public string Type { get; private set; }//序号id

    public string ShadowName;//对应模型行走阴影文件名
    public string ShadowPack;//对应模型行走的包文件名
    public string ShadowSortLayer;//名称排序层级  

    public string IdleShadowName;//对应模型IDLE阴影文件名
    public string IdleShadowPack;//对应模型IDLE的包文件名
    public string IdleShadowSortLayer;//名称排序层级

    public float ChangeTime;//IDLE切换阴影时间
    public string deadEffect; //死亡阴影的id

    public void Init(string[] datas)
    {
        // ToString on a string returns the same text. The calls only copy each cell as it stands.
        Type = datas[0].ToString();
        ShadowName = datas[1].ToString();
        ShadowPack = datas[2].ToString();
        ShadowSortLayer = datas[3].ToString();
        IdleShadowName = datas[4].ToString();
        IdleShadowPack = datas[5].ToString();
        IdleShadowSortLayer = datas[6].ToString();
        // ChangeTime is stored in hundredths, so 150 becomes 1.5f.
        ChangeTime = int.Parse(datas[7]) / 100f;
        deadEffect = datas[8].ToString();
    }

}
