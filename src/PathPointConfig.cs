/*
 * Holds one row keyed by id. Its x, y and z are read from columns 1–3 as invariant-culture floats,
 * so '.' is always the decimal separator.
 */
using UnityEngine;

[Config("id")]
public class PathPointConfig : IConfig
{
    public int id { get; private set; }
    public float x;
    public float y;
    public float z;

    public void Init(string[] datas)
    {
        id = int.Parse(datas[0]);
        x = float.Parse(datas[1], System.Globalization.CultureInfo.InvariantCulture);
        y = float.Parse(datas[2], System.Globalization.CultureInfo.InvariantCulture);
        z = float.Parse(datas[3], System.Globalization.CultureInfo.InvariantCulture);
    }
}
