/*
 * Keeps the client-side record of a player's city buildings and answers queries about them, using
 * static building, grid, amount and age configs that the constructor loads once. Server DTOs come
 * in through SetBuildings and SetBuilding and through the response and push handlers. These keep
 * two maps in step: building id to BuildingData, and grid id to building id. Timer callbacks
 * registered for the building timer type copy progress onto the matching building and clear it on
 * completion or cancel. Build and upgrade requests first check the queue and resource shortfalls,
 * and their results return through the handlers, which refresh UI, sound and guide state.
 */
using System.Collections.Generic;
using slg.protocol;

public class BuildingDatabase
{
    /// <summary>
    /// Grid config keyed by grid id; GetGridConfig reads the grid type from it and falls back to
    /// Other for unknown ids.
    /// </summary>
    private Dictionary<int, GridConfig> gridDic;  //城建orRes
    /// <summary>
    /// Per building type, the level configs indexed by level: slot 0 holds a null placeholder, so
    /// list[level] is the config of that level.
    /// </summary>
    private Dictionary<eBuildingType, List<BuildingConfig>> typeConfigDic;
    /// <summary>
    /// Cache for GetInitBuild, filled lazily once per grid type and never cleared, not even by
    /// Clear.
    /// </summary>
    private Dictionary<eBuildingGrid, BuildingConfig[]> initBuildDic;
    /// <summary>
    /// Amount config keyed by age; its buildNum maps a building type to how many of that type may
    /// exist in that age.
    /// </summary>
    private Dictionary<int, BuildingAmountConfig> amountDic;
    /// <summary>
    /// Age visuals keyed by building type as int, holding per-age icon and resource name arrays
    /// indexed by age.
    /// </summary>
    private Dictionary<int, BuildingAgeConfig> buildingAgeDic;

    /// <summary>
    /// Keyed by building id. SetBuilding keeps the same instance for an id across updates, so
    /// references held elsewhere see the new data.
    /// </summary>
    private Dictionary<int, BuildingData> buildingDic;  //建筑
    /// <summary>
    /// Keyed by grid id, with the building id standing on that grid as value. BuildingRemovePush
    /// and BuildingSwapResponse update it together with buildingDic.
    /// </summary>
    private Dictionary<int, int> buildGridDic;  //建筑对应格子

    /// <summary>
    /// Built once in the constructor from a parameter string and kept by Clear;
    /// GetSuperLevelBuilding falls back to it when no real building of a type exists.
    /// </summary>
    public List<BuildingData> otherBuildings;  //其他建筑，用配表解析出来的
    /// <summary>
    /// Set by SetBuildings from GetSuperLevelBuilding(Castle), so it may be an entry of
    /// otherBuildings when no castle came from the server.
    /// </summary>
    private BuildingData castleBuilding;  //缓存城堡数据

    /// <summary>
    /// Compared in TimerTaskComplete to decide whether the open BuildingView belongs to the
    /// finished building and should be hidden.
    /// </summary>
    public int operateBuildID;
    public bool isChangeBuild;

    public eBuildingType soundBuilding; //播放音效的建筑地址，用于点击音效播放
    /// <summary>
    /// jumpBuilding, jumpBuildIsBuilding and jumpBuildIsUpgrade form one pending jump; CheckJump
    /// sends it only when all three are set, then resets them.
    /// </summary>
    public eBuildingType jumpBuilding;
    public object jumpBuildIsBuilding;
    public object jumpBuildIsUpgrade;
    public int jumpGridId;  //点击跳转
    public object jumpGridParam;
    public bool jumpLockGrid;
    public GridData gridData;

    public bool isBuildingUnlock;
    /// <summary>
    /// Read by GetBuildingAgeRes to pick the previous age's resource name instead of the current
    /// one.
    /// </summary>
    public bool isLoadOldAgeRes;  //是否加载老时代的资源
    public int freeTime;


    public BuildingDatabase()
    {
        // Configs are fetched before the derived tables are built, because InitBuildingConfig and
        // InitOtherBuilding run below and GetInitBuild reads the parameters later.
        gridDic = ConfigManager.Instance.GetConfig<int, GridConfig>(false);
        amountDic = ConfigManager.Instance.GetConfig<int, BuildingAmountConfig>(false);
        buildingAgeDic = ConfigManager.Instance.GetConfig<int, BuildingAgeConfig>(false);

        typeConfigDic = new Dictionary<eBuildingType, List<BuildingConfig>>();
        buildingDic = new Dictionary<int, BuildingData>();
        buildGridDic = new Dictionary<int, int>();
        otherBuildings = new List<BuildingData>();

        initBuildDic = new Dictionary<eBuildingGrid, BuildingConfig[]>();

        InitBuildingConfig();
        InitOtherBuilding();

        // Registers the four timer callbacks for the building timer type; Clear does not
        // unregister them, so they stay active for the lifetime of this object.
        TimerTaskManager.Instance.AddCallBack((int)slg.protocol.TimerTaskType.BUILDING, TimerTaskComplete,
            TimerTaskChange, TimerTaskSpeedUp, TimerTaskCancel);   
    }

    //设置建筑数据集合
    public void SetBuildings(List<slg.protocol.BuildingDTO> list)
    {
        // A null list leaves everything unchanged, including castleBuilding; a non-null list
        // updates or inserts each DTO and then recomputes the castle cache.
        if (list != null)
        {
            for (int i = 0, max = list.Count; i < max; i++)
            {
                SetBuilding(list[i]);
            }

            // Recomputed after every batch, so a castle level change from any push is reflected in
            // CastleBuilding.
            castleBuilding = GetSuperLevelBuilding(eBuildingType.Castle);
        }
    }

