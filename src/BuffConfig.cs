/*
 * Parses one buff row whose second column packs several effects, then answers value lookups by
 * skill level through GetBuffResult. The packed column splits on semicolons into entries, and each
 * entry splits on commas into a type number followed by values. Each value list gets a leading 0
 * so that a list index equals a skill level. The remaining columns are scalar settings read in
 * order.
 */
using System.Collections.Generic;
using UnityEngine;
[Config("id")]
public class BuffConfig:IConfig {
    public int id { get; private set; }
    public float wait;
    public float area;
    public float time;
    public bool onlyBuff;
    public bool impactSelf;
    public eBuffGroup group;
    public string effect;
    public eBuffEffectPosType effectPosType;
    public int targetType;
    //可以被替换.
    public bool CanAddBuff;
    //<Buff类型, Buff值>
    //<Buff类型, Buff参数多等级下可用>
    public Dictionary<eBuffType, List<float>> buffResultDict = new Dictionary<eBuffType, List<float>>();


    public void Init(string[] datas) {
        int index = 0;
        id = int.Parse(datas[index++]);
        eBuffType t;
        List<float> list;
        // RemoveEmptyEntries drops blank pieces, so an empty column or a trailing semicolon adds
        // no entries.
        string[] strs = datas[index++].Split(ConfigManager.Semicolon, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < strs.Length; i++) {
            string[] ds = strs[i].Split(ConfigManager.Comma, System.StringSplitOptions.RemoveEmptyEntries);
            // The cast through byte keeps only the low 8 bits: 257 becomes type 1.
            t = (eBuffType)(byte)int.Parse(ds[0]);
            list = new List<float>();
            // Slot 0 is a placeholder, so "3,10,20" stores type 3 as [0,10,20], and level 2 later
            // reads 20.
            list.Add(0);
            for(int j = 1; j < ds.Length;j++) {
                list.Add(float.Parse(ds[j], System.Globalization.CultureInfo.InvariantCulture));
            }
            // A type number repeated within one row makes Add throw ArgumentException.
            buffResultDict.Add(t, list);
        }

        // wait, area and time go through int.Parse, so decimal text throws despite the float
        // fields.
        wait = int.Parse(datas[index++]) ;
        area = int.Parse(datas[index++]);
        time = int.Parse(datas[index++]);
        onlyBuff = datas[index++].Equals("1");
        impactSelf = datas[index++].Equals("1");
        group = (eBuffGroup)(byte)int.Parse(datas[index++]);
        effect = datas[index++];
        effectPosType = (eBuffEffectPosType)(byte)int.Parse(datas[index++]);
        targetType = int.Parse(datas[index++]);
        // Only 1 sets CanAddBuff; any other integer clears it, and non-numeric text throws.
        if (1 == int.Parse(datas[index++])) {
            CanAddBuff = true;
        }
        else {
            CanAddBuff = false;
        }
    }

    /// <summary>
    /// 获取某buff结果
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="skillLevel">Skill level.</param>
    public double GetBuffResult(eBuffType type, int skillLevel) {
        List<float> tempList;
        buffResultDict.TryGetValue(type, out tempList);
        if (tempList != null) {
            if (tempList.Count == 1) {
                return tempList[0];
            }
            else {
                if (tempList.Count > skillLevel) {
                    return tempList[skillLevel];
                }
                else {
                    ShareUtils.LogError("buff config error");
                }
            }
        }
        return 0;
    }

}
