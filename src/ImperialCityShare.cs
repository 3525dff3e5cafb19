/*
 * Works out the imperial city building's state and how its hit points change over time.
 * GetBuildState picks constructing or destroying from the owning and occupying alliance ids.
 * GetSpeed turns the hp gap and the duration into a per-unit rate, and GetCurrentHp projects hp
 * from that rate and DatabaseManager.SysTime.
 */
using UnityEngine;
using System;

public class ImperialBuildingState  {

    public const int None = 0;

    public const int Constructioning = 100;

    public const int Destroying = 200;
     
}

public static class ImperialCityShare {
    public static long ownAllianceId = 0;

    /// <summary>
    /// Returns 300 on the big map and 100 otherwise; mapPosY uses the same values.
    /// </summary>
    public static int mapPosX {
        get {
            if (MapUtils.isBigMap) {
                return 300;
            } else {
                return 100;
            }
        }
    }

    public static int mapPosY {
        get {
            if (MapUtils.isBigMap) {
                return 300;
            } else {
                return 100;
            }
        }
    }

    public static int GetBuildState(long ownAllianceId, long occupyAllianceId) {
        
        // An id of 0 on either side means neither construction nor destruction.
        if (ownAllianceId == 0 || occupyAllianceId == 0) {
            return ImperialBuildingState.None;
        }

        if (occupyAllianceId != ownAllianceId) {
            return ImperialBuildingState.Destroying;
        }

        return ImperialBuildingState.Constructioning;
    }

    public static Single GetSpeed(int imperialState, int endTime, int beginTime, int hpNow, int hpMax) {
        int seconds = (endTime - beginTime);
        Single speed = 0;

        if (imperialState == ImperialBuildingState.None) {
            speed = 0;
        }
        else if(seconds <= 0) {
            speed = 0;
        }
        else if (imperialState == ImperialBuildingState.Destroying) {
            // Destroying drains all current hp over the span: with hpNow 600, begin 100 and end
            // 400, the speed is 600/300 = 2. Constructing instead fills the gap to hpMax: with
            // hpMax 1000, hpNow 400 and a 300 span, the speed is also 2.
            speed = 1f * hpNow / seconds;
        }
        else {
            speed = 1f * (hpMax - hpNow) / seconds;
        }
        return speed;
    }

    public static int GetCurrentHp(Single hpSpeed, int beginHp, int beginTime, int buildState) {
        if (buildState == ImperialBuildingState.Destroying) {
            // Example: speed 2, beginHp 600, beginTime 100 and SysTime 150 give 600 - 100 = 500.
            // The result is not limited to the range 0 to hpMax.
            return beginHp - Mathf.RoundToInt(hpSpeed * (DatabaseManager.SysTime - beginTime));
        }
        return beginHp + Mathf.RoundToInt(hpSpeed * (DatabaseManager.SysTime - beginTime));
    }
    

}
