/*
 * Declares donation amounts, costs and cooldowns, keyed by an id whose setter is private.
 */
using UnityEngine;

[Config("id")]
public class AllianceDonateConfig : IConfig {

    public int id { get; private set; }
    public int alliancePoint;
    public int contribution;
    public int goldCost;
    public int goldCoolDown;
    public int gemCost;
    public int gemCoolDown;

    public void Init(string[] datas) {
    }
}
