/*
 * Holds one path row keyed by id: role, speed, and an int array converted from the fourth column
 * by ShareUtils.String2Ints on ConfigManager.Comma.
 */
using UnityEngine;

[Config("id")]
public class PathConfig : IConfig
{
    public int id { get; private set; }
    public string role;

    public int[] path;
    public float speed;
    public void Init(string[] datas)
    {
        id = int.Parse(datas[0]);
        role = datas[1];
        speed = float.Parse(datas[2], System.Globalization.CultureInfo.InvariantCulture);
        ShareUtils.String2Ints(datas[3], ConfigManager.Comma, ref path);
    }
}
