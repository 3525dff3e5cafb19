/*
 * Parses a formation row: an id, a comma list of grid ints, a count, and a position list turned
 * into one flat float array.
 */
using UnityEngine;

public class ArmyFormationConfig : IConfig {

    public int fomation;
    public int[] grid;
    public int num;
    public float[] pos;
    public void Init(string[] datas) {
        fomation = int.Parse(datas[0]);
        ShareUtils.String2Ints(datas[1], ConfigManager.Comma, ref grid);
        num = int.Parse(datas[2]);
        // Starts null; if it is still null after the split, pos keeps its earlier value and an
        // error is logged.
        string[] str = null;
        ShareUtils.String2Array(datas[3], ConfigManager.Comma_Semicolon, ref str);
        if(str != null) {
            int len = str.Length;
            // pos holds every split token in order as a single flat array, with no grouping into
            // points.
            pos = new float[len];
            for(int i = 0; i < len; i++) {
                pos[i] = float.Parse(str[i], System.Globalization.CultureInfo.InvariantCulture);
            }
        }
        else {
            ShareUtils.LogError(" parse armyFormationConfig error");
        }
    }

}
