/*
 * Holds one row keyed by id with six float values, px, py, pz, rx, ry and rz, read in order from
 * columns 1–6.
 */
using UnityEngine;

[Config("id")]
public class ServerPointConfig : IConfig
{
    public int id { get; private set; }
    public float px;
    public float py;
    public float pz;
    public float rx;
    public float ry;
    public float rz;

    public void Init(string[] datas)
    {
        int index = 0;
        id = int.Parse(datas[index++]);
        // InvariantCulture keeps '.' as the decimal separator, so a value like 1.5 parses the same
        // on devices with a comma-decimal locale.
        px = float.Parse(datas[index++], System.Globalization.CultureInfo.InvariantCulture);
        py = float.Parse(datas[index++], System.Globalization.CultureInfo.InvariantCulture);
        pz = float.Parse(datas[index++], System.Globalization.CultureInfo.InvariantCulture);
        rx = float.Parse(datas[index++], System.Globalization.CultureInfo.InvariantCulture);
        ry = float.Parse(datas[index++], System.Globalization.CultureInfo.InvariantCulture);
        rz = float.Parse(datas[index++], System.Globalization.CultureInfo.InvariantCulture);
    }
}