    //设置建筑数据
    public BuildingData SetBuilding(BuildingDTO data)
    {
        BuildingData building;
        // Inserts on first sight of an id and otherwise reuses the existing object, so UI holding
        // the BuildingData keeps a live reference.
        if (!buildingDic.TryGetValue(data.id, out building))
        {
            building = new BuildingData();
            buildingDic.Add(data.id, building);
        }
        building.SetBuilding(data);

        // Overwrites whatever building id was mapped to this grid; an earlier grid of the same
        // building is not removed here.
        buildGridDic[data.gridId] = data.id;

        return building;
    }

    //通过格子id查询正常建筑
    public BuildingData GetBuildingByGid(int gridId)
    {
        int buildId;
        if (buildGridDic.TryGetValue(gridId, out buildId))
        {
            // May still return null if the grid map names an id that buildingDic no longer holds.
            return GetBuildingByBid(buildId);
        }
        return null;
    }

    //通过建筑id查询建筑数据
    public BuildingData GetBuildingByBid(int bid)
    {
        BuildingData building;
        buildingDic.TryGetValue(bid, out building);
        return building;
    }

    //通过类型查找建筑
    public BuildingData GetBuildingByType(eBuildingType type)
    {
        // Returns the first building of the type met in dictionary enumeration that is not still
        // under construction; with several matches, which one is returned is not ordered by level.
        foreach (BuildingData building in buildingDic.Values)
        {
            if (building.buildingType == type && building.state != BuildingState.BUILDING_STATE_BUILDING)
            {
                return building;
            }
        }
        return null;
    }

    //通过类型查找其他建筑
    public BuildingData GetOtherBuilding(eBuildingType type)
    {
        // Matches only the parsed placeholder buildings, never the server buildings.
        for (int i = 0; i < otherBuildings.Count; i++)
        {
            if (otherBuildings[i].buildingType == type)
            {
                return otherBuildings[i];
            }
        }
        return null;
    }

    //查询当前城池的建筑集合（包含等级不为0的城堡）
    public List<BuildingData> GetBuildings()
    {
        // Returns a fresh list, so callers may modify it without touching buildingDic.
        return new List<BuildingData>(buildingDic.Values);
    }

    //获取可收集资源的建筑集合
    public List<BuildingData> GetHarvestResBuildings()
    {
        List<BuildingData> list = new List<BuildingData>();
        foreach (BuildingData building in buildingDic.Values)
        {
            // IsHarvest is decided by BuildingData; this only collects the buildings where it is
            // true.
            if (building.IsHarvest)
            {
                list.Add(building);
            }
        }
        return list;
    }

    //通过类型查询建筑集合
    public List<BuildingData> GetBuildingsByType(eBuildingType type)
    {
        List<BuildingData> list = new List<BuildingData>();
        foreach (BuildingData building in buildingDic.Values)
        {
            if (building.buildingType == type)
            {
                list.Add(building);
            }
        }
        return list;
    }

    //通过类型查询建筑数量
    public int GetBuildingCount(eBuildingType type)
    {
        int cnt = 0;
        foreach (BuildingData building in buildingDic.Values)
        {
            if (building.buildingType == type)
            {
                cnt++;
            }
        }
        return cnt;
    }

