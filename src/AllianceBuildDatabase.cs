/*
 * Keeps the client-side state of alliance buildings: static building configs loaded from the
 * config manager, plus the live building instances that server lists deliver to SetData. Helpers
 * read that state to count buildings, pick the highest-level one, find destroyed ones that can be
 * rebuilt, and estimate HP over time. Server acknowledgements for building details, attack status,
 * warehouse access and warehouse interest update fields here and then drive the UI. The
 * parameter-reduction helpers need influenceInfo set by AllianceBuildPlusPush first, and
 * AllianceBuildAttStatusAck needs dispatchAction, confirmAction and selectArmyNum set beforehand.
 */
using Dragon;
using System;
using System.Collections.Generic;
using UnityEngine;

public class AllianceBuildDatabase
{
    //AllianceData
    private Dictionary<int, AllianceBuildData> buildDict;
    /// <summary>
    /// buildDict holds one building per building type. flagDict holds type 1160200 buildings, keyed
    /// by their building key string, so several of them can exist at once.
    /// </summary>
    private Dictionary<string, AllianceBuildData> flagDict;

    /// <summary>
    /// Keyed by buildingType + level, so GetBuildConfigById expects that sum as its id.
    /// </summary>
    private Dictionary<int, AllianceBuildingConfig> configDict;
    /// <summary>
    /// Holds only the level-0 config of each type named in the AllianceBuildingList parameter,
    /// keyed by building type.
    /// </summary>
    public Dictionary<int, AllianceBuildingConfig> firstConfigDict;
    public Dictionary<int, AllianceBuildingAmountConfig> amountConfigDict;

    /// <summary>
    /// Set only by AllianceBuildPlusPush. Getparam and GetRealParam read it without a null check,
    /// so it must arrive before GetConflictCutParam is called.
    /// </summary>
    public AllianceBuildPlusInfo influenceInfo;
    public AllianceBuildDesData buildDesData; // 联盟建筑详情

    public int buildingId;
    bool isSelf = false;
    int iBuildStatus = 0;
    int allianceId = 0;
    int posX, posY;

    private byte[] sBuildKey;
    /// <summary>
    /// Selects what AllianceBuildAttStatusAck does once status comes back: 1 opens the march view,
    /// 2 checks selectArmyNum and runs confirmAction. Any other value does nothing further.
    /// </summary>
    int dispatchAction = 0;
    /// <summary>
    /// Runs at most once per ack. AllianceBuildAttStatusAck clears it right after calling it.
    /// </summary>
    Action confirmAction;
    int selectArmyNum = 0;

    public eWarehouseOperate operate;
    private List<FinanceInfo> warehouseInterestInfos;

    public AllianceBuildDatabase()
    {
        buildDict = new Dictionary<int, AllianceBuildData>();
        flagDict = new Dictionary<string, AllianceBuildData>();
        // 配置id = 建筑类型 + 等级
        configDict = new Dictionary<int, AllianceBuildingConfig>();
        // Example: buildingType 1000 at level 3 is stored under id 1003. A later config with the
        // same sum replaces an earlier one.
        foreach (AllianceBuildingConfig cfg in ConfigManager.Instance.GetConfig<AllianceBuildingConfig>()) configDict[cfg.buildingType + cfg.level] = cfg;
        // Must run after configDict is filled, because it picks level-0 entries out of it.
        InitFristConfigs();
    }

    #region 解析/数据
    private void InitFristConfigs()
    {
        List<int> list = new List<int>();
        // The parameter holds a JSON array of building type numbers. Each element is converted
        // with Convert.ToInt32, because MiniJSON returns numbers as boxed objects.
        string value = DatabaseManager.PlayerDatabase.GetParameter("AllianceBuildingList");
        List<object> buildList = MiniJSON.Json.Deserialize(value) as List<object>;
        for (int i = 0; i < buildList.Count; i++)
        {
            list.Add(Convert.ToInt32(buildList[i]));
        }

        firstConfigDict = new Dictionary<int, AllianceBuildingConfig>();

        foreach (AllianceBuildingConfig cfg in configDict.Values)
        {
            // Only level-0 configs of listed types qualify. If two such configs share a type, the
            // first one met in configDict wins.
            if (cfg.level == 0 && list.Contains(cfg.buildingType))
            {
                int buildType = cfg.buildingType;

                if (!firstConfigDict.ContainsKey(buildType))
                {
                    firstConfigDict.Add(buildType, cfg);
                }
            }
        }
    }

