/*
 * Fills one gift offer from fourteen columns in order, keyed by id; discount is parsed as an
 * invariant-culture decimal, and the rest are ints or raw strings.
 */
using UnityEngine;

[Config("id")]
public class GiftConfig : IConfig {
    public int id { get; private set; }
    public int refreshType;
    public int type;
    public int resident;
    public string residentIcon;
    public string name;

    public int rechargeIOS;
    public int rechargeAndroid;
    public float discount;
    public int duration;
    public int times;
    public string icon;
    public int rewardGem;
    public string rewardItem;


    public void Init(string[] datas) {
        int i = 0;
        id = int.Parse(datas[i++]);
        refreshType = int.Parse(datas[i++]);
        type = int.Parse(datas[i++]);
        resident = int.Parse(datas[i++]);
        residentIcon = datas[i++];
        name = datas[i++];
        // The iOS column comes before the Android column; both parse as int, so swapping them in
        // the table goes unnoticed.
        rechargeIOS = int.Parse(datas[i++]);
        rechargeAndroid = int.Parse(datas[i++]);
        // The invariant culture keeps "0.8" valid on locales that use a decimal comma.
        discount = float.Parse(datas[i++], System.Globalization.CultureInfo.InvariantCulture);
        duration = int.Parse(datas[i++]);
        times = int.Parse(datas[i++]);
        icon = datas[i++];
        rewardGem = int.Parse(datas[i++]);
        // rewardItem is kept as raw text and is the last column read.
        rewardItem = datas[i++];  
    }
}
