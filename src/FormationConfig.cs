/*
 * Parses a formation row the same way ArmyFormationConfig does: an id, a comma list of grid ints,
 * a count, then a flat float position array.
 */
using UnityEngine;

public class FormationConfig : IConfig {

    public int fomation;
    public int[] grid;
    public int num;
    public float[] pos;
    public void Init(string[] datas) {
        fomation = int.Parse(datas[0]);
        ShareUtils.String2Ints(datas[1], ConfigManager.Comma, ref grid);
        num = int.Parse(datas[2]);
        // Starts null; if it is still null after String2Array, pos keeps its earlier value and the
        // armyFormationConfig error text is logged.
        string[] str = null;
        ShareUtils.String2Array(datas[3], ConfigManager.Comma_Semicolon, ref str);

        if(str != null) {
            int len = str.Length;
            pos = new float[len];
            for(int i = 0;i < len; i++) {
                pos[i] = float.Parse(str[i], System.Globalization.CultureInfo.InvariantCulture);
            }
        }
        else
        {
            ShareUtils.LogError(" parse armyFormationConfig error");
        }
    }

}
