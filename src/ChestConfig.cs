/*
 * Declares chest fields under IConfig; chance is a float and every other field except icon is an
 * int.
 */
using UnityEngine;

public class ChestConfig : IConfig {
    public int id;
    public int team;
    public int type;
    public int item;
    public int num;
    public int overTimes;    
    public int price;
    public float chance;
    public int icon;


    public void Init(string[] datas) {
    }

}
