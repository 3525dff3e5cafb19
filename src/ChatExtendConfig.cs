/*
 * Reads a chat extension row but skips column 2: text comes from column 1, and expend comes from
 * column 3.
 */
using UnityEngine;

[Config("id")]
public class ChatExtendConfig : IConfig {
    public int id { get; private set; }
    public string text;
    public int expend;
    public int name;
    public string icon;

    public void Init(string[] datas) {
        id = int.Parse(datas[0]);
        text = datas[1];
        expend = int.Parse(datas[3]);
        // name is parsed as an integer here, not kept as text.
        name = int.Parse(datas[4]);
        icon = datas[5];
    }
}