    //查询是否存在类型的建筑
    public bool HasBuildingType(eBuildingType type)
    {
        foreach (BuildingData building in buildingDic.Values)
        {
            if (building.buildingType == type)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks only the grid map, so a building whose removal is still in progress counts as present
    /// until BuildingRemovePush.
    /// </summary>
    public bool HasBuilding(int gridId)
    {
        return buildGridDic.ContainsKey(gridId);
    }

    //获取建筑类型的最高等级的建筑
    public BuildingData GetSuperLevelBuilding(eBuildingType type)
    {
        BuildingData building = null;
        foreach (BuildingData item in buildingDic.Values)
        {
            if (item.buildingType == type)
            {
                // The first match is always taken; after that, barracks types and other types use
                // different tie rules.
                if (building == null)
                {
                    building = item;
                }
                else if (building.buildingType == eBuildingType.BarracksInfantry
                    || building.buildingType == eBuildingType.BarracksBow || building.buildingType == eBuildingType.BarracksCavalry
                    || building.buildingType == eBuildingType.BarracksArtillery || building.buildingType == eBuildingType.BarracksTank)
                {
                    // For the barracks types the level is not compared: a building that is
                    // training is replaced by one that is not, so the result prefers an idle
                    // barracks. Example: barracks A (training, level 9) seen first, then B (idle,
                    // level 3) gives B.
                    if (TrainShare.IsTraining(building.id) && !TrainShare.IsTraining(item.id))
                    {
                        building = item;
                    }
                }
                else if (building.level < item.level)
                {
                    building = item;
                }
            }
        }

        if (building == null)
        {
            // The loop does not break, so when several placeholders share the type the last one
            // wins.
            for (int i = 0; i < otherBuildings.Count; i++)
            {
                if (otherBuildings[i].buildingType == type)
                {
                    building = otherBuildings[i];
                }
            }
        }

        return building;
    }

    //建筑资源时间可加速
    public BuildingData GetCanIncreaseBuilding(eBuildingType type)
    {
        BuildingData building = null;
        foreach (BuildingData item in buildingDic.Values)
        {
            // Only buildings whose resource boost has already run out (resSpeedUpTime before the
            // current system time) can get a new one; among them the highest level wins.
            if (item.buildingType == type
                && item.resSpeedUpTime < DatabaseManager.SysTime)
            {
                if (building == null)
                {
                    building = item;
                }
                else if (building.level < item.level)
                {
                    building = item;
                }
            }
        }
        return building;
    }

    //获取当前建筑能够建出的数量
    public int GetCurrentBuildingAmount(int buildingType)
    {
        // Amount for the current age; 0 when the age or type has no entry.
        return GetBuildingAmount(buildingType, AgeChangeShare.currentAge);
    }

    //获取某时代能够建出的建筑数量
    private int GetBuildingAmount(int buildingType, int ageLv)
    {
        int amount = 0;
        BuildingAmountConfig amountConfig;
        if (amountDic.TryGetValue(ageLv, out amountConfig))
        {
            // TryGetValue leaves amount at 0 when the type is not listed for that age.
            amountConfig.buildNum.TryGetValue(buildingType, out amount);
        }
        return amount;
    }

    //可升级的建筑
    public BuildingData GetCanUpgradeBuild()
    {
        // Returns the first building below this level met in dictionary order; no config is
        // consulted here.
        int maxLv = 30;
        foreach (BuildingData building in buildingDic.Values)
        {
            if (building.level < maxLv)
            {
                return building;
            }
        }
        return null;
    }

    //获取兵营容量
    public int GetWigwamArmyCount()
    {
        // The base capacity comes from the "initialTraining" parameter, which int.Parse requires
        // to be a plain integer. Each Wigwam then adds its parameter[0][1]. Example: base 1000
        // plus two Wigwams with 500 each gives 2000.
        int armyCount = int.Parse(DatabaseManager.PlayerDatabase.GetParameter("initialTraining"));
        foreach (BuildingData building in buildingDic.Values)
        {
            if (building.buildingType == eBuildingType.Wigwam)
            {
                armyCount += building.config.parameter[0][1];
            }
        }
        return armyCount;
    }

    public int GetWigwamChainBonus()
    {
        int bonus = 0;
        int cnt = GetBuildingCount(eBuildingType.Wigwam);

        // The bonus applies only from 9 Wigwams up and then sums every Wigwam's parameter[0][1].
        // Example: 8 Wigwams give 0, while 9 Wigwams with 200 each give 1800.
        if (cnt >= 9)
        {
            foreach (BuildingData building in buildingDic.Values)
            {
                if (building.buildingType == eBuildingType.Wigwam)
                {
                    bonus += building.config.parameter[0][1];
                }

            }
        }
        return bonus;
    }

    public BuildingData CastleBuilding
    {
        get { return castleBuilding; }
    }
    #region func

    private void InitBuildingConfig()
    {
        List<BuildingConfig> configList = ConfigManager.Instance.GetConfig<BuildingConfig>();
        // List position stands for the level, so the configs of a type must arrive sorted by level
        // with no gaps: the first config becomes level 1, the second level 2, and so on.
        for (int i = 0, max = configList.Count; i < max; i++)
        {
            BuildingConfig config = configList[i];
            eBuildingType type = (eBuildingType)config.buildingType;

            List<BuildingConfig> list;
            if (!typeConfigDic.TryGetValue(type, out list))
            {
                list = new List<BuildingConfig>();
                // The null in slot 0 lets GetBuildConfig index by level directly; level 0
                // therefore yields null.
                list.Add(null);
                typeConfigDic.Add(type, list);
            }
            list.Add(config);
        }
    }

    //读其他建筑配置 OtherBuildingConfig
    private void InitOtherBuilding()
    {
        BuildingData building;

        string parameterValue = DatabaseManager.PlayerDatabase.GetParameter("OtherBuildingConfig");
        string[] param = null;
        // The parameter is a comma-separated list of building type numbers, one placeholder
        // building per entry.
        ShareUtils.String2Array(parameterValue, ConfigManager.Comma, ref param);

        for (int i = 0, max = param.Length; i < max; i++)
        {
            // Grid ids are assigned 1, 2, 3… by position in the parameter, not taken from any grid
            // config.
            building = new BuildingData
            {
                gridId = i + 1
            };

            // int.Parse requires each entry to be a plain integer; the type is the only data these
            // buildings get here.
            building.SetOtherBuilding((eBuildingType)int.Parse(param[i]));

            otherBuildings.Add(building);
        }
    }

    //根据格子类型获得格子表id
    public eBuildingGrid GetGridConfig(int id)
    {
        GridConfig config;
        if (gridDic.TryGetValue(id, out config))
        {
            // Returns the grid type of the config entry, as an eBuildingGrid.
            return (eBuildingGrid)config.gridType;
        }

        return eBuildingGrid.Other;
    }

    //获取配置表中等级相应的建筑配置信息,若没有返回空
    public BuildingConfig GetBuildConfig(eBuildingType type, int level)
    {
        List<BuildingConfig> list = GetBuildConfigs(type);
        // Example: a type with configs for levels 1 to 3 has Count 4; level 3 returns the third
        // config, level 4 returns null, which marks the maximum level.
        if (list != null && list.Count > level)
        {
            return list[level];
        }

        return null;
    }

    //获取建筑所有等级配置
    public List<BuildingConfig> GetBuildConfigs(eBuildingType type)
    {
        List<BuildingConfig> list;
        typeConfigDic.TryGetValue(type, out list);
        // Null when the type has no configs at all.
        return list;
    }

    //读取cityGridOrder或者resGridOrder（gridType = 2 原始建筑）建筑数据
    public BuildingConfig[] GetInitBuild(eBuildingGrid gridType)
    {
        BuildingConfig[] configs;
        // Built on first request per grid type and reused afterwards.
        if (!initBuildDic.TryGetValue(gridType, out configs))
        {
            eBuildingType buildType;
            int[] array = null;
            // Fea grids read "cityGridOrder"; every other grid type reads "resGridOrder".
            string ds = gridType == eBuildingGrid.Fea ? "cityGridOrder" : "resGridOrder";
            string str = DatabaseManager.PlayerDatabase.GetParameter(ds);
            ShareUtils.String2Ints(str, ConfigManager.Comma, ref array);
            int max = array.Length;
            configs = new BuildingConfig[max];
            for (int i = 0; i < array.Length; i++)
            {
                buildType = (eBuildingType)array[i];
                // Each entry gets the level-1 config of its type; the array position matches the
                // order in the parameter string.
                BuildingConfig config = GetBuildConfig(buildType, 1);
                if (config == null)
                {
                    // A missing config is logged but still stored as null, so callers must allow
                    // null slots.
                    GameUtils.LogError("cityGridOrder 配表解析出错");
                }

                configs[i] = config;
            }
            initBuildDic.Add(gridType, configs);
        }
        return configs;
    }
    #endregion


    #region 建筑建造、升级判断
    //建筑开放条件判断
    public bool IsBuildCondition(BuildingConfig config)
    {
        // The age check comes first: a config whose condition age lies ahead of the current age
        // fails no matter what buildings exist.
        if (config.condition <= AgeChangeShare.currentAge)
        {
            if (config.limit == null) //不需要前置建筑
            {
                return true;
            }
            else //需要前置建筑
            {
                // Each limit row is [building type, minimum level]; a row is met when any building
                // of that type has at least that level.
                int max = config.limit.Length;
                bool[] isArr = new bool[max];
                for (int j = 0; j < max; j++)
                {
                    int bType = config.limit[j][0];
                    int bLv = config.limit[j][1];
                    foreach (BuildingData building in buildingDic.Values)
                    {
                        if ((int)building.buildingType == bType && building.level >= bLv)
                        {
                            isArr[j] = true;
                        }
                    }
                }

                // All rows must be met. The flag starts false, so a non-null limit array with no
                // rows returns false.
                bool isAllCondition = false;
                for (int i = 0; i < max; i++)
                {
                    if (isArr[i])
                    {
                        isAllCondition = true;
                    }
                    else
                    {
                        isAllCondition = false;
                        break;
                    }
                }
                return isAllCondition;
            }
        }
        return false;
    }

    //建筑是否可升级
    public bool IsLevelUp(BuildingData building)
    {
        if (building != null)
        {
            // A building at its top level gets a null next config and so reports false.
            BuildingConfig config = GetBuildConfig(building.buildingType, building.level + 1);  //获取下一等级的config
            if (config != null && IsBuildCondition(config)) //是否满足科技建筑开放条件
            {
                // Only costResource is checked here; costItem is not part of this check.
                return IsBuildExpend(config);
            }
        }
        return false;
    }

    //判断建筑升级资源是否充足
    private bool IsBuildExpend(BuildingConfig config)
    {
        // Each costResource row is [property id, amount]; the check fails on the first property
        // the player has less of.
        if (config.costResource != null)
        {
            int max = config.costResource.Length;
            for (int i = 0; i < max; i++)
            {
                long cost = DatabaseManager.PlayerDatabase.GetPropertyValue((eProperty)config.costResource[i][0]);
                int need = config.costResource[i][1];
                if (cost < need)
                {
                    return false;
                }
            }
        }

        return true;
    }

    //获取建筑升级或重建的缺少的资源和物品
    private void GetBuildExpend(BuildingConfig config, out List<PropertyDTO> propertyList, out ItemDTO itemDTO)
    {
        // Always returns a list, empty when nothing is missing; callers test Count and itemDTO to
        // decide whether to offer a purchase.
        propertyList = new List<PropertyDTO>();
        if (config.costResource != null)
        {
            int max = config.costResource.Length;
            for (int i = 0; i < max; i++)
            {
                int type = config.costResource[i][0];
                long cost = config.costResource[i][1];
                long should = DatabaseManager.PlayerDatabase.GetPropertyValue((eProperty)type);
                if (should < cost)
                {
                    // Adds only the shortfall. Example: cost 500, owned 200 gives an entry of 300.
                    propertyList.Add(DatabaseManager.PlayerDatabase.CreateItem(type, cost - should));
                }
            }
        }

        itemDTO = null;
        if (config.costItem != null)
        {
            int max = config.costItem.Length;
            // costItem is a flat array of pairs [item id, count, item id, count, …], hence the
            // step of 2.
            for (int i = 0; i < max; i += 2)
            {
                ItemData item = DatabaseManager.ItemDatabase.GetItem(config.costItem[i]);
                if (item.Number < config.costItem[i + 1])
                {
                    // itemDTO is overwritten for each short item, so when several items are short
                    // only the last one in the array is reported.
                    itemDTO = DatabaseManager.ItemDatabase.CreateItem(config.costItem[i], config.costItem[i + 1] - item.Number);
                }
            }
        }
    }

    //通过下一个建筑数量 反解出需要城堡等级 没有则为0
    public int GetCastleLvByNextAmount(int buildingType, int currentAmount)
    {
        //第一个返回城堡等级
        if (castleBuilding != null)
        {
            int ageLv = AgeChangeShare.currentAge;
            int cnt = 0;
            // Steps upward from the age after the current one until an age allows more than
            // currentAmount, and returns that age. Example: current age 2, currentAmount 2, age 3
            // allows 2 and age 4 allows 3 gives 4. It returns 0 when no castle is cached or no
            // checked age qualifies.
            while (ageLv <= amountDic.Count)
            {
                ageLv++;
                cnt = GetBuildingAmount(buildingType, ageLv);
                if (cnt > currentAmount)
                {
                    return ageLv;
                }
            }
        }
        return 0;
    }

    //获取建筑当前时代的图片
    public string GetBuildingAgeIcon(eBuildingType type)
    {
        BuildingAgeConfig config;
        if (buildingAgeDic.TryGetValue((int)type, out config))
        {
            // iconAges is indexed by the age number directly, so it needs an entry at every age
            // that can be current.
            return config.iconAges[AgeChangeShare.currentAge];
        }
        return string.Empty;
    }

    public string GetBuildingIconAtlas(eBuildingType type)
    {
        BuildingAgeConfig config;
        if (buildingAgeDic.TryGetValue((int)type, out config))
        {
            return config.iconAtlas;
        }
        return string.Empty;
    }

    //老资源暂时使用前一个时代的资源
    public string GetBuildingAgeRes(eBuildingType type)
    {
        BuildingAgeConfig config;
        if (buildingAgeDic.TryGetValue((int)type, out config))
        {
            // At age 1 there is no earlier age, so the current resource is used even when the flag
            // is set.
            if (isLoadOldAgeRes && AgeChangeShare.currentAge > 1)  //加载上一时代资源
            {
                return config.resAges[AgeChangeShare.currentAge - 1];
            }
            return config.resAges[AgeChangeShare.currentAge];
        }
        return string.Empty;
    }
    #endregion


    #region TimerTask 相关
    private void TimerTaskChange(TimerTaskEntity timerTask)
    {
        // Called when a building timer is created or changed; the building copies its id, end time
        // and total time for countdown and speed-up UI.
        BuildingData building = GetBuildingByBid(timerTask.targetId);
        if (building != null)
        {
            building.timerTaskId = timerTask.id;
            building.endTime = timerTask.endTs;
            building.totalTime = timerTask.totalTime;
            // Runs on every change so the build queue tracks which task now occupies it.
            DatabaseManager.BuildQueueDatabase.SetQueue(timerTask.id);   //每次改变执行者时都需要设置队列事件
        }
    }

    private void TimerTaskSpeedUp(int targetID, bool isComplete)
    {
        if (isComplete)
        {
            // After a completing speed-up the item acceleration view is closed; otherwise it is
            // told the new end time.
            UIManager.Instance.Hide("PropAccView");
        }
        else
        {
            BuildingData build = GetBuildingByBid(targetID);
            if (build != null)
            {
                // The 2 matches the mode value ItemAccBuilding passes when it opens PropAccView.
                Message.Instance.Send(MsgCMD.RefreshPropAccView, 2, build.endTime);
            }
        }
    }

    private void TimerTaskComplete(int targetID)
    {
        BuildingData building = GetBuildingByBid(targetID);
        if (building != null)
        {
            // Any alliance help request tied to this timer is dropped before the timer id is
            // cleared, since the id is needed to find it.
            AllianceHelpShare.RemoveHelpId(building.timerTaskId);

            building.timerTaskId = 0;
            building.endTime = 0;
            CheckBuildingGuide(building);
        }
        // Sent even when no building matched the target id.
        Message.Instance.Send(MsgCMD.GuideJumpBuildingView);

        // The open BuildingView is closed only when it belongs to the building whose timer just
        // finished.
        if (targetID == operateBuildID && UIManager.Instance.IsShow("BuildingView"))
        {
            UIManager.Instance.Hide("BuildingView");
        }
    }

    private void TimerTaskCancel(int targetID)
    {
        // Mirrors TimerTaskComplete's clearing but runs no guide check and sends no UI messages.
        BuildingData building = GetBuildingByBid(targetID);
        if (building != null)
        {
            AllianceHelpShare.RemoveHelpId(building.timerTaskId);

            building.timerTaskId = 0;
            building.endTime = 0;
        }
    }
    #endregion


    #region 建造 + 升级 + 拆除 + 加速 + 道具加速 + 交换建筑位置

    //建造返回
    public void BuildingBuildResponse(int buildingId, bool quick)
    {
        BuildingData building = GetBuildingByBid(buildingId);
        if (building != null)
        {
            Message.Instance.Send(MsgCMD.SetBuilding, building);

            // The construct view is only switched when it is showing; a quick build moves straight
            // to the upgrade view of the new building, a normal one returns to the main view.
            if (UIManager.Instance.IsShow("BuildingConstructView"))
            {
                UIManager.Instance.Hide("BuildingConstructView");

                if (quick) //小黑屋快速建造直接升级界面刷新
                {
                    UIManager.Instance.ShowLua("BuildingUpgradeView", UILayer.Default, false, building);
                }
                else  //否则返回主界面
                {
                    Message.Instance.Send(MsgCMD.MainViewRefresh);
                    UIManager.Instance.ShowLua("MainView", UILayer.Default, false);   //主界面Show
                }
            }

            if (!quick)  //播放建造模型动画
            {
                // The animation flag is set only for normal builds; a quick build completes at
                // once and shows no construction animation.
                building.isPlayBuildingAnim = true;
            }

            // Quick and normal builds play different sound ids.
            SoundManager.Instance.PlaySound(quick ? 307 : 306);
        }
    }

    //升级返回
    public void BuildingUpgradeResponse(int buildingId, bool quick)
    {
        BuildingData building = GetBuildingByBid(buildingId);
        if (building != null)
        {
            Message.Instance.Send(MsgCMD.SetBuilding, building);

            // A quick upgrade that has not reached the top level sends the guide jump for that
            // building; a normal upgrade or one reaching the top level refreshes the city and
            // returns to the main view.
            if (quick && !building.IsMaxLevel) //快速建造除了满级其它都还是走升级流程
            {
                Message.Instance.Send(MsgCMD.GuideJumpBuildingView, building);
            }
            else
            {
                Message.Instance.Send(MsgCMD.CityRefresh);
                UIManager.Instance.Hide("BuildingUpgradeView");

                UIManager.Instance.ShowLua("MainView", UILayer.Default, false);   //主界面Show
            }

            if (!quick)  //播放建造模型动画
            {
                building.isPlayBuildingAnim = true;
            }

            SoundManager.Instance.PlaySound(quick ? 309 : 308);
            // Castle side effects run for both quick and normal upgrades.
            CheckCastleUpgrade(building, quick);
        }
    }

    //拆除建筑请求成功返回
    public void BuildingRemoveResponse(int buildingId)
    {
        BuildingData building = GetBuildingByBid(buildingId);
        if (building != null)
        {
            // The building stays in both maps here; it is only taken out when BuildingRemovePush
            // arrives.
            Message.Instance.Send(MsgCMD.SetBuilding, building);
            Message.Instance.Send(MsgCMD.CityRefresh);

            SoundManager.Instance.PlaySound(311);
            building.isPlayBuildingAnim = true;
        }
    }

    //拆除建筑完成推送
    public void BuildingRemovePush(int buildingId)
    {
        BuildingData building;
        // An id not present is ignored, so a repeated push does nothing.
        if (buildingDic.TryGetValue(buildingId, out building))
        {
            buildingDic.Remove(buildingId);
            buildGridDic.Remove(building.gridId);
            // The grid id is read from the removed object after removal, because the message needs
            // it to clear that grid.
            Message.Instance.Send(MsgCMD.RemoveBuilding, building.gridId);

            SoundManager.Instance.PlaySound(312);
            UIHelper.Tip(string.Format(LanguageManager.Instance.GetLanguage("DestoryComplete"), building.name), true);
        }
    }

    //建筑继续完成推送 建造 升级 交换
    public void BuildingCompletePush(List<BuildingDTO> list, BuildingCompleteType type)
    {
        // An empty list does nothing, which keeps list[0] below in range.
        if (list.Count > 0)
        {
            // Data is applied before any message, so listeners read the completed state.
            SetBuildings(list); //设置新数据
            if (type == BuildingCompleteType.BUILDING_COMPLETE_BUILD) //建造完成
            {
                // Only the first DTO drives messages, tips and sounds; the others are just stored.
                BuildingData building = GetBuildingByBid(list[0].id);
                if (building != null)
                {
                    Message.Instance.Send(MsgCMD.SetBuilding, building);
                    Message.Instance.Send(MsgCMD.BuildingUpLv, building.gridId);

                    UIHelper.Tip(string.Format(LanguageManager.Instance.GetLanguage("ConstructionComplete"), building.name), true);
                    Message.Instance.Send(MsgCMD.GuideClientContinued, 2, building.gridId, 0); //强制完成引导是否继续完成
                    Message.Instance.Send(MsgCMD.GuideClientContinued, 1, building.gridId, 0);
                    SoundManager.Instance.PlaySound(307);
                }
            }
            else if (type == BuildingCompleteType.BUILDING_COMPLETE_UPGRADE) //升级完成
            {
                BuildingData building = GetBuildingByBid(list[0].id);
                if (building != null)
                {
                    Message.Instance.Send(MsgCMD.SetBuilding, building);
                    Message.Instance.Send(MsgCMD.BuildingUpLv, building.gridId);
                    if (building.buildingType != eBuildingType.Castle)
                    {
                        UIHelper.Tip(string.Format(LanguageManager.Instance.GetLanguage("LevelComplete"), building.name), true);
                    }
                    else if (IsCastleLevelCorrespondingAgeLevel(AgeChangeShare.currentAge))
                    {
                        //解决：远古时代（1级）兵营升级时，弹{{name}}升至1级tips，显示不对
                        UIHelper.Tip(string.Format(LanguageManager.Instance.GetLanguage("LevelComplete"), building.name), true);
                    }
                    Message.Instance.Send(MsgCMD.GuideClientContinued, 2, building.gridId, 0);
                    Message.Instance.Send(MsgCMD.GuideClientContinued, 1, building.gridId, 0);
                    SoundManager.Instance.PlaySound(309);
                }

                if (building.type == 1010100)  //城堡等级发生变化要重新刷新资源产量
                {
                    Message.Instance.Send(MsgCMD.BaseCastleChange);
                }
            }
        }
    }


    //升级后相应处理
    private void CheckCastleUpgrade(BuildingData buildingData, bool quick)
    {
        if (buildingData.buildingType == eBuildingType.Castle)
        {
            Message.Instance.Send(MsgCMD.AllianceTerritoryRefresh);
            Message.Instance.Send(MsgCMD.ProgressShowGuideGift, 0);
            // Analytics events are sent only when the SDK is in use and only at castle levels 2, 6
            // and 10.
            if(Global.isUseSdk)
            {
                if (buildingData.level == 2)
                {
                    PlatformManager.platfrom.TrackCoustomEvent("levelup_city");
                }
                if (buildingData.level == 6)
                {
                    PlatformManager.platfrom.TrackCoustomEvent("city_level_6"); 
                }
                if (buildingData.level == 10)
                {
                    PlatformManager.platfrom.TrackCoustomEvent("city_level_10");
                }
            }

            // At castle level 3 while still upgrading, a player with no VIP level who owns either
            // of the two listed items is sent into the accelerator guide.
            if (buildingData.state == BuildingState.BUILDING_STATE_UPGRADING &&  buildingData.level == 3)
            {
                int vipLv = DatabaseManager.BuildQueueDatabase.GetCurVipLevel();
                bool hasProp = DatabaseManager.ItemDatabase.HasItem(1040101) || DatabaseManager.ItemDatabase.HasItem(1040201);
                if (vipLv <= 0 && hasProp)
                {
                    GuideManager.Instance.SetAccwiz(1001);
                }
            }
        }
    }


    //建筑给任务加速进度请求
    public void BuildingSpeedUpRequest(BuildingData buildingData, TimerTaskSpeedUpType type)
    {
        TimerTaskEntity timerTask = TimerTaskManager.Instance.GetTimerTask(buildingData.timerTaskId);
        if (timerTask != null)
        {
            // Free speed-ups go to the server at once with no confirmation.
            if (type == TimerTaskSpeedUpType.FREE)
            {
                Client.Instance.ClientSender.TimerTaskSpeedUpRequest(timerTask.id, type, null);
                return;
            }

            string tips = string.Empty;
            // The tip key follows the building state; in any other state the key stays empty.
            if (buildingData.state == BuildingState.BUILDING_STATE_BUILDING)
            {
                tips = "SpeedUpBuildComplete";
            }
            else if (buildingData.state == BuildingState.BUILDING_STATE_UPGRADING)
            {
                tips = "SpeedUpLevelUpComplete";
            }
            else if (buildingData.state == BuildingState.BUILDING_STATE_REMOVING)
            {
                tips = "SpeedUpDestroyComplete";
            }
            tips = string.Format(LanguageManager.Instance.GetLanguage(tips), buildingData.name);

            // The diamond cost is computed before the dialog opens and passed to it together with
            // the tip.
            int costConfig = DatabaseManager.BuildQueueDatabase.GetBuildQueueAccdDiamond(buildingData);  //读表计算钻石

            // The paid request is only sent from this callback, after the player confirms in
            // CostTipView.
            System.Action okhandle = delegate ()  //钻石确定加速回调函数
            {
                Client.Instance.ClientSender.TimerTaskSpeedUpRequest(timerTask.id, type, null);
            };

            UIManager.Instance.Show("CostTipView");
            Message.Instance.Send(MsgCMD.SpeedUpTip, tips, costConfig, okhandle, false);
        }
    }

    //使用道具加速建筑
    public void ItemAccBuilding(BuildingData buildingData)
    {
        // Without a live timer task there is nothing to accelerate and no view opens.
        TimerTaskEntity timerTask = TimerTaskManager.Instance.GetTimerTask(buildingData.timerTaskId);
        if (timerTask != null)
        {
            //传入造成时间总长、时间剩余、taskID
            UIManager.Instance.ShowLua("PropAccView", UILayer.Pupop, false, 2,
                buildingData.totalTime, buildingData.endTime, timerTask.id, buildingData.id);
        }
    }

    //建造建筑请求
    public bool BuildingBuildRequest(BuildingConfig config, int bType, int areaId, bool isQuick)
    {
        //小黑屋快速建造不消耗
        if (isQuick)
        {
            // Quick builds skip the queue and cost checks and send the request at once.
            Client.Instance.ClientSender.BuildingBuildRequest(bType, areaId, false, isQuick);
            return true;
        }

        //判断是否需要开启vip队列
        if (CheckActiveVipQueue())
        {
            return false;
        }

        List<PropertyDTO> propertyList;
        ItemDTO itemDTO;
        GetBuildExpend(config, out propertyList, out itemDTO);
        // When anything is short, the player is offered the missing resources; its callback
        // repeats the request with the third argument set to true. The method returns false here
        // because nothing was sent yet.
        if (propertyList.Count > 0 || itemDTO != null)
        {
            UIManager.Instance.Show("BuyLackPropertyView", propertyList, itemDTO, new System.Action(delegate ()
            {
                Client.Instance.ClientSender.BuildingBuildRequest(bType, areaId, true, isQuick);
            }));
            return false;
        }
        else
        {
            Client.Instance.ClientSender.BuildingBuildRequest(bType, areaId, false, isQuick);
            return true;
        }
    }

    //升级建筑请求
    public bool BuildingUpgradeRequest(BuildingConfig needConfig, int bid, bool isQuick)
    {
        // Same flow as BuildingBuildRequest but addressed by building id.
        if (isQuick) //小黑屋快速建造不消耗
        {
            Client.Instance.ClientSender.BuildingUpgradeRequest(bid, false, isQuick);
            return true;
        }

        //判断是否需要开启vip队列
        if (CheckActiveVipQueue())
        {
            return false;
        }

        List<PropertyDTO> propertyList;
        ItemDTO itemDTO;
        // needConfig is the config whose costs are checked, so callers pass the config of the
        // target level.
        GetBuildExpend(needConfig, out propertyList, out itemDTO);
        if (propertyList.Count > 0 || itemDTO != null)
        {
            UIManager.Instance.Show("BuyLackPropertyView", propertyList, itemDTO, new System.Action(delegate ()
            {
                Client.Instance.ClientSender.BuildingUpgradeRequest(bid, true, isQuick);
            }));
            return false;
        }
        else
        {
            Client.Instance.ClientSender.BuildingUpgradeRequest(bid, false, isQuick);
            return true;
        }
    }

    //判断是否开启vip队列
    public bool CheckActiveVipQueue()
    {
        // Returns true only when the free queue is busy and the diamond queue is not active; it
        // opens the month card view as a side effect.
        if (DatabaseManager.BuildQueueDatabase.freeQueue.IsBusy //免费队列忙碌 vip队列未开启
            && !DatabaseManager.BuildQueueDatabase.diamondQueue.IsActive)
        {
            UIManager.Instance.ShowLua("ActiveMonthCardView", UILayer.Pupop, false);
            return true;
        }
        return false;
    }

    //建造建筑或者小皇帝成功后
    private void CheckBuildingGuide(BuildingData buildingData)
    {
        int guideStep = GuideManager.Instance.Id;
        // Three fixed guide step and grid pairs advance the guide when the matching building
        // finishes.
        if ((guideStep == 205 && buildingData.gridId == 9301)
            || (guideStep == 306 && buildingData.gridId == 9302)
            || (guideStep == 406 && buildingData.gridId == 9201))
        {
            GuideManager.Instance.Next();
        }
        //建筑升级完成后检测小皇帝引导
        else if (GuideManager.Instance.IsAccwiz && buildingData.gridId == 9101)
        {
            GuideManager.Instance.SetAccwiz(0);
        }
    }

    //建筑换位置返回
    public void BuildingSwapResponse(BuildingSwapResponse res)
    {
        int idFrom = res.buildingIdFrom;
        int idTo = res.buildingIdTo;

        // Despite the names, the response ids are used as grid keys: this reads the building id
        // standing on the source grid. The source grid must hold a building, or the indexer
        // throws.
        int gridIdFrom = buildGridDic[idFrom];  //备份原先格子id
        int idTemp = 0;
        BuildingData refreshData = null;
        BuildingData destoryData = null;
        // An empty target grid leaves the source grid empty; destoryData is then a blank
        // BuildingData that only carries the source grid id, so listeners can clear that grid.
        if (!buildGridDic.TryGetValue(idTo, out idTemp)) //如果目标格子上没有建筑
        {
            buildGridDic.Remove(idFrom);
            destoryData = new BuildingData();  //刷新前回收资源
            destoryData.gridId = idFrom;
        }
        else //如果目标格子上有建筑
        {
            // With a building on the target grid, the two grid entries exchange building ids.
            // Example: grid A holds 5 and grid B holds 7; afterwards A holds 7 and B holds 5.
            buildGridDic[idFrom] = idTemp;
            destoryData = buildingDic[idTemp];
            destoryData.gridId = idFrom;
        }
        buildGridDic[idTo] = gridIdFrom;
        // The moved building is found by its building id and gets the target grid id.
        refreshData = buildingDic[gridIdFrom];
        refreshData.gridId = idTo;

        UIHelper.Tip(LanguageManager.Instance.GetLanguage("BuildChangePosSuccess"), true);
        Message.Instance.Send(MsgCMD.BuildChangePosComplete, refreshData, destoryData); //刷新交换的两个建筑
    }

    #endregion



    //依照传入时代，获取解锁的建筑列表
    public BuildingConfig[] GetUnlockNewBuilding(int age)
    {
        List<BuildingConfig> list = new List<BuildingConfig>();
        // Ages above 6 return an empty array without reading amount configs.
        if (age > 6)
        {
            return list.ToArray();
        }
        Dictionary<int, int> dict = new Dictionary<int, int>();
        //获取上一个时代的解锁情况
        BuildingAmountConfig configLast = null;
        if (amountDic.TryGetValue(age - 1, out configLast))
        {
            foreach (int key in configLast.buildNum.Keys)
            {
                dict.Add(key, configLast.buildNum[key]); //缓存上一个时代的解锁情况
            }
        }

        //获取当前时代解锁情况
        BuildingAmountConfig configCur = null;
        if (amountDic.TryGetValue(age, out configCur))
        {
            foreach (int key in configCur.buildNum.Keys)
            {
                // Four fixed type keys and types with no allowed amount in this age are never
                // reported.
                if (key == 1010100 
                    || key == 1010200 
                    || key == 1010300 
                    || key == 1010400 
                    || configCur.buildNum[key] <= 0) //除去不必要的解锁类型
                {
                    continue;
                }

                // A type counts as newly unlocked when the previous age does not list it or
                // allowed 0 of it. Example: previous 0, current 2 is reported; previous 1, current
                // 2 is not.
                if (!dict.ContainsKey(key) ||  //存在新解锁的类型 || 这两项保证都未解锁情况下的全判断
                    (dict[key] == 0 && dict[key] < configCur.buildNum[key]))  //上一个等级里类型解锁数量为0并且少于当前时代的解锁数量
                {
                    // GetBuildConfig may return null, so the result can hold null entries.
                    list.Add(GetBuildConfig((eBuildingType)key, 1));
                }
            }
        }
        return list.ToArray();
    }

    //新手引导里的跳转
    public void CheckJump()
    {
        // All three fields must be set before the building jump fires; each pending jump is sent
        // once and then cleared.
        if ( jumpBuilding != eBuildingType.None && jumpBuildIsBuilding != null && jumpBuildIsUpgrade != null)
        {
            Message.Instance.Send(MsgCMD.JumpToBuild, (int)jumpBuilding, jumpBuildIsBuilding, jumpBuildIsUpgrade);
            jumpBuilding = eBuildingType.None;
            jumpBuildIsBuilding = null;
            jumpBuildIsUpgrade = null;
        }

        if(jumpGridId != 0)
        {
            Message.Instance.Send(MsgCMD.JumpToGrid, jumpGridId, jumpGridParam);
            jumpGridId = 0;
            jumpGridParam = null;
        }

        if(jumpLockGrid)
        {
            Message.Instance.Send(MsgCMD.JumpLockGrid);
            jumpLockGrid = false;
        }
    }

    public bool IsCastleLevelCorrespondingAgeLevel(int ageLevel)
    {
        if (castleBuilding != null)
        {
            // Without a cached castle the check passes; otherwise it passes when the castle
            // config's condition age is at or below the given age.
            if (castleBuilding.config.condition <= ageLevel)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Resets per-player data and pending jumps, but keeps the configs, the cached init arrays,
    /// otherBuildings and the fields not listed here, such as isLoadOldAgeRes and jumpLockGrid.
    /// </summary>
    public void Clear()
    {
        buildingDic.Clear();
        buildGridDic.Clear();

        castleBuilding = null;
        operateBuildID = 0;
        soundBuilding = eBuildingType.None;
        jumpBuilding = eBuildingType.None;
        jumpBuildIsBuilding = null;
        jumpBuildIsUpgrade = null;
        jumpGridId = 0;
        jumpGridParam = null;
        gridData = null;
    }

    
}
