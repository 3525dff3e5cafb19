/*
 * Holds alliance-building state used on the map. It groups building configs by type so that
 * GetAlliBuildConfig can index them by level. It derives a building's state and hp from server
 * timestamps. It also keeps each territory building's covered cells in TerritoryDic, which
 * IsMyCastleInTerritory checks against the player's castle. SetConstructBuildType stores
 * constructType before CheckMapAllianceBuild reads it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using LuaInterface;

public static class AllianceBuildShare
{
    [NoToLua]
    private static Dictionary<int, List<AllianceBuildingConfig>> configDict;

    [NoToLua]
    public static Dictionary<int, AllianceCastleBuffConfig> castleBuffConfigDic;

    [NoToLua]
    public static int constructType;
    [NoToLua]
    public static int constructLevel;

    [NoToLua]
    private static Dictionary<int, List<int>> TerritoryDic;

    static AllianceBuildShare()
    {
        configDict = new Dictionary<int, List<AllianceBuildingConfig>>();

        // Buff configs are stored in a dictionary keyed by id, for GetCastleBuffConfig.
        castleBuffConfigDic = ConfigManager.Instance.GetConfig<int, AllianceCastleBuffConfig>(false);

        List<AllianceBuildingConfig> tmpConfigs = ConfigManager.Instance.GetConfig<AllianceBuildingConfig>();
        int tmpCount = tmpConfigs.Count;
        int tmpType = 0;
        List<AllianceBuildingConfig> tmpList;
        // Configs are grouped by buildingType and keep their order from the config list, so a
        // type's list index is the level GetAlliBuildConfig expects.
        for (int i = 0; i < tmpCount; i++)
        {
            tmpType = tmpConfigs[i].buildingType;
            if (!configDict.TryGetValue(tmpType, out tmpList))
            {
                tmpList = new List<AllianceBuildingConfig>();
                configDict[tmpType] = tmpList;
            }
            tmpList.Add(tmpConfigs[i]);
        }

        // Maps a building id to its covered cells. The first entry is always the centre cell.
        TerritoryDic = new Dictionary<int, List<int>>();
    }

    //设置建造类型
    public static void SetConstructBuildType(int type)
    {
        // Hides the upgrade view and shows MainView before switching the map into alliance-build
        // mode.
        UIManager.Instance.Hide("AllianceBuildingUpgradeView");
        UIManager.Instance.ShowLua("MainView", UILayer.Default, false);

        // This must be set before CheckMapAllianceBuild, which sends it in the build message.
        AllianceBuildShare.constructType = type;

        MapDatabase.operationMode = eMapOperationMode.AllianceBuild;

        CheckMapAllianceBuild();
    }

    [NoToLua]
    public static void CheckMapAllianceBuild()
    {
        // On the map, the build message goes out at the map centre. In the castle, the player is
        // jumped to their own map cell. In other scenes, nothing happens.
        if (Global.sceneFSM.State == SceneState.Map)
        {
            int tmpPosX = DatabaseManager.MapDatabase.mapCenterPosX;
            int tmpPosY = DatabaseManager.MapDatabase.mapCenterPosY;
            Message.Instance.Send(MsgCMD.MapAllianceBuild, new object[] { tmpPosX, tmpPosY, constructType, constructLevel });
        }
        else if (Global.sceneFSM.State == SceneState.Castle)
        {
            Player player = DatabaseManager.PlayerDatabase.Player;
            JumpManager.Instance.Jump(JumpType.MapPos, new object[] { player.posX, player.posY });
        }
    }
    [NoToLua]
    public static AllianceBuildingConfig GetAlliBuildConfig(int type, int level)
    {
        List<AllianceBuildingConfig> list;

        // level is a zero-based position in the type's list. A type with 3 configs returns entries
        // for levels 0 to 2 and null for 3 or above, and level must be non-negative.
        if (configDict.TryGetValue(type, out list) && list.Count > level)
        {
            return list[level];
        }

        return null;
    }
    [NoToLua]
    public static AllianceCastleBuffConfig GetCastleBuffConfig(int id)
    {
        AllianceCastleBuffConfig castleBuffConfig;
        if (castleBuffConfigDic.TryGetValue(id, out castleBuffConfig))
        {
            return castleBuffConfig;
        }
        return null;
    }

    public static int GetBuildState(int level, int beginHp, int maxHp, int availableLv, int stationType)
    {
        // Checks are made in priority order. For example, availableLv 2 with level 3 gives
        // LevelUping even when hp is below max. availableLv 3 with level 3 and 800/1000 hp gives
        // Repairing. A negative availableLv gives None unless the building is being destroyed.
        if (stationType == (int)MapAllianceBuildStationType.Destroy)//Destroying
        {
            return AllianceBuildState.Destroying;
        }
        else if (availableLv == 0)//Constructioning
        {
            return AllianceBuildState.Constructioning;
        }
        else if (availableLv > 0 && level > availableLv)//LevelUping
        {
            return AllianceBuildState.LevelUping;
        }
        else if (availableLv > 0 && maxHp > beginHp)//Repairing
        {
            return AllianceBuildState.Repairing;
        }
        else if (availableLv > 0 && beginHp >= maxHp
            && stationType == (int)MapAllianceBuildStationType.Station)//Stationing
        {
            return AllianceBuildState.Stationing;
        }
        return AllianceBuildState.None;
    }

    public static float GetSpeed(int stationType, int buildState, slg.protocol.MapAllianceBuildDTO build, int hpMax)
    {
        float speed = 0;
        // Speed is hp per time unit over the build's time window. Repairing from 400 to hpMax 1000
        // between times 100 and 400 gives 600 / 300 = 2.
        if (stationType == 1
            || buildState == AllianceBuildState.Stationing)
        {
            speed = 0;
        }
        else if (build.endTime - build.beginTime <= 0)
        {
            speed = 0;
        }
        else if (buildState == AllianceBuildState.Destroying)
        {
            // When destroying, the remaining hp is drained over the window.
            speed = (float)build.hpNow / (build.endTime - build.beginTime);
        }
        else
        {
            speed = (float)(hpMax - build.hpNow) / (build.endTime - build.beginTime);
        }
        return speed;
    }

    public static int GetCurrentHp(float hpSpeed, int beginHp, int beginTime, int buildState)
    {
        // Hp is extrapolated linearly from beginHp at beginTime. Speed 2, beginHp 400 and 50
        // elapsed give 500 while repairing, or 300 while destroying. No clamping is applied.
        if (buildState == AllianceBuildState.Destroying)
        {
            return beginHp - (int)(hpSpeed * (DatabaseManager.SysTime - beginTime));
        }
        return beginHp + (int)(hpSpeed * (DatabaseManager.SysTime - beginTime));
    }

    public static void RemoveAllTerritoryRange()
    {
        TerritoryDic.Clear();
    }

    public static void UpdataTerritoryRange(int id, int posX, int posY, int type, bool isRemove)
    {
        if (isRemove)
        {
            TerritoryDic.Remove(id);
            return;
        }

        List<int> tTerrRange;
        // If the centre cell is unchanged, the stored range is kept and not rebuilt.
        if (TerritoryDic.TryGetValue(id, out tTerrRange) && tTerrRange[0] == MapUtils.P2V(posX, posY))
        {
            return;
        }

        int[] tRangeArr;
        // Even and odd posX use different offset tables. The base uses the tables ending in 3, and
        // the flag uses those ending in 2.
        if (type == AllianceBuildType.AllianceBuildingBase)
        {
            tRangeArr = posX % 2 == 0 ? HexUtils.even3 : HexUtils.radix3;
        }
        else if (type == AllianceBuildType.AllianceBuildingFlag)
        {
            tRangeArr = posX % 2 == 0 ? HexUtils.even2 : HexUtils.radix2;
        }
        else
        {
            // Other types return here, and any earlier range stored for this id stays unchanged.
            return;
        }

        tTerrRange = new List<int>();
        tTerrRange.Add(MapUtils.P2V(posX, posY));
        int tOffX, tOffY, tOffSum;

        // The tables hold (dx, dy) pairs. The (0, 0) pair is skipped because the centre was
        // already added first.
        for (int i = 0; i < tRangeArr.Length; i += 2)
        {
            if (tRangeArr[i] == 0 && tRangeArr[i + 1] == 0)
            {
                continue;
            }
            tOffX = posX + tRangeArr[i];
            tOffY = posY + tRangeArr[i + 1];
            tOffSum = MapUtils.P2V(tOffX, tOffY);
            tTerrRange.Add(tOffSum);
        }

        TerritoryDic[id] = tTerrRange;
    }

    public static bool IsMyCastleInTerritory()
    {
        int tPos = MapUtils.P2V(DatabaseManager.PlayerDatabase.Player.posX, DatabaseManager.PlayerDatabase.Player.posY);

        // The centre cells are included, so a castle standing on a building's own cell also
        // counts.
        foreach (List<int> item in TerritoryDic.Values)
        {
            if (item.Contains(tPos))
            {
                return true;
            }
        }
        return false;
    }
}
