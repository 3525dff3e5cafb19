/*
 * Decides whether a gasoline building can be harvested. The building must be idle, more than 120
 * units of DatabaseManager.SysTime must have passed since lastReapTime, and the player's gasoline
 * must be below the limit in the building config.
 */
using UnityEngine;
using LuaInterface;

public static class MechShare {

    public static int lastReapTime = 0;

    [NoToLua]
    public static bool IsHarvestGasoline(BuildingData buildingData) {
        return buildingData.state == slg.protocol.BuildingState.BUILDING_STATE_IDLE && IsHarvest && !IsGasolineMax(buildingData);
    }

    private static bool IsHarvest {
        get {
            // Example: with lastReapTime 1000, this is false at SysTime 1120 and true at 1121.
            return DatabaseManager.SysTime - lastReapTime > 120;
        }
    }

    private static bool IsGasolineMax(BuildingData buildingData) {
        // A missing building or config counts as not full.
        if (buildingData != null && buildingData.config != null) {
            long gasoline = DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.Gasoline);
            if (gasoline >= buildingData.config.parameter[1][1]) {
                return true;
            }
        }
        return false;
    }
}
