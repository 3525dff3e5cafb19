/*
 * Reads a grid unlock row: id, unLockLimit, unlockCost, then comma lists for unlockReward and
 * gridId.
 */
using System.Collections.Generic;
using UnityEngine;


[Config("id")]
public class GridLimitConfig : IConfig {

    public int id { get; private set; }

    public int unLockLimit;
    public int unlockCost;
    public int[] unlockReward;
    public List<int> gridId;
    public void Init(string[] datas) {
        id = int.Parse(datas[0]);
        unLockLimit = int.Parse(datas[1]);
        unlockCost = int.Parse(datas[2]);
        ShareUtils.String2Ints(datas[3], ConfigManager.Comma, ref unlockReward);
        // The same String2Ints name fills a List<int> here and an int[] above, chosen by the ref
        // parameter type.
        ShareUtils.String2Ints(datas[4], ConfigManager.Comma, ref gridId);
    }
}
