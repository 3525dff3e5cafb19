/*
 * Declares daily entry fields under IConfig, all of them integers except the icon string.
 */
using UnityEngine;

public class DailyConfig : IConfig {
    public int id;
    public int name;
    public int desc;
    public int unlock;
    public int type;
    public int condition;
    public int score;
    public int times;
    public string icon;

    public void Init(string[] datas) {
    }
}
