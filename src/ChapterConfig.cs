/*
 * Fills one chapter record from seven columns in order, keyed by id; the layout matches AgeConfig,
 * with level in place of age.
 */
using UnityEngine;

[Config("id")]
public class ChapterConfig : IConfig {
    public int id { get; private set; }
    public int level;
    public string condition;
    public string reward;
    public int guideID;
    public string name;
    public string desc;
    public void Init(string[] datas) {
        int i = 0;
        id = int.Parse(datas[i++]);
        level = int.Parse(datas[i++]);
        condition = datas[i++];
        reward = datas[i++];
        // guideID must be numeric; a blank column makes int.Parse throw.
        guideID = int.Parse(datas[i++]);
        name = datas[i++];
        desc = datas[i++];
    }
}
