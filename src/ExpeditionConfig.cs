/*
 * Fills one expedition stage from eight columns in order, keyed by id; iconPos is kept as raw
 * text.
 */
using UnityEngine;

[Config("id")]
public class ExpeditionConfig : IConfig {
    public int id { get; private set; }
    public int index;
    public int troop;
    public bool isBoss;
    public string reward;
    public string icon;
    public string iconPos;
    public int iconZone;
    public void Init(string[] datas) {
        int i = 0;
        id = int.Parse(datas[i++]);
        index = int.Parse(datas[i++]);
        troop = int.Parse(datas[i++]);
        // Only the value 1 marks isBoss; 0, 2 or any other number reads as false.
        isBoss = int.Parse(datas[i++]) == 1;
        reward = datas[i++];
        icon = datas[i++];
        iconPos = datas[i++];
        iconZone = int.Parse(datas[i++]);
    }
}
