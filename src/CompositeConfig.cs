/*
 * Reads an id, an integer material list, and the composite id from the third column.
 */
using UnityEngine;
[Config("id")]
public class CompositeConfig : IConfig {



    public int id { get; private set; }


    public int[] material;
    //合成后
    public int composite;


    public void Init(string[] datas) {
        int i = 0;
        id = int.Parse(datas[i++]);
        ShareUtils.String2Ints(datas[i++], ConfigManager.Comma_Semicolon, ref material);
        // Reads datas[i] without incrementing, because this is the last column read.
        composite = int.Parse(datas[i]);
    }
}
