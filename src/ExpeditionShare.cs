/*
 * Holds at most one expedition timer in BuildingTipDatabase.expeditionTime. SetTime replaces it,
 * RemoveTime clears it, and IsMopping reports whether one is set.
 */
using LuaInterface;

public static class ExpeditionShare {

    public static void SetTime(string armyIcon, string skillIcon, int startTime, int endTime) {
        BuildingTimeData td = new BuildingTimeData();
        td.armyIcon = armyIcon;
        td.skillIcon = skillIcon;
        td.startTime = startTime;
        td.endTime = endTime;
        td.icon = armyIcon;
        // When invoked, the callback clears the timer, so IsMopping turns false.
        td.callBack = RemoveTime;
        DatabaseManager.BuildingTipDatabase.expeditionTime = td;
    }

    public static void RemoveTime() {
        DatabaseManager.BuildingTipDatabase.expeditionTime = null;
    }

    public static bool IsMopping() {
        return !(DatabaseManager.BuildingTipDatabase.expeditionTime == null);
    }
}
