/*
 * Declares an integer id and cost plus a string reward, and implements IConfig.
 */
using UnityEngine;


public class ActivityLotteryConfig : IConfig {
    public int id;
    public int cost;
    public string reward;

    public void Init(string[] datas) {
    }
}
