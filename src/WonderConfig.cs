/*
 * Holds one wonder row keyed by id. Init reads columns 0–7 in order, then bookIcon from column 13.
 * name and desc are integers and the rest are raw strings.
 */
using UnityEngine;

[Config("id")]
public class WonderConfig : IConfig  // ( 25_wonder.xls)
{
    public int id { get; private set; }
    public string npc1;
    public string npc2;
    public string specialReWard;

    public int name;
    public int desc;

    public string icon;
    public string res;
    public string bookIcon;

    public void Init(string[] datas)
    {
        id = int.Parse(datas[0]);
        npc1 = datas[1];
        npc2 = datas[2];
        specialReWard = datas[3];
        name = int.Parse(datas[4]);
        desc = int.Parse(datas[5]);
        icon = datas[6];
        res = datas[7];
        bookIcon = datas[13];
    }
}
