/*
 * Fills one NPC record from eight string columns read through a running index, so the column order
 * must match the field order below.
 */
using UnityEngine;

[Config("id")]
public class ActivityMonsterNpcConfig : IConfig {
    public int id { get; private set; }
    public int level;
    public string reward;
    public string firstReward;
    public int troop;
    public float scale;
    public int extraReward;
    public int rewardShow;
    public void Init(string[] datas) {
        int i = 0;
        id = int.Parse(datas[i++]);
        level = int.Parse(datas[i++]);
        reward = datas[i++];
        firstReward = datas[i++];
        troop = int.Parse(datas[i++]);
        // Divides by 100 after an invariant-culture parse: 250 gives 2.5.
        scale = float.Parse(datas[i++], System.Globalization.CultureInfo.InvariantCulture) / 100;
        // extraReward and rewardShow are ints, so a blank column throws here, unlike the string
        // reward columns.
        extraReward = int.Parse(datas[i++]);
        rewardShow = int.Parse(datas[i++]);
    }
}