    /// <summary>
    /// Returns null when the type was not in the allowed list or has no level-0 config.
    /// </summary>
    public AllianceBuildingConfig GetBuildConfig(int type)
    {
        AllianceBuildingConfig ac;
        firstConfigDict.TryGetValue(type, out ac);
        return ac;
    }

    /// <summary>
    /// The id is buildingType + level, as built in the constructor. Returns null when no config
    /// matches.
    /// </summary>
    public AllianceBuildingConfig GetBuildConfigById(int id)
    {
        AllianceBuildingConfig configData;
        configDict.TryGetValue(id, out configData);
        return configData;
    }

    AllianceBuildingConfig GetNexBuildConfig(int id)
    {
        return null;
    }
    #endregion

    #region 建筑HP


    /// <summary>
    /// Statuses 0 and 1 read the config for the given id. Any other status goes through
    /// GetNexBuildConfig, which returns null, so the result is 0 there.
    /// </summary>
    public int GetMaxHp(int iBuildID, int iBuildStatus)
    {
        AllianceBuildingConfig buildConfig;
        if (iBuildStatus == 0 || iBuildStatus == 1)
        {
            buildConfig = GetBuildConfigById(iBuildID);
        }
        else
        {
            buildConfig = GetNexBuildConfig(iBuildID);
        }
        return buildConfig != null ? buildConfig.hp : 0;
    }


    /// <summary>
    /// 获取计算完的hp
    /// </summary>
    /// <param name="state"></param>
    /// <param name="beginTime"></param>
    /// <param name="endTime"></param>
    /// <param name="beginHp"></param>
    /// <param name="limitHp"></param>
    /// <param name="startTime"></param>
    /// <returns></returns>
    private int GetCurrentHp(eAlliBuildState state, int beginTime, int endTime, int beginHp, int limitHp, int startTime = -1)
    {
        int runTime;
        int nowHp = 0;
        // A startTime of -1 means "now", taken from the server-synced DatabaseManager.SysTime.
        int curTime = startTime == -1 ? DatabaseManager.SysTime : startTime;
        // When both times are zero, no repair or destruction is running, and the stored HP is
        // returned unchanged (after clamping).
        if (beginTime > 0 || endTime > 0)
        {
            float speed;
            if (state == eAlliBuildState.Destroying)
            {
                // While destroying, HP drains from beginHp to 0 over the interval. Example:
                // beginHp 400 with times 0..200 gives a speed of 2 HP per second.
                speed = (beginHp) / (float)(endTime - beginTime);// //当前血量-破损状态下的血量
            }
            else
            {
                // Otherwise HP grows from beginHp to limitHp. Example: beginHp 200, limitHp 1000,
                // times 100..500 gives (1000-200)/400 = 2 HP per second.
                speed = (limitHp - beginHp) / (float)(endTime - beginTime);// 最大血量-修建状态下的血量
            }

            runTime = curTime - beginTime;
            // Continuing the examples: at time 300 a repairing building has 200 + 200*2 = 600 HP,
            // and at time 50 a destroying one has 400 - 50*2 = 300 HP. The fractional part of each
            // step is truncated.
            nowHp = state == eAlliBuildState.Destroying ? beginHp - (int)(runTime * speed) : beginHp + (int)(runTime * speed);
        }
        else
        {
            nowHp = beginHp;
        }


        // The clamp stops linear extrapolation past the end time from leaving the range [0,
        // limitHp]. Example: repairing at time 900 would compute 1800, and is clamped to 1000.
        nowHp = Mathf.Clamp(nowHp, 0, limitHp); // 在最大值和最小值之间钳制一个值，如果value小于可以为最小值，如果value大于为最大值 

        return nowHp;
    }

