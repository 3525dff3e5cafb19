/*
 * Fills one castle buff from six columns in order; unlike most keyed configs here, id has a public
 * setter.
 */
using UnityEngine;

[Config("id")]
public class AllianceCastleBuffConfig:IConfig {

    public int id { get; set; }

    public int type;

    public int param;

    public string name;

    public string Desc;

    public string icon;

    public void Init(string[] datas) {
        int i = 0;
        id = int.Parse(datas[i++]);
        type = int.Parse(datas[i++]);
        param = int.Parse(datas[i++]);
        name = datas[i++];
        Desc = datas[i++];
        icon = datas[i++];
    }
}
