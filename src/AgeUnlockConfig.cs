/*
 * Reads id, name and desc from the first three columns, in that order.
 */
using UnityEngine;

[Config("id")]

public class AgeUnlockConfig : IConfig {
    public int id { get; private set; }
    public string name;
    public string desc;

    public void Init(string[] datas) {
        int i = 0;
        id = int.Parse(datas[i++]);
        name = datas[i++];
        desc = datas[i++];
    }
}
