/*
 * Fills one age record from seven columns read in order, keyed by id; condition and reward are
 * kept as raw strings.
 */
using UnityEngine;

[Config("id")]
public class AgeConfig : IConfig {
    public int id { get; private set; }
    public int age;
    public string condition;
    public string reward;
    public int guideID;
    public string name;
    public string desc;
    public void Init(string[] datas) {
        int i = 0 ;
        id = int.Parse(datas[i++]);
        age = int.Parse(datas[i++]);
        condition = datas[i++];
        reward = datas[i++];
        // guideID must be numeric; a blank column makes int.Parse throw.
        guideID = int.Parse(datas[i++]);
        name = datas[i++];
        desc = datas[i++];
    }
}