    public int GetCurrentHp(MapAllianceData mapAlliance)
    {
        return 0;
    }

    /// <summary>
    /// An iIsHave of -1 selects the draining formula. Every other value maps to None and uses the
    /// growth formula toward limitHp.
    /// </summary>
    public int GetCurrentHp(int iIsHave, int beginTime, int endTime, int beginHp, int limitHp, int startTime = -1)
    {
        eAlliBuildState state = eAlliBuildState.None;
        if (iIsHave == -1)
        {
            state = eAlliBuildState.Destroying;
        }
        return GetCurrentHp(state, beginTime, endTime, beginHp, limitHp, startTime);
    }
    #endregion

    #region 建筑状态
    /// <summary>
    /// Checks run in a fixed order, and the first match wins. iIsHave -1 beats everything, then
    /// iIsRange 0, then status 2, then status 0. Example: iIsHave -1 with status 2 reports
    /// Destroying, not LevelUping.
    /// </summary>
    public eAlliBuildState GetBuildState(int iIsHave, int iBuildStatus, int endTime, int iIsRange, int beginHp, int maxHp)
    {
        if (iIsHave == -1)
        {
            return eAlliBuildState.Destroying;
        }
        if (iIsRange == 0)
        {
            return eAlliBuildState.Constructioning;
        }
        if (iBuildStatus == 2)
        {
            return eAlliBuildState.LevelUping;
        }
        if (iBuildStatus == 0)
        {
            if (iIsHave == 0)
            {
                // For iIsHave 0, completion is judged by HP alone. Example: beginHp 800 with maxHp
                // 1000 reports Repering.
                return beginHp == maxHp ? eAlliBuildState.Complete : eAlliBuildState.Repering;
            }
            // For other iIsHave values, completion is judged by time. A repair end time still in
            // the future means Repering.
            return endTime > DatabaseManager.SysTime ? eAlliBuildState.Repering : eAlliBuildState.Complete;
        }
        return eAlliBuildState.None;
    }
    #endregion

    #region 数据操作
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="alliBuildList"></param>
    public void SetData(List<AllianceBuildList> alliBuildList)
    {
        // A null or empty list means the alliance has no buildings, so both maps are emptied and
        // no refresh message is sent.
        if (alliBuildList == null || alliBuildList.Count <= 0)
        {
            buildDict.Clear();
            flagDict.Clear();
            return;
        }

        AllianceBuildList buildInfo = null;
        AllianceBuildingConfig cfg = null;
        int type = 0;
        for (int i = 0; i < alliBuildList.Count; i++)
        {
            buildInfo = alliBuildList[i];

            // The key is decoded from bytes to a string. It names flagDict entries and is stored
            // in each AllianceBuildData.
            string key = GameUtils.BytesToString(buildInfo.sBuildKey);
            cfg = GetBuildConfigById(buildInfo.iBuildID);
            // Entries whose iBuildID matches no config are skipped silently.
            if (cfg != null)
            {
                type = cfg.buildingType;
                // Type 1160200 entries are kept per key, so many can coexist. Every other type
                // keeps one entry per type, and a later entry of the same type overwrites the
                // earlier one's data.
                if (type == 1160200)
                {
                    AllianceBuildData build;
                    flagDict.TryGetValue(key, out build);
                    if (build == null)
                        build = new AllianceBuildData(key);
                    // An existing AllianceBuildData is updated in place rather than replaced, so
                    // references held elsewhere see the new values.
                    build.SetData(buildInfo, cfg);
                    flagDict[key] = build;
                }
                else
                {
                    AllianceBuildData build;
                    buildDict.TryGetValue(type, out build);
                    if (build == null)
                        build = new AllianceBuildData(key);
                    build.SetData(buildInfo, cfg);
                    buildDict[type] = build;
                }
            }
        }

        // Sent once after the whole list is applied, so listeners read a consistent state.
        Message.Instance.Send(MsgCMD.ReqAllianceBuildInfo);
    }

