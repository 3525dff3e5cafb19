/// <summary>
/// Holds one property row keyed by id. storageMax is parsed as a long, so limits above the int
/// range fit.
/// </summary>
[Config("id")]
public class PropertyConfig : IConfig  //( 5_property.xls)
{
    public int id { get; private set; }

    public string name;          // 名称    
    public string icon;          // 图片icon
    public long storageMax;    //存储上限及间谍品质优先消耗顺序

    public void Init(string[] datas)
    {
        id = int.Parse(datas[0]);
        name = datas[1];
        icon = datas[2];
        storageMax = long.Parse(datas[3]);
    }
}
