/*
 * Declares eight public integer fields, including the oddly named tpye, and implements IConfig,
 * whose Init receives one row of string columns.
 */
using UnityEngine;


public class AchievementConfig : IConfig {
    public int id;
    public int name;
    public int desc;
    public int starlv;
    public int group;
    public int tpye;
    public int condition;
    public int reward;

    public void Init(string[] datas) {
    }
}
