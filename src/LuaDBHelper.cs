/*
 * Exposes game state as static members that take plain ints, strings, booleans and byte arrays,
 * and nearly all of them forward to a DatabaseManager sub-database, a singleton manager or the
 * platform object. Integer arguments are cast to the matching enum (eBuildingType, eProperty,
 * eItemType, BattleSceneType and others), and returned collections are converted to arrays, so
 * callers only handle primitives, arrays and data objects. A few members hold their own logic:
 * server code parsing, remaining battle time formatting, grid-to-world conversion, monster reward
 * selection and fake property arithmetic. The class keeps no fields, so every call reads the
 * databases as they are at that moment.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using slg;
using protocol = slg.protocol;



public static class LuaDBHelper
{

    #region 公共
    /// <summary>
    /// Forwards DatabaseManager.SysTime as an int. IsBornProtect compares the protection end time
    /// against this same value.
    /// </summary>
    public static int SysTime
    {
        get{
            return DatabaseManager.SysTime;
        }
    }

    public static double SysTimeMS
    {
        get
        {
            return DatabaseManager.SysTimeMS;
        }
    }

    public static string ServerTime
    {
        get
        {
            return DatabaseManager.ServerTime;
        }
    }

    /// <summary>
    /// The int is turned into a DateTime by DatabaseManager.GetDateTime. isHMS true gives the
    /// "yyyy-MM-dd HH:mm:ss" pattern with a 24-hour clock; false gives only year, month and day.
    /// </summary>
    public static string GetDisplayDate(int time, bool isHMS)
    {
        DateTime dt = DatabaseManager.GetDateTime(time);
        return dt.ToString(isHMS ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd");
    }

    /// <summary>
    /// format is a .NET DateTime format string, and an invalid one makes ToString throw a
    /// FormatException.
    /// </summary>
    public static string GetDisplayDateByFormat(int time, string format)
    {
        return DatabaseManager.GetDateTime(time).ToString(format);
    }

    public static string NextDayTime
    {
        get
        {
            return DatabaseManager.NextDayTime;
        }
    }

    public static int GetSceneState()
    {
        // Returns 0 instead of throwing while Global.sceneFSM is null, so callers cannot tell a
        // missing FSM from a state whose value is 0.
        if (Global.sceneFSM != null)
        {
            return Global.sceneFSM.State;
        }
        return 0;
    }

    public static int GetPrevStateScene()
    {
        // Uses the same null fallback to 0 as GetSceneState, but for the previous state.
        if (Global.sceneFSM != null)
        {
            return Global.sceneFSM.PrevState;
        }
        return 0;
    }

    public static void SetSceneState(int state)
    {
        // Needs Global.sceneFSM to be non-null. While the scene is in SceneState.Battle, the
        // requested state is not assigned directly but handed to BattleDatabase.ExitBattleScene.
        // From any other state it is assigned at once.
        if (Global.sceneFSM.State == SceneState.Battle)
        {
            DatabaseManager.BattleDatabase.ExitBattleScene(state);
        }
        else
        {
            Global.sceneFSM.State = state;
        }
    }

    public static float GetCameraScale()
    {
        // Needs Global.sceneCtrl to be non-null, because this getter has no fallback, unlike
        // IsTouch.
        return Global.sceneCtrl.GetScale();
    }

    public static bool IsTouch(float delayTime)
    {
        // Returns true when there is no scene controller; otherwise delayTime is passed straight
        // to the controller's IsTouch.
        if (Global.sceneCtrl != null)
        {
            return Global.sceneCtrl.IsTouch(delayTime);
        }
        return true;
    }

    #region 行军
    public static void MarchRecallRequest(long marchId)
    {
        // Sends the recall at once through the client sender, using the long march id.
        Client.Instance.ClientSender.MarchRecallRequest(marchId);
    }
    #endregion

    public static int ServerCode
    {
        get
        {
            int tmpServerCode = 0;
            // TryParse writes 0 when serverCode is null, empty, non-numeric or outside the int
            // range. So "12" gives 12 while "abc" gives 0, and TryParse's bool result is not
            // checked.
            int.TryParse(ConnectServerManager.Instance.serverCode, out tmpServerCode);
            return tmpServerCode;
        }
    }



    public static string[] GetConfigText(string name)
    {
        // Returns ResourceManager's lines for the config name unchanged.
        return ResourceManager.Instance.GetConfigText(name);
    }

    public static bool Downloading
    {
        get
        {
            return LoadManager.Instance.Downloading;
        }
    }

    public static float BattleTime
    {
        get
        {
            // This is the elapsed battle time kept by BattleUtils, and BattleRemainTime subtracts
            // it from battleMaxTime.
            return BattleUtils.BattleTime;
        }
    }

    //战斗剩余时间
    public static string BattleRemainTime
    {
        get
        {
            // The remainder is clamped at 0 and rounded up to whole seconds before GetTimeMS
            // formats it. For example, a maximum of 180 and an elapsed 100.2 give 79.8, then 80,
            // while any elapsed time past the maximum gives 0.
            float remainTime = (BattleUtils.battleMaxTime - BattleUtils.BattleTime);
            remainTime = remainTime <= 0 ? 0 : remainTime;
            return GameUtils.GetTimeMS(Mathf.CeilToInt(remainTime));
        }
    }
    #endregion

    #region 战斗

    public static void SetMonsterConfigId(int troopConfigId)
    {
        // Passes false as the second argument of SetNpcTroopFormation. GetMonsterConfigId reads
        // troopConfigId back from the same battle database.
        DatabaseManager.BattleDatabase.SetNpcTroopFormation(troopConfigId, false);
    }

    public static int GetMonsterConfigId()
    {
        return DatabaseManager.BattleDatabase.troopConfigId;
    }


    //战斗布阵
    public static void SetSeeFormationData(byte[] datas)
    {
        // The formation bytes are handed over as they are, with no parsing here.
        DatabaseManager.BattleDatabase.SetSeeFormationData(datas);
    }

    /// <summary>
    /// 进入战斗回放场景
    /// </summary>
    public static void PlayBattleRecord(int sceneType, long battleId, long time, int battleVersion, bool leftTeam, long reportId)
    {
        // leftTeam true maps to team 0 and false to team 1. sceneType is cast to BattleSceneType,
        // and a C# enum cast does not check that the int names a defined member, so out-of-range
        // values pass through.
        DatabaseManager.BattleDatabase.PlayBattleRecord((BattleSceneType)sceneType, battleId, time, battleVersion, (eUnitTeam)(leftTeam ? 0 : 1), reportId);
    }

    public static void EnterBattleScene(int battleType, bool hasBuilding)
    {
        // Uses the same unchecked int-to-BattleSceneType cast as PlayBattleRecord.
        DatabaseManager.BattleDatabase.EnterBattleScene((BattleSceneType)battleType, hasBuilding);
    }

    public static void EnterBattleSceneCheckTroop(int battleType, long seeingmarchId, bool hasBuilding)
    {
        DatabaseManager.BattleDatabase.EnterBattleSceneCheckTroop((BattleSceneType)battleType, seeingmarchId, hasBuilding);
    }

    public static void SetCheckTroopData(int battleType, byte[] datas)
    {
        DatabaseManager.BattleDatabase.SetCheckTroopData((BattleSceneType)battleType, datas);
    }

    public static void SetExitSceneViewName(string viewName, UILayer viewLayer, params object[] data)
    {
        // The params array is forwarded as one object[], so the battle database gets the view
        // arguments exactly as given.
        DatabaseManager.BattleDatabase.SetExitSceneViewName(viewName, viewLayer, data);
    }


    public static bool IsShareEnter
    {
        // Reads and writes the battle database's isShareEnter directly, with no other logic.
        get
        {
            return DatabaseManager.BattleDatabase.isShareEnter;
        }
        set
        {
            DatabaseManager.BattleDatabase.isShareEnter = value;
        }
    }

    public static int BattleSceneType
    {
        get
        {
            // Casts the battle database's sceneType enum back to its int value.
            return (int)DatabaseManager.BattleDatabase.sceneType;
        }
    }
    #endregion



    #region 地图

    public static int MapCenterPosX
    {
        get
        {
            // The centre coordinates are read from the map database as stored.
            return DatabaseManager.MapDatabase.mapCenterPosX;
        }
    }

    public static int MapCenterPosY
    {
        get
        {
            return DatabaseManager.MapDatabase.mapCenterPosY;
        }
    }

    public static void SetJumpPositon(int posX, int posY)
    {
        // Only stores the target grid coordinates on the map database; nothing else is moved or
        // requested here.
        DatabaseManager.MapDatabase.mapPosX = posX;
        DatabaseManager.MapDatabase.mapPosY = posY;
    }

    public static MapResConfig GetMapResConfig(int type, int level)
    {
        return DatabaseManager.MapDatabase.GetMapResConfig(type, level);
    }

    public static string GetMapResName(int type, int level)
    {
        return DatabaseManager.MapDatabase.GetMapResName(type, level);
    }

    public static void SetDistanceTips(bool isShow)
    {
        // isDistanceTips is static on the MapDatabase type, so it is set on the class, not through
        // DatabaseManager.MapDatabase.
        MapDatabase.isDistanceTips = isShow;
    }

    public static MapData GetMapData(int x, int y, bool isAll)
    {
        return DatabaseManager.MapDatabase.GetMapData(x, y, isAll);
    }

    public static Vector3 GetMapGridPosition(int posX, int posY)
    {
        // y stays 0, and x and z are filled by HexUtils.GridToWorld. Fields of pos can be passed
        // as out arguments because pos is a local struct variable, not a property.
        Vector3 pos = new Vector3();
        pos.y = 0;
        HexUtils.GridToWorld(posX, posY, out pos.x, out pos.z);
        return pos;
    }

    public static bool IsBlackLand(int posX, int posY)
    {
        return DatabaseManager.MapDatabase.IsBlackLand(posX, posY);
    }

    public static bool IsObstacle(int posX, int posY)
    {
        return DatabaseManager.MapDatabase.IsObstacle(posX, posY);
    }

    public static Vector3 GetSmallMilitaryPos(int wonderId)
    {
        Vector3 configPositon = new Vector3();
        // The list must hold at least three values, used in order as x, y and z; a shorter list
        // makes the indexer throw ArgumentOutOfRangeException.
        List<int> posXY = DatabaseManager.MapDatabase.GetSmallMilitaryPos(wonderId);
        configPositon.x = posXY[0];
        configPositon.y = posXY[1];
        configPositon.z = posXY[2];
        return configPositon;
    }
    #endregion
    #region 玩家
    public static Player GetPlayer()
    {
        return DatabaseManager.PlayerDatabase.Player;
    }

    public static long PlayerId
    {
        get
        {
            // These Player getters and the HasChangedName setter need
            // DatabaseManager.PlayerDatabase.Player to be non-null.
            return DatabaseManager.PlayerDatabase.Player.pid;
        }
    }
    
    public static string PlayerName
    {
        get
        {
            return DatabaseManager.PlayerDatabase.Player.nickName;
        }
    }

    public static string AllianceShortName
    {
        get
        {
            return DatabaseManager.PlayerDatabase.Player.allianceShortName;
        }
    }

    public static bool HasChangedName
    {
        get
        {
            return DatabaseManager.PlayerDatabase.Player.HasChangedName;
        }
        set
        {
            DatabaseManager.PlayerDatabase.Player.HasChangedName = value;
        }
    }

    public static string GetPropertyName(int id)
    {
        return DatabaseManager.PlayerDatabase.GetPropertyName(id);
    }

    public static string GetPropertyIcon(int id)
    {
        return DatabaseManager.PlayerDatabase.GetPropertyIcon(id);
    }

    public static long GetPropertyValue(int propertyType)
    {
        // The int is cast to eProperty without checking that it is a defined member.
        return DatabaseManager.PlayerDatabase.GetPropertyValue((eProperty)propertyType);
    }

    public static string GetParameter(string id)
    {
        return DatabaseManager.PlayerDatabase.GetParameter(id);
    }

    public static PlayerExpConfig GetPlayerExpConfig(int level)
    {
        return DatabaseManager.PlayerDatabase.GetPlayerExpConfig(level);
    }

    public static bool IsSameAlliance(long allianceId)
    {
        return DatabaseManager.PlayerDatabase.IsSameAlliance(allianceId);
    }

    public static bool CheckUpgradeTip()
    {
        return DatabaseManager.PlayerDatabase.CheckUpgradeTip();
    }

    public static protocol.PlayerCount GetPlayerCount(int type)
    {
        return DatabaseManager.PlayerDatabase.GetPlayerCount(type);
    }

    public static bool IsBornProtect()
    {
        // Protection counts only while its end time is strictly later than SysTime. For example,
        // an end time of 1000 gives true at 999 and false at 1000.
        return DatabaseManager.PlayerDatabase.bornProtectEndTime > SysTime;
    }

    public static bool IsProtect()
    {
        return DatabaseManager.PlayerDatabase.IsProtect();
    }

    public static int GetAtkProtectEndTime()
    {
        return DatabaseManager.PlayerDatabase.atkProtectEndTime;
    }

    public static int GetSpyProtectEndTime()
    {
        return DatabaseManager.PlayerDatabase.spyProtectEndTime;
    }

    #region 账号
    public static void OpenPlayerCenter()
    {
        // With the SDK on, the user center is opened with the player's own head icon path, the
        // fixed value 2 and the level as a string. Without the SDK, the game is restarted through
        // ConnectServerManager.ReStartGame(true).
        if (Global.isUseSdk)
        {
            string iconPath = HeadIconManager.Instance.GetMyIconPath();
            PlatformManager.platfrom.OpenUserCenter(iconPath, 2, DatabaseManager.PlayerDatabase.Player.level.ToString());
        }
        else
        {
            ConnectServerManager.Instance.ReStartGame(true);
        }
    }

    public static void OpenPlayerService()
    {
        // Does nothing when the SDK is not in use.
        if (Global.isUseSdk)
        {
            PlatformManager.platfrom.OpenAssist();
        }
    }
    #endregion

    public static bool IsExile()
    {
        return DatabaseManager.PlayerDatabase.IsExile();
    }




    public static void OpenPhoto(bool isPhotograph)
    {
        HeadIconManager.Instance.OpenPhoto(isPhotograph);
    }

    public static long GetPlayerNextIconTime()
    {
        return DatabaseManager.PlayerDatabase.Player.nextIconTime;
    }

    public static void GotoAgeLikeUrl()
    {
        PlatformCommon.OpenComment();
    }
    #endregion

    #region 建筑
    public static int operateBuildID
    {
        get
        {
            // operateBuildID lives on the building database, so every reader of that field sees
            // the value set here.
            return DatabaseManager.BuildingDatabase.operateBuildID;
        }
        set
        {
            DatabaseManager.BuildingDatabase.operateBuildID = value;
        }
    }
    public static void BuildingSpeedUpRequest(BuildingData buildingData)
    {
        // A free building is sped up with USE_ITEM, and any other building with USE_DIAMOND.
        protocol.TimerTaskSpeedUpType speedUpType = buildingData.IsFree ? protocol.TimerTaskSpeedUpType.USE_ITEM : protocol.TimerTaskSpeedUpType.USE_DIAMOND;
        DatabaseManager.BuildingDatabase.BuildingSpeedUpRequest(buildingData, speedUpType);
    }

    public static int GetBuildingCount(int type)
    {
        return DatabaseManager.BuildingDatabase.GetBuildingCount((eBuildingType)type);
    }

    public static BuildingData GetBuildingByBid(int buildId)
    {
        return DatabaseManager.BuildingDatabase.GetBuildingByBid(buildId);
    }

    public static BuildingData GetBuildingByType(int type)
    {
        return DatabaseManager.BuildingDatabase.GetBuildingByType((eBuildingType)type);
    }

    public static BuildingData[] GetBuildingsByType(int type)
    {
        // The int is cast to eBuildingType and the result is converted with ToArray; the other
        // array getters below follow the same pattern.
        return DatabaseManager.BuildingDatabase.GetBuildingsByType((eBuildingType)type).ToArray();
    }

    public static bool HasBuildingType(int type)
    {
        return DatabaseManager.BuildingDatabase.HasBuildingType((eBuildingType)type);
    }

    public static BuildingData GetSuperLevelBuilding(int type)
    {
        return DatabaseManager.BuildingDatabase.GetSuperLevelBuilding((eBuildingType)type);
    }

    public static BuildingConfig GetBuildConfig(int type, int level)
    {
        return DatabaseManager.BuildingDatabase.GetBuildConfig((eBuildingType)type, level);
    }

    public static BuildingConfig[] GetBuildConfigs(int type)
    {
        return DatabaseManager.BuildingDatabase.GetBuildConfigs((eBuildingType)type).ToArray();
    }

    //根据bType得到该建筑总数量
    public static int GetCurrentBuildingAmount(int buildingType)
    {
        // Unlike the neighbouring methods, the building type is passed on as an int with no enum
        // cast.
        return DatabaseManager.BuildingDatabase.GetCurrentBuildingAmount(buildingType);
    }

    public static GridData GetBuildGridData()
    {
        return DatabaseManager.BuildingDatabase.gridData;
    }

    /// <summary>
    /// 通过下一级建筑数量获得王城level
    /// </summary>
    public static int GetCastleLvByNextAmount(int buildingType, int currentAmmount)
    {
        return DatabaseManager.BuildingDatabase.GetCastleLvByNextAmount(buildingType, currentAmmount);
    }

    //获取初始建筑配置
    public static BuildingConfig[] GetInitBuild(eBuildingGrid gridType)
    {
        return DatabaseManager.BuildingDatabase.GetInitBuild(gridType);
    }

    //城堡等级
    public static int CastleBuildingLevel()
    {
        BuildingData buildingData = DatabaseManager.BuildingDatabase.CastleBuilding;
        // Returns 0 when there is no castle building.
        return buildingData != null ? buildingData.level : 0;
    }

    public static string GetBuildingAgeIcon(int type)
    {
        return DatabaseManager.BuildingDatabase.GetBuildingAgeIcon((eBuildingType)type);
    }

    public static string GetBuildingIconAtlas(int type)
    {
        return DatabaseManager.BuildingDatabase.GetBuildingIconAtlas((eBuildingType)type);
    }

    public static string GetBuildingAgeRes(int type)
    {
        return DatabaseManager.BuildingDatabase.GetBuildingAgeRes((eBuildingType)type);
    }

    public static void ItemAccBuilding(BuildingData buildingData)
    {
        DatabaseManager.BuildingDatabase.ItemAccBuilding(buildingData);
    }

    public static bool isChangeBuild
    {
        get
        {
            return DatabaseManager.BuildingDatabase.isChangeBuild;
        }
    }

    //建造免费时间
    public static void SetBuildFreeTime(int time)
    {
        // Only writes freeTime; no request is sent.
        DatabaseManager.BuildingDatabase.freeTime = time;
    }

    //解锁建造界面提示
    public static BuildingConfig[] GetUnlockNewBuilding(int age)
    {
        return DatabaseManager.BuildingDatabase.GetUnlockNewBuilding(age);
    }

    #region 酋长
    public static int GetWigwamArmyCount()
    {
        return DatabaseManager.BuildingDatabase.GetWigwamArmyCount();
    }

    public static int GetWigwamChainBonus()
    {
        return DatabaseManager.BuildingDatabase.GetWigwamChainBonus();
    }
    #endregion
    #endregion

    #region 背包
    #region item装备
    public static ItemConfig GetItemCfg(int itemId)
    {
        return DatabaseManager.ItemDatabase.GetItemCfg(itemId);
    }

    public static string GetItemIcon(ItemConfig config)
    {
        return DatabaseManager.ItemDatabase.GetItemIcon(config);
    }

    public static string GetItemName(ItemConfig config)
    {
        return DatabaseManager.ItemDatabase.GetItemName(config);
    }

    public static string GetItemDes(ItemConfig config)
    {
        return DatabaseManager.ItemDatabase.GetItemDes(config);
    }

    public static string GetItemFrontSpr(ItemConfig config)
    {
        return DatabaseManager.ItemDatabase.GetItemFrontSpr(config);
    }

    public static string GetItemBgSpr(int quality)
    {
        return DatabaseManager.ItemDatabase.GetItemBgSpr(quality);
    }

    public static string GetItemFrontBgSpr(int quality)
    {
        return DatabaseManager.ItemDatabase.GetItemFrontBgSpr(quality);
    }

    public static string GetItemFrontText(ItemConfig config)
    {
        return DatabaseManager.ItemDatabase.GetItemFrontText(config);
    }

    public static ItemData GetItem(int itemId)
    {
        return DatabaseManager.ItemDatabase.GetItem(itemId);
    }

    public static bool HasItem(int itemId)
    {
        return DatabaseManager.ItemDatabase.HasItem(itemId);
    }

    public static bool HasItemType(int itemType)
    {
        // Casts to eItemType and calls HasType on the item database.
        return DatabaseManager.ItemDatabase.HasType((eItemType)itemType);
    }

    public static ItemData[] GetItemsByType(int itemType)
    {
        return DatabaseManager.ItemDatabase.GetItemsByType((eItemType)itemType).ToArray();
    }

    public static ItemConfig[] GetItemConfigByType(int itemType)
    {
        return DatabaseManager.ItemDatabase.GetItemCfgByType((eItemType)itemType).ToArray();
    }

    public static string GetPropertyItemIcon(int resType)
    {
        return DatabaseManager.ItemDatabase.GetPropertyItemIcon((eProperty)resType);
    }

    public static int GetItemPrice(int itemId)
    {
        return DatabaseManager.ItemDatabase.GetItemPrice(itemId);
    }

    public static ItemData[][] GetPropBarDatas()
    {
        // Returns the item database's jagged array as given.
        return DatabaseManager.ItemDatabase.GetPropBarDatas();
    }

    public static ItemData[][] GetShowTypePropBarDatas(int type)
    {
        return DatabaseManager.ItemDatabase.GetShowTypePropBarDatas(type);
    }

    public static void SetItemsOld()
    {
        DatabaseManager.ItemDatabase.SetItemsOld();
    }

    public static void ClickItem(ItemData itemData)
    {
        DatabaseManager.ItemDatabase.ClickItem(itemData);
    }

    public static int GetItemNum(int itemId)
    {
        return DatabaseManager.ItemDatabase.GetItemNum(itemId);
    }
    #endregion
    #endregion

    #region 建造队列数据
    public static BuildQueueData GetFreeQueue()
    {
        // The free and diamond queues are read straight from fields of the build queue database.
        return DatabaseManager.BuildQueueDatabase.freeQueue;
    }

    public static BuildQueueData GetDiamondQueue()
    {
        return DatabaseManager.BuildQueueDatabase.diamondQueue;
    }


    public static bool IsIdle()
    {
        return DatabaseManager.BuildQueueDatabase.IsIdle;
    }

    //type BuildingQueueType
    public static BuildQueueData GetBuildQueue(int type)
    {
        // The int is cast to slg.protocol.BuildingQueueType.
        return DatabaseManager.BuildQueueDatabase.GetQueue((slg.protocol.BuildingQueueType)type);
    }

    public static int GetBuildQueueAccdDiamond(BuildingData buildingData)
    {
        return DatabaseManager.BuildQueueDatabase.GetBuildQueueAccdDiamond(buildingData);
    }

    /// <summary>
    /// 正在建造这个象形建筑
    /// </summary>
    /// <param name="builingType"></param>
    /// <returns></returns>
    public static bool IsConstructionThisBuild(int builingType)
    {
        return DatabaseManager.BuildQueueDatabase.IsConstructionThisBuild((eBuildingType)builingType);
    }
    #endregion

    #region  BuildingTipData
    public static void SetHospitalTime(bool state, string icon, int startTime, int endTime)
    {
        // state false clears hospitalTime to null. state true replaces it with a new
        // BuildingTimeData built from icon and the two times.
        DatabaseManager.BuildingTipDatabase.hospitalTime = state ? new BuildingTimeData()
        {
            icon = icon,
            startTime = startTime,
            endTime = endTime
        } : null;
    }

    public static void SetHospitalPao(bool state)
    {
        DatabaseManager.BuildingTipDatabase.isHospitalPao = state;
    }

    public static void SetWallPao(bool state)
    {
        // Writes the isSetWall flag.
        DatabaseManager.BuildingTipDatabase.isSetWall = state;
    }

    public static void SetWallRepairPao(bool state)
    {
        DatabaseManager.BuildingTipDatabase.isWallRepair = state;
    }

    public static void SetRecruitPao(bool state)
    {
        DatabaseManager.BuildingTipDatabase.isRecruitPao = state;
    }

    public static void SetWallFire(bool state)
    {
        DatabaseManager.BuildingTipDatabase.isWallFire = state;
    }

    public static void SetUnderAttack(bool state)
    {
        DatabaseManager.BuildingTipDatabase.IsUnderAttack = state;
    }

    public static void SetActivityCouldGetAward(bool couldGet)
    {
        // The reward and idle flags are always set opposite each other, so exactly one of them is
        // true after the call.
        DatabaseManager.BuildingTipDatabase.isActivityRewardPao = couldGet;
        DatabaseManager.BuildingTipDatabase.isActivityIdlePao = !couldGet;
    }

    public static void SetRankCouldGetAward(bool couldUp)
    {
        // Sets the same kind of paired flags as SetActivityCouldGetAward: rank reward and rank
        // idle always take opposite values.
        DatabaseManager.BuildingTipDatabase.isRankPao = couldUp;
        DatabaseManager.BuildingTipDatabase.isRankIdlePao = !couldUp;
    }

    public static void SetExpeditionUnlock(bool isUnlock)
    {
        // The stored flag is the inverse of the argument, so unlocking clears isExpeditionLockPao.
        DatabaseManager.BuildingTipDatabase.isExpeditionLockPao = !isUnlock;
    }

    #region shop
    public static ShopConfig[] GetShopConfigs()
    {
        // The Values of the int-keyed ShopConfig table are copied into a new List and then into a
        // new array. The result keeps the order in which Values enumerates, and false is passed to
        // GetConfig as given.
        List<ShopConfig> configs = new List<ShopConfig>(ConfigManager.Instance.GetConfig<int, ShopConfig>(false).Values);
        return configs.ToArray();
    }

    public static ShopQuickConfig[] GetQuickShopConfigs()
    {
        // The ShopQuickConfig collection is converted with ToArray.
        return ConfigManager.Instance.GetConfig<ShopQuickConfig>().ToArray();
    }
    #endregion


    #endregion

    #region  BuildingResData
    public static void UseSkillHarvest(int hour)
    {
        // The first argument to UseSkillHarvest is always true; only the hour count comes from the
        // caller.
        DatabaseManager.BuildingResDatabase.UseSkillHarvest(true, hour);
    }
    public static void ResourceBuildingReapRequest(BuildingData buildingData)
    {
        DatabaseManager.BuildingResDatabase.ResourceBuildingReapRequest(buildingData);
    }

    public static void Increase(BuildingData buildingData, bool isDiamond)
    {
        DatabaseManager.BuildingResDatabase.Increase(buildingData, isDiamond);
    }

    public static int GetAmmo(int bid)
    {
        // The ammo methods go to the tower database and are keyed by building id.
        return DatabaseManager.TowerDatabase.GetAmmo(bid);
    }

    public static int GetLackAmmo(int bId)
    {
        return DatabaseManager.TowerDatabase.GetLackAmmo(bId);
    }

    public static int AddAmmoCostGold(int bId, bool isAll)
    {
        // Returns the gold cost the tower database computes for the same bId and isAll pair that
        // OnClickAddAmmo accepts.
        return DatabaseManager.TowerDatabase.AddAmmoCostGold(bId, isAll);
    }

    public static void OnClickAddAmmo(int bId, bool isAll)
    {
        DatabaseManager.TowerDatabase.OnClickAddAmmo(bId, isAll);
    }

    #endregion


    #region MarchData
    public static bool IsArmyHelp(int posX, int posY)
    {
        return DatabaseManager.MarchDatabase.IsArmyHelp(posX, posY);
    }

    public static bool IsPlayerGoto(int posX, int posY)
    {
        return DatabaseManager.MarchDatabase.IsPlayerGoto(posX, posY);
    }

    public static MarchData GetMarchData(int posX, int posY)
    {
        return DatabaseManager.MarchDatabase.GetMarchData(posX, posY);
    }

    public static bool IsMyOrAllianceArmy(MarchData marchData)
    {
        return DatabaseManager.MarchDatabase.IsMyOrAllianceArmy(marchData);
    }

    public static void SetMarchQueue(int num)
    {
        // The queue count is stored before MsgCMD.MarchQueue is sent, so listeners reacting to the
        // message read the new value.
        DatabaseManager.MarchDatabase.marchQueue = num;
        Message.Instance.Send(MsgCMD.MarchQueue);
    }
    #endregion

    #region 怪物

    public static int GetGvETroopId(int mapMonsterType, int level)
    {
        // Levels below 1 are raised to 1, so 0 or -3 become 1. A missing NpcMapGvEConfig yields
        // troop id 0.
        level = level < 1 ? 1 : level;
        NpcMapGvEConfig npcMapGVEConfig = BattleConfigStore.Instance.GetNpcMapGvEConfig(mapMonsterType, level);
        if (npcMapGVEConfig != null)
        {
            return npcMapGVEConfig.troop;
        }
        return 0;
    }

    public static string GetMonsterReward(MapMonsterData mapMonsterData, int level)
    {
        // Only boss grids and activity-monster grids have a reward here. Any other grid type, or a
        // boss with no config, returns an empty string.
        if (mapMonsterData.gridType == slg.protocol.MapGridType.MAP_GRID_TYPE_BOSS)
        {
            // Level is clamped to at least 1 as in GetGvETroopId, and the config is looked up by
            // the monster's GvEType.
            level = level < 1 ? 1 : level;
            NpcMapGvEConfig npcMapGVEConfig = BattleConfigStore.Instance.GetNpcMapGvEConfig(mapMonsterData.GvEType, level);
            if (npcMapGVEConfig != null)
            {
                return npcMapGVEConfig.reward;
            }
        }
        else if (mapMonsterData.gridType == slg.protocol.MapGridType.MAP_GRID_TYPE_ACTIVITY_MONSTER)
        {
            // bossType 1 to 3 read the activity boss config, 4 reads the activity NPC config, and
            // any other value returns empty. The level argument is not used on this branch.
            if (mapMonsterData.bossType == 1 || mapMonsterData.bossType == 2 || mapMonsterData.bossType == 3)
            {
                return mapMonsterData.activityBossConfig.reward;
            }
            else if (mapMonsterData.bossType == 4)
            {
                // Joins reward and rewardShow as "reward;rewardShow,0", so "A" and "B" give
                // "A;B,0".
                return string.Format("{0};{1},0", mapMonsterData.activityNpcConfig.reward, mapMonsterData.activityNpcConfig.rewardShow);
            }
        }
        return string.Empty;
    }
    #endregion

    #region 跨服
    public static int GetOwnerServerId()
    {
        return DatabaseManager.ServerListDatabase.myServerId;
    }

    public static void ChangeServer(int serverId)
    {
        DatabaseManager.ServerListDatabase.ChangeServer(serverId);
    }
    #endregion

    #region faq
    public static void OpenFaq()
    {
        if (Global.isUseSdk)
        {
            // Calls the SDK FAQ with null, and does nothing when the SDK is not in use.
            PlatformManager.platfrom.SdkFaq(null);
        }
    }

    public static void HelperCenter(string moduleType)
    {
        // A null or empty module type opens the help center through the parameterless overload;
        // any other string is passed on.
        if (string.IsNullOrEmpty(moduleType))
        {
            FaqManager.Instance.HelperCenter();
        }
        else
        {
            FaqManager.Instance.HelperCenter(moduleType);
        }
    }
    #endregion



    public static int[] GetAllianceWarMyPos()
    {
        // Builds a new two-element array, with myPosX at index 0 and myPosY at index 1.
        int[] pos = new int[] { DatabaseManager.AllianceWarDatabase.myPosX, DatabaseManager.AllianceWarDatabase.myPosY };
        return pos;
    }

    public static void WarQueryMarchResponse(byte[] data)
    {
        // The bytes are deserialized into a WarQueryMarchResponse and stored on the battle
        // database, while the two push handlers below feed the alliance war database.
        protocol.WarQueryMarchResponse response = Packet.Deserialize<protocol.WarQueryMarchResponse>(ref data);
        DatabaseManager.BattleDatabase.SetWarQueryMarchData(response);
    }

    public static void WarStatusChangePush(byte[] data)
    {
        // Deserializes a WarStatusChangePush from the raw bytes and hands it to the alliance war
        // database.
        protocol.WarStatusChangePush push = Packet.Deserialize<protocol.WarStatusChangePush>(ref data);
        DatabaseManager.AllianceWarDatabase.WarStatusChangePush(push);
    }

    public static void WarUpdatedPush(byte[] data)
    {
        protocol.WarUpdatedPush push = Packet.Deserialize<protocol.WarUpdatedPush>(ref data);
        DatabaseManager.AllianceWarDatabase.WarUpdatedPush(push);
    }

    public static bool IsCastleLevelCorrespondingAgeLevel(int level)
    {
        return DatabaseManager.BuildingDatabase.IsCastleLevelCorrespondingAgeLevel(level);
    }

    public static long GetPropertyMaxStorageNum(int propertyId)
    {
        return DatabaseManager.PlayerDatabase.GetPropertyMaxStorageNum(propertyId);
    }

    /// <summary>
    /// 发送队列道具加速激活
    /// </summary>
    public static void SentBuildingQueueDiamondActiveReq()
    {
        DatabaseManager.BuildQueueDatabase.SentActive();
    }
    /// <summary>
    /// 设置领地战斗力怪物消耗
    /// </summary>
    /// <param name="itemId"></param>
    public static void SetBossMonsterSetDown(int itemId)
    {
        DatabaseManager.ItemDatabase.SetBossMonsterSetDown(itemId);
    }
    
    /// <summary>
    /// 设置是否有祈福免费抽取的提示
    /// </summary>
    /// <param name="num"></param>
    public static void SetFreePrayPao(int num)
    {
        // Any count above 0 turns the flag on; 0 or a negative count turns it off.
        DatabaseManager.BuildingTipDatabase.isFreePrayPao = num > 0;
    }

    /// <summary>
    /// 设置玩家数据用于体验
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="value"></param>
    /// <param name="isChange"></param>
	public static void SetFakePlayerProperty(int _type, long value, bool isChange)
    {
        eProperty type = (eProperty)_type;
        if (isChange)
        {
            // isChange true adds value to the current GetPropertyValue result: 500 plus 100 stores
            // 600, and a negative value lowers the amount. isChange false stores value itself, so
            // 100 stays 100.
            DatabaseManager.PlayerDatabase.SetFakeProperty(type, DatabaseManager.PlayerDatabase.GetPropertyValue(type) + value);
        }
        else
        {
            DatabaseManager.PlayerDatabase.SetFakeProperty(type, value);
        }
    }
    /// <summary>
    /// 清除体验数据
    /// </summary>
    /// <param name="type"></param>
	public static void ClearFakePlayerProperty(int type)
    {
        DatabaseManager.PlayerDatabase.ClearFakeProperty((eProperty)type);
    }
}
