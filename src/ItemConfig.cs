/// <summary>
/// Holds one item-table row keyed by id, parsed from 19 pipe-separated cells in field order. Every
/// numeric cell goes through int.Parse except parameter2, while parameter5 and the four text fields
/// are kept as raw strings.
/// </summary>
[ConfigAttribute("id")]
public class ItemConfig : IConfig
{
    public int id { get; private set; }
    public int quality;
    public int rank;
    public int itemType;
    public int usage;
    public int type;
    public int parameter1;
    public float parameter2;
    public int parameter3;
    public int parameter4;
    public string parameter5;
    public int shopId;
    public int useLimit;
    public int batch;
    public int stack;

    public string name;
    public string description;
    public string tip;
    public string icon;

    /// <summary>
    /// A row with fewer than 19 cells throws IndexOutOfRangeException; extra cells are ignored.
    /// </summary>
    public void Init(string[] datas)
    {
        int index = 0;
        id = int.Parse(datas[index++]);

        quality = int.Parse(datas[index++]);
        rank = int.Parse(datas[index++]);
        itemType = int.Parse(datas[index++]);
        usage = int.Parse(datas[index++]);
        type = int.Parse(datas[index++]);

        parameter1 = int.Parse(datas[index++]);
        // parameter2 is parsed as a float, so a decimal cell is accepted.
        parameter2 = float.Parse(datas[index++], System.Globalization.CultureInfo.InvariantCulture);
        parameter3 = int.Parse(datas[index++]);
        parameter4 = int.Parse(datas[index++]);
        // Kept unparsed, so any splitting of this cell happens wherever it is read.
        parameter5 = datas[index++];

        shopId = int.Parse(datas[index++]);
        useLimit = int.Parse(datas[index++]);
        batch = int.Parse(datas[index++]);
        stack = int.Parse(datas[index++]);

        name = datas[index++];
        description = datas[index++];
        tip = datas[index++];
        icon = datas[index++];
    }

}
