/*
 * Acts as a static registry that lazily creates one instance of each per-domain database on first
 * access, and keeps a server clock derived from the last time the server reported. The clock
 * stores the server's millisecond timestamp together with the local realtimeSinceStartup value at
 * that moment. Every read adds the local time elapsed since then, so the clock keeps advancing
 * between server updates. Clear asks Lua to clear its data first, then calls Clear on each
 * database that already exists and removes timers, but keeps the instances. ClearAllDataBase
 * instead drops references, so the next property access builds a fresh object. Neither path
 * touches the tower, text tip, alliance build or military databases.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 数据库管理类
/// </summary>
public sealed class DatabaseManager
{
    /// <summary>
    /// Starts at -1 and is passed by reference to TimerManager.Remove in Clear.
    /// </summary>
    static int timeId = -1;
    private static long sysTime;                    // 游戏时间(单位ms) -> /1000 即为UTC时间(单位s)
    private static float localTime;               // 获取协议时记录的系统时间
    private static DateTime serverTime;             // 游戏服务器时间（本地时间）
    private static PlayerDatabase playerDatabase;
    private static BuildingDatabase buildingDatabase;
    private static BuildingResDatabase buildingResDatabase;
    private static BuildQueueDatabase buildQueueDatabase;
    private static ItemDatabase itemDatabase;
    private static MapDatabase mapDatabase;
    private static TowerDatabase towerDatabase;
    private static TextTipsDatabase textTipDataBase;
    private static MarchDatabase marchDatabase;
    private static BuildingTipDatabase buildingTipDatabase;
    private static GridUnlockDatabase gridUnlockDatabase;
    private static BattleDatabase battleDatabase;
    private static ServerListDatabase serverListDatabase;
    private static AllianceWarDatabase allianceWarDatabase;
    private static AllianceBuildDatabase allianceBuildDatabase;
    private static MilitaryDatabase militaryDatabase;
    private static InformationDatabase informationDatabase;

    /// <summary>
    /// Sets the clock, then builds serverTime as the Unix epoch shifted by timeZoneOffset
    /// milliseconds. Adding an epoch-based millisecond count to it then gives a wall-clock time in
    /// the server's zone.
    /// </summary>
    public static void SetLoginTime(long time, long timeZoneOffset)
    {
        SetSysTime(time);
        serverTime = new DateTime(1970, 1, 1);
        serverTime = serverTime.AddMilliseconds(timeZoneOffset);
    }

    /// <summary>
    /// Replaces both the timestamp and the local anchor, so elapsed time is measured from this
    /// call; each later server value resets the anchor again.
    /// </summary>
    public static void SetSysTime(long time)
    {
        sysTime = time;
        localTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// 自从1970-1-1 00:00:00以来的秒数
    /// </summary>
    public static int SysTime
    {
        get
        {
            // Truncates toward zero: 7.9 seconds becomes 7.
            return (int)SysTimeMS;
        }
    }

    public static double SysTimeMS
    {
        get
        {
            // The result is in seconds, with a fraction: a sysTime of 5000 ms read 2.5 s after the
            // anchor gives 5 + 2.5 = 7.5.
            return sysTime * 0.001 + Time.realtimeSinceStartup - localTime;
        }
    }

    public static string ServerTime
    {
        get
        {
            // Applies the same elapsed-time correction in milliseconds, adds it to the
            // zone-shifted epoch, and formats the result as year-month-day hours:minutes:seconds.
            return serverTime.AddMilliseconds(sysTime + (Time.realtimeSinceStartup - localTime) * 1000d).ToString("yyyy-MM-dd HH:mm:ss");
        }
    }

    public static DateTime GetDateTime(int time)
    {
        // Takes whole seconds since the epoch and returns them as a DateTime in the server's zone,
        // using the offset set at login.
        return serverTime.AddSeconds(time);
    }

    public static string NextDayTime
    {
        get
        {
            // Counts down to the end of the current server day. At 22:30:15 the three parts become
            // 01, 29 and 44, returned as "01:29:44". Each part is left-padded to two digits, and
            // at exactly 00:00:00 the result is "23:59:59".
            DateTime curTime = serverTime.AddMilliseconds(sysTime + (Time.realtimeSinceStartup - localTime) * 1000d);
            string hour = (23 - curTime.Hour).ToString().PadLeft(2, '0');
            string min = (59 - curTime.Minute).ToString().PadLeft(2, '0');
            string sec = (59 - curTime.Second).ToString().PadLeft(2, '0');
            return String.Format("{0}:{1}:{2}", hour, min, sec);
        }
    }

    /// <summary>
    /// 清除部分的数据库
    /// </summary>
    public static void ClearAllDataBase()
    {
        // Only these references are set to null. informationDatabase and the instances not listed
        // survive, and no Clear method is called on the dropped objects.
        buildingDatabase = null;
        buildingResDatabase = null;
        itemDatabase = null;
        mapDatabase = null;
        marchDatabase = null;
        buildingTipDatabase = null;
        buildQueueDatabase = null;
        playerDatabase = null;
        gridUnlockDatabase = null;
        battleDatabase = null;
        serverListDatabase = null;
        allianceWarDatabase = null;
    }

    public static void Clear()
    {
        // Lua clears its data before any C# database is cleared.
        LuaUtils.CallFunction("LuaMain", "ClearDB");
        // Each database is cleared only if its getter has already created it, so Clear never
        // builds a new instance just to empty it.
        if (buildingDatabase != null)
        {
            buildingDatabase.Clear();
        }
        if (buildingResDatabase != null)
        {
            buildingResDatabase.Clear();
        }
        if (itemDatabase != null)
        {
            itemDatabase.Clear();
        }
        if (mapDatabase != null)
        {
            mapDatabase.Clear();
        }
        if (marchDatabase != null)
        {
            marchDatabase.Clear(false);
        }
        if (buildingTipDatabase != null)
        {
            buildingTipDatabase.Clear();
        }
        if (buildQueueDatabase != null)
        {
            buildQueueDatabase.Clear();
        }
        if (playerDatabase != null)
        {
            playerDatabase.Clear();
        }
        if (gridUnlockDatabase != null)
        {
            gridUnlockDatabase.Clear();
        }
        if (battleDatabase != null)
        {
            battleDatabase.Clear();
        }
        if (serverListDatabase != null)
        {
            serverListDatabase.Clear();
        }
        if (allianceWarDatabase != null)
        {
            allianceWarDatabase.Clear();
        }
        if (informationDatabase != null)
        {
            informationDatabase.Clear();
        }
        // Timers are removed only after every existing database has been cleared.
        TimerManager.Instance.Remove(ref timeId);
        TimerTaskManager.Instance.Clear();
    }

    // 玩家账户数据库
    public static PlayerDatabase PlayerDatabase
    {
        get
        {
            // Every getter below follows the same lazy pattern. The first read creates the
            // instance, and later reads return that same object until ClearAllDataBase, where it
            // covers the field, sets it back to null.
            if (playerDatabase == null)
            {
                playerDatabase = new PlayerDatabase();
            }
            return playerDatabase;
        }
    }

    // 建筑物数据库
    public static BuildingDatabase BuildingDatabase
    {
        get
        {
            if (buildingDatabase == null)
            {
                buildingDatabase = new BuildingDatabase();
            }
            return buildingDatabase;
        }
    }

    // 建筑物资源数据库
    public static BuildingResDatabase BuildingResDatabase
    {
        get
        {
            if (buildingResDatabase == null)
            {
                buildingResDatabase = new BuildingResDatabase();
            }
            return buildingResDatabase;
        }
    }

    // 建造队列数据库
    public static BuildQueueDatabase BuildQueueDatabase
    {
        get
        {
            if (buildQueueDatabase == null)
            {
                buildQueueDatabase = new BuildQueueDatabase();
            }
            return buildQueueDatabase;
        }
    }

    // 道具数据库
    public static ItemDatabase ItemDatabase
    {
        get
        {
            if (itemDatabase == null)
            {
                itemDatabase = new ItemDatabase();
            }
            return itemDatabase;
        }
    }

    // 地图数据库
    public static MapDatabase MapDatabase
    {
        get
        {
            if (mapDatabase == null)
            {
                mapDatabase = new MapDatabase();
            }
            return mapDatabase;
        }
    }

    // 瞭望塔数据库
    public static TowerDatabase TowerDatabase
    {
        // TowerDatabase, TextTipDataBase, AllianceBuildDatabase and MilitaryDatabase are reset by
        // neither Clear nor ClearAllDataBase, so they keep their instance and contents through
        // both.
        get
        {
            if (towerDatabase == null)
            {
                towerDatabase = new TowerDatabase();
            }
            return towerDatabase;
        }
    }

    // 文本Tip数据库
    public static TextTipsDatabase TextTipDataBase
    {
        get
        {
            if (textTipDataBase == null)
            {
                textTipDataBase = new TextTipsDatabase();
            }
            return textTipDataBase;
        }
    }

    /// <summary>
    /// 行军队列数据库
    /// </summary>
    public static MarchDatabase MarchDatabase
    {
        get
        {
            if (marchDatabase == null)
            {
                marchDatabase = new MarchDatabase();
            }
            return marchDatabase;
        }
    }

    /// <summary>
    /// 建筑物TIP数据库
    /// </summary>
    public static BuildingTipDatabase BuildingTipDatabase
    {
        get
        {
            if (buildingTipDatabase == null)
            {
                buildingTipDatabase = new BuildingTipDatabase();
            }
            return buildingTipDatabase;
        }
    }

    /// <summary>
    /// 格子解锁数据库
    /// </summary>
    public static GridUnlockDatabase GridUnlockDatabase
    {
        get
        {
            if (gridUnlockDatabase == null)
            {
                gridUnlockDatabase = new GridUnlockDatabase();
            }
            return gridUnlockDatabase;
        }
    }

    /// <summary>
    /// 战斗数据库
    /// </summary>
    public static BattleDatabase BattleDatabase
    {
        get
        {
            if (battleDatabase == null)
            {
                battleDatabase = new BattleDatabase();
            }
            return battleDatabase;
        }
    }

    /// <summary>
    /// 区服列表数据库
    /// </summary>
    public static ServerListDatabase ServerListDatabase
    {
        get
        {
            if (serverListDatabase == null)
            {
                serverListDatabase = new ServerListDatabase();
            }
            return serverListDatabase;
        }
    }

    /// <summary>
    /// 联盟战数据库
    /// </summary>
    public static AllianceWarDatabase AllianceWarDatabase
    {
        get
        {
            if (allianceWarDatabase == null)
            {
                allianceWarDatabase = new AllianceWarDatabase();
            }
            return allianceWarDatabase;
        }
    }

    public static AllianceBuildDatabase AllianceBuildDatabase
    {
        get
        {
            if (allianceBuildDatabase == null)
            {
                allianceBuildDatabase = new AllianceBuildDatabase();
            }
            return allianceBuildDatabase;
        }
    }

    public static MilitaryDatabase MilitaryDatabase
    {
        get
        {
            if (militaryDatabase == null)
            {
                militaryDatabase = new MilitaryDatabase();
            }
            return militaryDatabase;
        }
    }

    /// <summary>
    /// InformationDatabase is emptied by Clear, but ClearAllDataBase does not drop its reference.
    /// </summary>
    public static InformationDatabase InformationDatabase
    {
        get
        {
            if (informationDatabase == null)
            {
                informationDatabase = new InformationDatabase();
            }
            return informationDatabase;
        }
    }

}