    /// <summary>
    /// For type 1160200 this counts every non-destroyed entry. For other types it returns 1 or 0,
    /// and 0 when the type is absent.
    /// </summary>
    public int GetBuildCount(int type)
    {
        int count = 0;
        if (type == 1160200)
        {
            foreach (var build in flagDict.Values)
            {
                if (!build.isDestory)
                    count++;
            }
        }
        else if (buildDict.ContainsKey(type))
        {
            return buildDict[type].isDestory ? 0 : 1;
        }
        return count;
    }

    public bool IsBuildCondition(AllianceBuildingConfig cfg, out string name, out int level)
    {
        name = string.Empty;
        level = 0;
        return true;
    }

    public bool HasResBuild()
    {
        foreach (KeyValuePair<int, AllianceBuildData> kv in buildDict)
        {
            // True when any of these four types exists and is not destroyed.
            if (kv.Key == 1160300 || kv.Key == 1160600 || kv.Key == 1160500 || kv.Key == 1160400)
            {
                if (!kv.Value.isDestory)
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// For type 1160200 this returns the non-destroyed entry with the highest config level; on
    /// equal levels the first one found is kept. For other types it returns the single entry, or
    /// null if it is missing or destroyed.
    /// </summary>
    public AllianceBuildData GetSuperBuid(int type)
    {
        AllianceBuildData data = null;
        if (type == 1160200)
        {
            foreach (var build in flagDict.Values)
            {
                if (type == build.type && !build.isDestory)
                {
                    if (data == null)
                        data = build;
                    else if (data.config.level < build.config.level)
                        data = build;
                }
            }
        }
        else
        {
            buildDict.TryGetValue(type, out data);

            if (data != null && data.isDestory)
                data = null;
        }
        return data;
    }

    public int GetMaxBuildCount(int type)
    {
        return 0;
    }

    /// <summary>
    /// Returns the key of a destroyed building of the same type as buildId, which can then be
    /// rebuilt. For type 1160200 it returns the first destroyed entry found. It returns null when
    /// nothing is destroyed or the id has no config.
    /// </summary>
    public byte[] IsReConstruct(int buildId)
    {
        AllianceBuildingConfig cfg = GetBuildConfigById(buildId);
        if (cfg == null)
            return null;
        int type = cfg.buildingType;
        if (type == 1160200)
        {
            foreach (var build in flagDict.Values)
            {
                if (build.isDestory)
                    return build.sBuildKey;
            }
        }
        else
        {
            AllianceBuildData data;
            if (buildDict.TryGetValue(type, out data))
                return data.isDestory ? data.sBuildKey : null;
        }
        return null;
    }

    /// <summary>
    /// 建筑升级成功回调
    /// </summary>
    public void LevelUpSucceed()
    {
        UIManager.Instance.Hide("AllianceBuildLevelUpView");
        UIHelper.Tip(LanguageManager.Instance.GetLanguage("AllianceBaseLevelUp"), true);

        // Re-queries the map cell at the stored position so the upgraded building is shown from
        // fresh server data.
        DatabaseManager.MapDatabase.MapQueryRequest(posX, posY);
    }

    /// <summary>
    /// 建筑详情
    /// </summary>
    /// <param name="body"></param>
    public void AllianceBuildInfoAck(AllianceBuildInfoAck body)
    {
        // Created on first use and then reused for every later ack.
        buildDesData = (buildDesData == null) ? new AllianceBuildDesData() : buildDesData;

        // The player's alliance position and the detail view are updated only when SetData reports
        // true.
        if (buildDesData.SetData(body))
        {
            DatabaseManager.PlayerDatabase.Player.alliancePos = body.position;
            UIManager.Instance.Show("AllianceBuildDestailView", buildDesData);
        }
    }

    /// <summary>
    /// 联盟建筑影响因子推送
    /// </summary>
    /// <param name="body"></param>
    public void AllianceBuildPlusPush(AllianceBuildPlusInfo body)
    {
        influenceInfo = body;
    }

    /// <summary>
    /// 取得我的加成
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public float GetMyAddParam(eAlliBaseParamType type)
    {
        return 0f;
    }

    /// <summary>
    /// 取得被影响减少值
    /// </summary>
    /// <returns></returns>
    public float GetConflictCutParam(eAlliBaseParamType type)
    {
        // BurnSpeed is never reduced, so the cut is 0.
        if (type == eAlliBaseParamType.BurnSpeed)
            return 0f;
        float allParam = Getparam(type);
        float realParam = GetRealParam(type);
        // The cut is the full parameter minus the reduced one. Example: a parameter of 8 with a
        // factor of 0.125 gives 8 - 1 = 7.
        return allParam - realParam;
    }

    private float Getparam(eAlliBaseParamType type)
    {
        float param = 0;
        AllianceBuildingConfig cfg = GetBuildConfigById(influenceInfo.iBuildID);
        if (cfg != null)
        {
            int k = (int)type;
            // The enum value is used directly as an index into the config's parameter array.
            param = cfg.parameter[k];
        }
        return param;
    }

    /// <summary>
    /// 取得此建筑实际数值(打折后)
    /// </summary>
    /// <returns></returns>
    private float GetRealParam(eAlliBaseParamType type)
    {
        float param = 0;
        float factor = 0;
        // factor = (1 - iRangeNow / iRangeAll) cubed. Example: iRangeNow 1 and iRangeAll 2 gives
        // 0.5³ = 0.125. A zero overlap gives 1, so there is no reduction.
        factor = Mathf.Pow((float)(1d - (influenceInfo.iRangeNow / (double)influenceInfo.iRangeAll)), 3);
        param = Getparam(type);
        param *= factor;
        // Truncates to two decimals, for example 1.2399 becomes 1.23.
        return ((int)(param * 100)) / 100f;
    }

    public void SetSelectBuildInfo(MapData mapData)
    {
    }

    public void AllianceBuildAttStatusAck(AllianceBuildAttStatusAck body)
    {
        // A building with no HP left ends the flow: a tip is shown and the map is refreshed,
        // whatever dispatchAction is.
        if (body.iHpNow <= 0)
        {
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("AllianceBuildDestroyed"), true);
            DatabaseManager.MapDatabase.MapQueryRequest(posX, posY);
            return;
        }
        else if (IsBuildChangeStatus(body.iIsHave, body.iBuildStatus))
        {
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("AllianceBuildTip1"), true);
            UIManager.Instance.ShowLua("MainView", UILayer.Default, false);
            DatabaseManager.MapDatabase.MapQueryRequest(posX, posY);
            return;
        }

        Player player = DatabaseManager.PlayerDatabase.Player;
        // In these ownership and state combinations the army cap is lifted to int.MaxValue, so the
        // capacity checks below always pass.
        if (body.iIsHave == 0 || (allianceId == player.allianceId && body.iIsHave == -1) || (allianceId != player.allianceId && body.iIsHave == 1))
        {
            body.iArmyMax = int.MaxValue;
        }

        // 行军派遣
        if (dispatchAction == 1)
        {
            // When dispatching a march, zero remaining capacity blocks the march view and
            // refreshes the map.
            if (body.iArmyMax <= 0)
            {
                UIHelper.Tip(LanguageManager.Instance.GetLanguage("AllianceBuildTip2"), true);
                DatabaseManager.MapDatabase.MapQueryRequest(posX, posY);
                return;
            }
            UIManager.Instance.Hide("AllianceBuildDestailView");
            UIManager.Instance.Show("MarchView", posX, posY);
        }
        else if (dispatchAction == 2)
        {
            // When confirming a selection, the chosen army count must fit within iArmyMax,
            // otherwise the confirmation is dropped.
            if (selectArmyNum > body.iArmyMax)
            {
                UIHelper.Tip(LanguageManager.Instance.GetLanguage("AllianceBuildTip3"), true);
                DatabaseManager.MapDatabase.MapQueryRequest(posX, posY);
                return;
            }

            if (confirmAction != null)
            {
                confirmAction();
                confirmAction = null;
            }
        }
    }

    /// <summary>
    /// 建筑状态是否发生改变
    /// </summary>
    /// <param name="iIsHave"></param>
    /// <param name="iBuildStatus"></param>
    /// <returns></returns>
    private bool IsBuildChangeStatus(int iIsHave, int iBuildStatus)
    {
        bool oldIsMine = isSelf;
        // An iIsHave of 1 or 0 counts as "mine". A change in that, or in build status, compared
        // with the stored isSelf and iBuildStatus, reports a change.
        bool mineStatus = (iIsHave == 1 || iIsHave == 0);
        if (oldIsMine == mineStatus && this.iBuildStatus == iBuildStatus)
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// 请求打开联盟资源存取界面
    /// </summary>
    /// <param name="body"></param>
    public void AskUserAllianceDepotRes(AskUserAllianceDepotRes body)
    {
        int totalNum = GetResAllNum(body.info.info);
        // Taking from a warehouse holding no positive resource amount shows a tip instead of the
        // view. Storing is always allowed through.
        if (operate == eWarehouseOperate.Take && totalNum <= 0)
        {
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("NotStoreRes"), true);
            return;
        }
        UIManager.Instance.Show("WarehouseOperateView", operate, posX, posY, body.info.info, totalNum, body.daily);
    }

    public int GetResAllNum(List<FinanceInfo> infos)
    {
        int num = 0;
        if (infos != null && infos.Count > 0)
        {
            for (int i = 0; i < infos.Count; i++)
            {
                // Only positive values are summed. Example: values 100, -5 and 30 give 130.
                if (infos[i].value > 0) num += infos[i].value;
            }
        }
        return num;
    }

    /// <summary>
    /// 盟主推送资源利息变动
    /// </summary>
    public void WarehouseInterestPush(List<FinanceInfo> infos)
    {
        // A null or empty push leaves the previous interest data and flag untouched.
        if (infos != null && infos.Count > 0)
        {
            warehouseInterestInfos = infos;
            DatabaseManager.BuildingTipDatabase.isWarehouseInterest = true;
        }
    }

    public void OpenWarehouseInterestView()
    {
        // The view opens only while the flag set by WarehouseInterestPush is still on.
        if (DatabaseManager.BuildingTipDatabase.isWarehouseInterest)
        {
            UIManager.Instance.Show("WarehouseInterestView", warehouseInterestInfos);
            BuildingData buildingData = DatabaseManager.BuildingDatabase.GetOtherBuilding(eBuildingType.WarehouseRole);
            Message.Instance.Send(MsgCMD.NearBuild, buildingData);
        }
    }

    public void DrawWarehouseInterest(ResourceData add)
    {
        // Clearing both the data and the flag stops OpenWarehouseInterestView from reopening
        // interest that has already been claimed.
        warehouseInterestInfos = null;
        DatabaseManager.BuildingTipDatabase.isWarehouseInterest = false;
        UIHelper.Tip(LanguageManager.Instance.GetLanguage("DrawDepotDailyComplete"), true);
        UIManager.Instance.Hide("WarehouseInterestView");
    }
    #endregion

    /// <summary>
    /// Resets runtime state only. configDict and firstConfigDict keep their loaded configs.
    /// </summary>
    public void Clear()
    {
        buildDict.Clear();
        flagDict.Clear();
        buildDesData = null;
        dispatchAction = 0;
        confirmAction = null;
        selectArmyNum = 0;
    }
}

/// <summary>
/// Take is 1 and Store is 2. Take is the only value that AskUserAllianceDepotRes checks for an
/// empty warehouse.
/// </summary>
public enum eWarehouseOperate
{
    Take = 1,
    Store,
}
