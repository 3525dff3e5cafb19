/*
 * Reads an army resource row keyed by the string armyType; only the exact text "1" sets isAttack,
 * so "true" or " 1" read as false.
 */
using UnityEngine;

[Config("armyType")]
public class ArmyResConfig : IConfig {




    public string armyType { get; private set; }


    public int dirNum;
    public float scale;
    public bool isAttack;
    public void Init(string[] datas) {
        armyType = datas[0];
        dirNum = int.Parse(datas[1]);
        scale = float.Parse(datas[2], System.Globalization.CultureInfo.InvariantCulture);
        isAttack = datas[3] == "1";
    }
}
