/*
 * A static read-only front over DatabaseManager.AllianceWarDatabase for war scores, names, map
 * cells, players, marches, busy heroes and enemy gate status, plus one setter for the war status.
 * The opponent flag picks the enemy alliance when true and the player's own alliance when false.
 * When a record is missing, the methods fall back to 0, null or an empty string, and the enemy
 * checks fall back to true.
 */
using System;
using slg.protocol;

public class AllianceWarShare
{
    public AllianceWarShare()
    {
    }

    public static int GetAllianceWarScore(Boolean opponent)
    {
        // Returns 0 when the chosen side's alliance record is null.
        if (opponent && DatabaseManager.AllianceWarDatabase.enemyAlliance != null)
        {
            return DatabaseManager.AllianceWarDatabase.enemyAlliance.score;
        }
        else if(!opponent && DatabaseManager.AllianceWarDatabase.myAlliance != null)
        {
            return DatabaseManager.AllianceWarDatabase.myAlliance.score;
        }
        return 0;
    }

    public static String GetAllianceWarName(Boolean opponent)
    {
        if (opponent && DatabaseManager.AllianceWarDatabase.enemyAlliance != null)
        {
            return DatabaseManager.AllianceWarDatabase.enemyAlliance.name;
        }
        else if (!opponent && DatabaseManager.AllianceWarDatabase.myAlliance != null)
        {
            return DatabaseManager.AllianceWarDatabase.myAlliance.name;
        }
        // A missing alliance name gives null, while GetAllianceWarPlayerName falls back to
        // String.Empty instead.
        return null;
    }

    public static int GetAllianceWarRemainTime()
    {
        return DatabaseManager.AllianceWarDatabase.remainCount;
    }

    public static WarMapData GetAllianceWarMapData(int x, int y)
    {
        return DatabaseManager.AllianceWarDatabase.GetMapData(x, y);
    }

    public static String GetAllianceWarPlayerName(long playerId)
    {
        WarPlayerData playerData = DatabaseManager.AllianceWarDatabase.GetPlayerData(playerId);
        if (playerData != null)
        {
            return playerData.name;
        }
        return String.Empty;
    }

    public static String GetAllianceWarPlayerIcon(long playerId)
    {
        WarPlayerData playerData = DatabaseManager.AllianceWarDatabase.GetPlayerData(playerId);
        if (playerData != null)
        {
            return playerData.icon;
        }
        return null;
    }

    public static Boolean IsEnemyById(long playerId)
    {
        // A player with no record counts as an enemy. Otherwise the player is an enemy unless
        // IsSameAlliance matches their allianceId.
        WarPlayerData playerData = DatabaseManager.AllianceWarDatabase.GetPlayerData(playerId);
        if (playerData != null)
        {
            return !DatabaseManager.PlayerDatabase.IsSameAlliance(playerData.allianceId);
        }
        return true;
    }

    public static Boolean IsEnemyByPos(int x, int y)
    {
        // Same rule by map cell: a cell with no map data counts as an enemy.
        WarMapData mapData = GetAllianceWarMapData(x, y);
        if (mapData != null)
        {
            return !DatabaseManager.PlayerDatabase.IsSameAlliance(mapData.allianceId);
        }
        return true;
    }

    public static long GetAllianceWarBattleId()
    {
        return DatabaseManager.AllianceWarDatabase.battleId;
    }

    public static WarAllianceData GetWarAllianceData(long allianceId)
    {
        return DatabaseManager.AllianceWarDatabase.GetAllianceData(allianceId);
    }

    public static WarPlayerData GetWarPlayerData(long playerId)
    {
        return DatabaseManager.AllianceWarDatabase.GetPlayerData(playerId);
    }

    public static WarMarchData GetWarMarchData(long marchId)
    {
        return DatabaseManager.AllianceWarDatabase.GetMarchData(marchId);
    }

    /// <summary>
    /// Returns the same result as GetAllianceWarMapData for the same coordinates.
    /// </summary>
    public static WarMapData GetWarMapData(int posX, int posY)
    {
        return DatabaseManager.AllianceWarDatabase.GetMapData(posX, posY);
    }

    public static int[] GetWarBusyHeros()
    {
        // ToArray hands the caller a new array, so changing it does not touch busyHeros.
        return DatabaseManager.AllianceWarDatabase.busyHeros.ToArray();
    }

    public static Boolean IsWarEnemyGateBroken()
    {
        return DatabaseManager.AllianceWarDatabase.isEnemyWallBroken;
    }

    public static Boolean IsPlayerInBattle()
    {
        return DatabaseManager.AllianceWarDatabase.IsPlayerInBattle();
    }

    public static void SetAllianceWarState(int state)
    {
        // The int is cast directly to WarStatus, so callers pass the enum's numeric value.
        DatabaseManager.AllianceWarDatabase.warStatus = (WarStatus)state;
    }
}
