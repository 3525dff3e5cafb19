/*
 * Plain data holder, not an IConfig, with per-platform recharge values, a float discount, rewards,
 * and name, mail and icon as integers.
 */
using UnityEngine;

public class AllianceGiftConfig {
    public int id;
    public int rechargeIOS;
    public int rechargeAndroid;
    public float discount;
    public int alliancePoint;
    public int contribution;
    public int rewardGem;
    public string rewardItem;
    public string playerReward;
    public int name;
    public int mail;
    public int icon;



}
