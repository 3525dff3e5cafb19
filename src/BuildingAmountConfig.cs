/*
 * Reads an id and a flat list of alternating type and amount tokens into a count map.
 */
using System.Collections.Generic;
using UnityEngine;
[Config("id")]
public class BuildingAmountConfig : IConfig {

    public int id { get; private set; }
    public Dictionary<int, int> buildNum;

    public void Init(string[] datas) {
        id = int.Parse(datas[0]);
        string[] typeAmountStr = datas[1].Split(ConfigManager.Comma_Semicolon, System.StringSplitOptions.RemoveEmptyEntries);
        int len = typeAmountStr.Length;
        buildNum = new Dictionary<int, int>();
        // Steps by two, so the tokens 1,3,2,5 give {1:3, 2:5}; an odd token count makes the i + 1
        // index throw, and a repeated type makes Add throw.
        for (int i = 0; i < len; i += 2) {
            buildNum.Add(int.Parse(typeAmountStr[i]), int.Parse(typeAmountStr[i + 1]));
        }
    }
}
