/*
 * Drives the online reward countdown tip through BuildingTipDatabase. A future end time installs a
 * timer and clears isOnlineRewardPao. An end time that is now or in the past clears the timer and
 * sets the flag. Both entry points below open OnlineRewardView.
 */
using UnityEngine;

public static class OnlineRewardShare {

    public static int endTime = 0;
    public static void SetOnlineCountdown(int startTime, int endTime) {
        OnlineRewardShare.endTime = endTime;
        // An endTime equal to SysTime counts as already finished.
        if (endTime > DatabaseManager.SysTime) {
            
            BuildingTimeData td = new BuildingTimeData();
            td.icon = "icon_box1";
            td.startTime = startTime;
            td.endTime = endTime;
            // When invoked, the callback switches to the finished state, the same as the else
            // branch.
            td.callBack = () => {
                DatabaseManager.BuildingTipDatabase.onlineRewardTime = null;
                DatabaseManager.BuildingTipDatabase.isOnlineRewardPao = true;
            };
            DatabaseManager.BuildingTipDatabase.isOnlineRewardPao = false;
            DatabaseManager.BuildingTipDatabase.onlineRewardTime = td;
        }
        else {
            DatabaseManager.BuildingTipDatabase.onlineRewardTime = null;
            DatabaseManager.BuildingTipDatabase.isOnlineRewardPao = true;
        }
    }

    [LuaInterface.NoToLua]
    public static void OnlineRewardRequest() {
        UIManager.Instance.ShowLua("OnlineRewardView", UILayer.Secondary, false);
    }

    [LuaInterface.NoToLua]
    public static void ClickBuild() {
        UIManager.Instance.ShowLua("OnlineRewardView", UILayer.Secondary, false);
    }
}
