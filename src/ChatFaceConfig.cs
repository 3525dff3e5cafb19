/*
 * Reads an id, an integer frame rate and a text from the first three columns.
 */
using UnityEngine;

[Config("id")]
public class ChatFaceConfig : IConfig {

    public int id { get; private set; }
    
    public int frameRate;
    public string text;

    public void Init(string[] datas) {
        id = int.Parse(datas[0]);
        frameRate = int.Parse(datas[1]);
        text = datas[2];
    }

}
