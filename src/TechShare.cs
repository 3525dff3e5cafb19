/*
 * Keeps one cached tech research timer, publishes it as BuildingTipDatabase.techTime, and asks Lua
 * for tech levels and names. SetTime reuses the same BuildingTimeData object each time. RemoveTime
 * detaches it and zeroes its end time, and Clear resets timerTaskId and isFree.
 */
using UnityEngine;
using System;
using LuaInterface;
public static class TechShare
{
    private static BuildingTimeData techTime;
    static TechShare()
    {
        techTime = new BuildingTimeData();
    }

    public static void SetTime(long timerTaskId, string armyIcon, string skillIcon, int startTime, int endTime, string name)
    {
        TechShare.timerTaskId = timerTaskId;
        // armyIcon and icon are blanked, and the skill icon is stored in techIcon instead.
        techTime.armyIcon = string.Empty;
        techTime.techIcon = skillIcon;
        techTime.startTime = startTime;
        techTime.endTime = endTime;
        techTime.icon = string.Empty;
        techTime.showName = name;
        // The database holds the same object as techTime, so later SetTime calls change the
        // published timer in place.
        DatabaseManager.BuildingTipDatabase.techTime = techTime;
    }
    [NoToLua]
    public static int GetTechLevel(int type)
    {
        object[] obj = LuaUtils.CallFunction("LuaHelper", "GetTechLevel", type);
        // The first Lua return value is converted to an int.
        return Convert.ToInt32(obj[0]);
    }

    [NoToLua]
    public static string GetTechName(int type)
    {
        object[] obj = LuaUtils.CallFunction("LuaHelper", "GetTechName", type);
        return obj[0].ToString();
    }

    /// <summary>
    /// This clears the database reference and ends the cached techTime, so IsTeching turns false at
    /// once.
    /// </summary>
    public static void RemoveTime()
    {
        DatabaseManager.BuildingTipDatabase.techTime = null;
        techTime.endTime = 0;
        timerTaskId = 0;
    }
    [NoToLua]
    public static BuildingTimeData GetTechTime()
    {
        return techTime;
    }

    [NoToLua]
    public static Boolean IsTeching()
    {
        // True only while endTime is strictly later than SysTime.
        return techTime != null && techTime.endTime > DatabaseManager.SysTime;
    }
    [NoToLua]
    public static long timerTaskId;

    public static void Clear()
    {
        timerTaskId = 0;
        isFree = false;
    }


    public static bool isFree;
}
