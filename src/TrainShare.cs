/*
 * Tracks training timers per building id in BuildingTipDatabase. SetTime writes a timer into
 * trainingTime and the end time into isTrainPaoDic. The timer's callback removes only the
 * trainingTime entry, and RemoveArmyPao removes the other one. Because IsTraining reads
 * isTrainPaoDic, it stays true after the callback until RemoveArmyPao is called. The remaining
 * checks ask Lua, and PlayerPrefs stores the last trained army id per building.
 */
using UnityEngine;
using System;
using LuaInterface;
using System.Collections.Generic;

public static class TrainShare {
    //记录训练队列完成后，拥有的兵种
    public static List<int> ownHeroArmyTypeList;

    static TrainShare()
    {
        ownHeroArmyTypeList = new List<int>();
    }

    public static void SetTime(int bId, string armyIcon, string skillIcon, int startTime, int endTime, string showName, int showNum)
    {
        BuildingTimeData bTimeData = new BuildingTimeData();
        bTimeData.armyIcon = armyIcon;
        bTimeData.skillIcon = skillIcon;
        bTimeData.startTime = startTime;
        bTimeData.endTime = endTime;
        bTimeData.icon = string.Empty;
        // The lambda captures bId, so the callback clears only its own building's entry.
        bTimeData.callBack = () => { RemoveTime(bId); };
        bTimeData.showName = showName;
        bTimeData.showNum = showNum;
        // Indexer assignment replaces any earlier timer and end time for the same building.
        DatabaseManager.BuildingTipDatabase.trainingTime[bId] = bTimeData;
        DatabaseManager.BuildingTipDatabase.isTrainPaoDic[bId] = endTime;
    }

    public static void RemoveTime(int bId)
    {
        if (DatabaseManager.BuildingTipDatabase.trainingTime.ContainsKey(bId))
        {
            DatabaseManager.BuildingTipDatabase.trainingTime.Remove(bId);
        }
    }

    public static void RemoveArmyPao(int bId) {
        if (DatabaseManager.BuildingTipDatabase.isTrainPaoDic.ContainsKey(bId)) {
            DatabaseManager.BuildingTipDatabase.isTrainPaoDic.Remove(bId);
        }
    }

    public static bool IsTraining(int bId) {
        return DatabaseManager.BuildingTipDatabase.isTrainPaoDic.ContainsKey(bId);
    }

    public static bool IsInTrainState(int bId) {
        bool res = false;
        object[] obj = LuaUtils.CallFunction("LuaHelper", "IsInTrainState",bId);
        // A missing or unparsable Lua result gives false.
        if(obj != null && obj.Length > 0){
            bool.TryParse(obj[0].ToString(),out res);
        }
        return res;
    }

    public static bool TrainingSoldierNotDone(int bId) {
        bool res = false;
        object[] obj = LuaUtils.CallFunction("LuaHelper", "TrainingSoldierNotDone", bId);
        if (obj != null && obj.Length > 0) {
            bool.TryParse(obj[0].ToString(), out res);
        }
        return res;
    }

    public static string GetArmyName(int bId) {
        object[] obj = LuaUtils.CallFunction("LuaHelper", "GetArmyNameById", bId);
        // An empty result or a null first value gives an empty string.
        if (obj.Length <= 0 || obj[0] == null) {
            return string.Empty;
        }
        return obj[0].ToString();
    }

    public static void SetHaveUnitType(int id) {
        if (!ownHeroArmyTypeList.Contains(id)) {
            ownHeroArmyTypeList.Add(id);
        }
    }

    public static void SetTrainedId(string buildingId,int armyId) {
        // The key is the player pid, an underscore, then the building id, so each player keeps
        // separate values; pid 42 with building "7" gives the key "42_7".
        PlayerPrefs.SetInt(DatabaseManager.PlayerDatabase.Player.pid+"_"+buildingId, armyId);
    }

    public static int GetTrainedId(string buildingId) {
        // PlayerPrefs.GetInt returns 0 when the key has never been set.
        return PlayerPrefs.GetInt(DatabaseManager.PlayerDatabase.Player.pid+"_"+buildingId);
    }
}
