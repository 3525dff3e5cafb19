/*
 * Holds the state of one battle session and drives entry into and exit from the battle scene. A
 * caller picks an entry path (GuideEnterBattle, EnterBattleScene, EnterBattleSceneCheckTroop or
 * PlayBattleRecord). That path sets sceneType and related flags, and ChangeBattleScene then stores
 * the scene name and switches Global.sceneFSM to the Battle state. Formation data parsed from
 * server responses is merged into marchFormationDict by march id. CheckBattleResource later
 * gathers every resource name the battle needs from the battle group, the record or owned army
 * types, and the stored formations. A view registered before entry is opened by
 * CheckExitBattleSceneShowView after the battle and then cleared, while ClearBattleSceneData
 * resets the per-battle fields.
 */
using UnityEngine;
using System.Collections.Generic;
using slg.protocol;

// 战场数据库，包括怪物，战斗记录 缓存
public class BattleDatabase
{
    #region self members
    // 战场相机位置，战场环境
    public string battleSceneName;

    /// <summary>
    /// Set by PlayBattleRecord and reset to 0 by ClearBattleSceneData.
    /// </summary>
    public long reportId;

    // 战报重演
    public long battleId;
    /// <summary>
    /// Assigned only when a record download succeeds. While it is non-null, IsRecord is true and
    /// CheckBattleResource takes the record's own resource list instead of the owned army types.
    /// </summary>
    public BattleMsgDTO battleRecord;

    // 是否有工事
    public bool hasBuilding;

    // 是否倒转战场
    public bool isLogicSwop;

    /// <summary>
    /// Reset to false by ClearBattleSceneData together with the other per-battle fields.
    /// </summary>
    public bool isShareEnter;

    public long bossHp;

    /// <summary>
    /// Stored by EnterBattleSceneCheckTroop for the check-troop scenes. ClearBattleSceneData does
    /// not reset it.
    /// </summary>
    public long seeingmarchId;

    /// <summary>
    /// Formations keyed by march id. Every Set...Data method assigns by key, so a second response
    /// for the same march overwrites the first instead of adding a duplicate. Each entry's units
    /// add resources in CheckBattleResource, and the whole map is emptied by ClearBattleSceneData.
    /// </summary>
    public Dictionary<long, MarchFormationDTO> marchFormationDict = new Dictionary<long, MarchFormationDTO>();
    public bool isEmbattleShowRowUsable;
    public int embattleShowRandomPv;

    // 以下字段，仅战斗结束要留到战斗结算界面显示的字段
    private string exitSceneShowViewName = string.Empty;
    /// <summary>
    /// Only the generic branch of CheckExitBattleSceneShowView reads the layer. RingFightView reads
    /// only the first element of the parameters.
    /// </summary>
    private UILayer showViewLayer;
    private object[] showViewParam;

    /// <summary>
    /// True while a downloaded battle record is held, which marks the battle as a replay rather
    /// than a live entry.
    /// </summary>
    public bool IsRecord
    {
        get
        {
            return battleRecord != null;
        }
    }

    // 怪物ID
    public int troopConfigId { get; private set; }

    // 战斗类型
    public BattleSceneType sceneType { get; private set; }
    #endregion

    #region Camera inteface
    /// <summary>
    /// Picks a fixed position by scene type. The guide gets (10, 0, 0), spy gets (10, 0, 95), and
    /// every other type falls through to (10, 0, -100).
    /// </summary>
    public Vector3 CameraPosition()
    {
        Vector3 vecPos = Vector3.zero;

        if (sceneType == BattleSceneType.BattleGuide)
        {
            vecPos = new Vector3(10.0f, 0f, 0.0f);
        }
        else if (sceneType == BattleSceneType.Spy)
        {
            vecPos = new Vector3(10f, 0f, 95f);
        }
        else
        {
            vecPos = new Vector3(10f, 0f, -100f);
        }

        return vecPos;
    }
    #endregion

    #region Scene enter interface

    public bool IsRotateScene()
    {
        // True only for the two lineup types and the guide scene.
        return sceneType == BattleSceneType.WallLineup || sceneType == BattleSceneType.AllianceWarLineup || sceneType == BattleSceneType.BattleGuide;
    }

    public bool IsShowWall()
    {
        // TestBattle shows the wall even when hasBuilding is false.
        return hasBuilding || sceneType == BattleSceneType.TestBattle;
    }

    /// <summary>
    /// Sets up the guide scene with structures and registers two NPC troops, the first on the
    /// default side (isLeft false) and the second on the left. Each registration also queues its
    /// unit resources, then the method enters "Battle". troopConfigId ends up holding the second
    /// id, because each SetNpcTroopFormation call overwrites it.
    /// </summary>
    public void GuideEnterBattle()
    {
        sceneType = BattleSceneType.BattleGuide;
        hasBuilding = true;
        SetNpcTroopFormation(410901);
        SetNpcTroopFormation(410902, true);
        ChangeBattleScene("Battle");
    }

    public void PlayBattleRecord(BattleSceneType sceneType, long battleId, long time, int recordVersion, eUnitTeam myTeam, long reportId)
    {
        // Rejects a record with a mismatched version, or any request while another download is
        // still in progress (loadBattleId non-zero). Both rejections drop a pending exit view, so
        // a view registered for this replay does not open after some later battle.
        if (!IsCurrentVersion(recordVersion))
        {
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("BattleVersionError"), false);
            ClearExitSceneViewInfo();
            return;
        }

        if (BattleRecordLoadManager.Instance.loadBattleId != 0)
        {
            GameUtils.LogError("loading battle Id ===" + BattleRecordLoadManager.Instance.loadBattleId);
            ClearExitSceneViewInfo();
            return;
        }

        // This wait is removed at the top of GainBattleRecordCallback, on success and on failure
        // alike.
        WaitManager.Instance.AddGameWait(GameWaitType.BattleRecord);

        // sceneType has to be stored before the asynchronous load, because
        // GainBattleRecordCallback switches on it to choose the scene.
        this.sceneType = sceneType;
        BattleGlobalData.Instance.myTeam = myTeam;
        this.battleId = battleId;
        this.reportId = reportId;
        BattleRecordLoadManager.Instance.Load(battleId, time, GainBattleRecordCallback);
    }

    /// <summary>
    /// Completes PlayBattleRecord. On success it stores the record, derives the swap flag, the
    /// owning team and the wall flag from it, and then chooses a scene by sceneType. On failure it
    /// leaves the battle scene, or just drops the pending exit view if no battle scene is active.
    /// </summary>
    private void GainBattleRecordCallback(long battleId, BattleMsgDTO battleRecord)
    {
        WaitManager.Instance.RemoveGameWait(GameWaitType.BattleRecord);

        if (battleRecord != null)
        {
            this.battleRecord = battleRecord;
            // The swap flag counts only when the protocol field was actually sent. When it is set,
            // myTeam is mirrored, for example Left becomes Right, so that "my" side still matches
            // the swapped layout.
            this.isLogicSwop = battleRecord.isSwopSpecified && battleRecord.isSwop;
            if (this.isLogicSwop) BattleGlobalData.Instance.myTeam = BattleGlobalData.Instance.myTeam == eUnitTeam.Left ? eUnitTeam.Right : eUnitTeam.Left;
            // Structures are inferred from the record's resource list: the flag is true only if
            // the wall resource name appears in it.
            this.hasBuilding = battleRecord.resources.Contains("BattleBuildingWall1");
            switch (sceneType)
            {
                // A C# switch matches case labels regardless of their order, so this default runs
                // only for types not listed below.
                default:
                    ChangeBattleScene("Battle");
                    break;
                // CheckFailBattle stays in the current scene and only sends the data-collection
                // and battle-start messages.
                case BattleSceneType.CheckFailBattle:
                    Message.Instance.Send(MsgCMD.CollectAllianceDefenceFightData);
                    Message.Instance.Send(BattleMsgCMD.BattleStart);
                    break;
                case BattleSceneType.Report_RingFight:
                    ChangeBattleScene("BattleArena");
                    break;
                case BattleSceneType.Report_RankFight:
                    // Rank and expedition replays register a view that reopens once the player
                    // leaves the battle.
                    SetExitSceneViewName("RankFightView", UILayer.Default);
                    ChangeBattleScene("BattleArena");
                    break;
                case BattleSceneType.Report_Expedition:
                    SetExitSceneViewName("ExpeditionView", UILayer.Default);
                    ChangeBattleScene("BattleExpedition");
                    break;
            }
        }
        else
        {
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("GainBattleRecordFail"), true);
            GameUtils.LogError("GainBattleRecordFail");
            // If the battle scene is already active, return to the previous scene state. Otherwise
            // nothing was entered, and only the pending exit view is dropped.
            if(Global.sceneFSM.State == SceneState.Battle)
            {
                ExitBattleScene(Global.sceneFSM.PrevState);
            }
            else
            {
                ClearExitSceneViewInfo();
            }
        }
    }

    /// <summary>
    /// Entry for live battles and lineups. Most types share the "Battle" scene, while expedition
    /// and arena types also register the view to reopen on exit. An unlisted type only logs an
    /// error, after sceneType and hasBuilding have already been overwritten, and the scene is not
    /// switched.
    /// </summary>
    public void EnterBattleScene(BattleSceneType type, bool hasBuilding)
    {
        sceneType = type;
        this.hasBuilding = hasBuilding;
        switch (type)
        {
            case BattleSceneType.Go_PVE:
            case BattleSceneType.Go_PVP:
            case BattleSceneType.Go_Resource:
            case BattleSceneType.Go_AlliBuild:
            case BattleSceneType.Go_Mass:
            case BattleSceneType.Go_JoinMass:
            case BattleSceneType.Go_Reinforce:
            case BattleSceneType.Lineup:
            case BattleSceneType.Go_Imperrial:
            case BattleSceneType.Go_AllianceWar:
            case BattleSceneType.WallLineup:
            case BattleSceneType.AllianceWarLineup:
            case BattleSceneType.TestMonster:
            case BattleSceneType.TestBattle:
                ChangeBattleScene("Battle");
                break;
            case BattleSceneType.Go_Expedition:
                SetExitSceneViewName("ExpeditionView", UILayer.Default);
                ChangeBattleScene("BattleExpedition");
                break;

            case BattleSceneType.RingFightLineup:
                SetExitSceneViewName("RingFightView", UILayer.Default);
                ChangeBattleScene("BattleArena");
                break;

            case BattleSceneType.RankFightLineup:
                SetExitSceneViewName("RankFightView", UILayer.Default);
                ChangeBattleScene("BattleArena");
                break;
            default:
                GameUtils.LogError("Unhandled BattleSceneType!");
                break;
        }
    }

    /// <summary>
    /// Entry for troop-inspection scenes; the inspected march id is stored first. Spy also
    /// registers SpyReportDetailView to reopen on exit. Other unlisted types only log an error,
    /// with no scene change.
    /// </summary>
    public void EnterBattleSceneCheckTroop(BattleSceneType type, long seeingmarchId, bool hasBuilding)
    {
        sceneType = type;
        this.seeingmarchId = seeingmarchId;
        this.hasBuilding = hasBuilding;
        switch (type)
        {
            case BattleSceneType.CheckTroop_March:
            case BattleSceneType.CheckTroop_AlliStation:
            case BattleSceneType.CheckTroop_Reinforce:
            case BattleSceneType.CheckTroop_Imperial:
            case BattleSceneType.CheckTroop_War:
            case BattleSceneType.Millitary_Mass:
            case BattleSceneType.CheckTroop_SmallImperial:
                ChangeBattleScene("Battle");
                break;
            case BattleSceneType.Spy:
                SetExitSceneViewName("SpyReportDetailView", UILayer.Default);
                ChangeBattleScene("Battle");
                break;
            default:
                GameUtils.LogError("Unhandled BattleSceneType!");
                break;
        }
    }

    /// <summary>
    /// Routes raw response bytes to the parser matching the scene type. Each parser fills
    /// marchFormationDict. Types with no case here, such as CheckTroop_War, only log an error.
    /// </summary>
    public void SetCheckTroopData(BattleSceneType type, byte[] datas)
    {
        switch (type)
        {
            case BattleSceneType.Spy:
                SetSpyReportData(datas);
                break;
            case BattleSceneType.CheckTroop_March:
                SetMarchDetailListData(datas);
                break;
            case BattleSceneType.CheckTroop_AlliStation:
                SetAllianceBuildArmyData(datas);
                break;
            case BattleSceneType.CheckTroop_Reinforce:
                SetAssistanceListData(datas);
                break;
            case BattleSceneType.Millitary_Mass:
                SetMassListData(datas);
                break;
            case BattleSceneType.CheckTroop_Imperial:
                SetImperialCityArmyData(datas);
                break;
            case BattleSceneType.CheckTroop_SmallImperial:
                SetSmallImperialCityArmyData(datas);
                break;
            default:
                GameUtils.LogError("Unhandled BattleSceneType!");
                break;
        }
    }

    /// <summary>
    /// Collects the spied armies: the city wall army, each aid troop, and the army at a resource
    /// point. Each part is skipped when it is null, so a report with only one of them still stores
    /// that one.
    /// </summary>
    public void SetSpyReportData(byte[] datas)
    {
        ReportSpyDetailResponse response = Packet.Deserialize<ReportSpyDetailResponse>(ref datas);
        if (response.report.city != null)
        {
            if (response.report.city.wallArmies != null)
                marchFormationDict[response.report.city.wallArmies.armies.marchId] = response.report.city.wallArmies.armies;
            if (response.report.city.aids != null)
            {
                foreach (TroopDTO t in response.report.city.aids)
                {
                    marchFormationDict[t.armies.marchId] = t.armies;
                }
            }
        }
        if (response.report.resource != null && response.report.resource.armies != null)
            marchFormationDict[response.report.resource.armies.marchId] = response.report.resource.armies;
    }

    public void SetSeeFormationData(byte[] datas)
    {
        // MarchSoldierResponse already carries MarchFormationDTO items, so each is stored as is
        // under its own march id.
        var toRecieve = Packet.Deserialize<MarchSoldierResponse>(ref datas);

        foreach (var item in toRecieve.formations)
        {
            marchFormationDict[item.marchId] = item;
        }
    }

    /// <summary>
    /// Stores the army of each assistance entry, keyed by that army's march id.
    /// </summary>
    public void SetAssistanceListData(byte[] datas)
    {
        var toRecieve = Packet.Deserialize<AssistanceListResponse>(ref datas);

        foreach (var item in toRecieve.assistances)
        {
            marchFormationDict[item.armies.marchId] = item.armies;
        }
    }

    /// <summary>
    /// Stores each troop's army from the march detail, keyed by march id.
    /// </summary>
    public void SetMarchDetailListData(byte[] datas)
    {
        var toRecieve = Packet.Deserialize<MarchDetailResponse>(ref datas);

        foreach (var item in toRecieve.detail.troopList)
        {
            marchFormationDict[item.armies.marchId] = item.armies;
        }
    }

    /// <summary>
    /// Only the first troop of each gathered march is stored. Each troopList must therefore hold at
    /// least one entry, or the index access throws.
    /// </summary>
    public void SetMassListData(byte[] datas)
    {
        var toRecieve = Packet.Deserialize<GatherFormationResponse>(ref datas);
        foreach (var item in toRecieve.marchList)
        {
            var march = item.troopList[0];
            marchFormationDict[march.armies.marchId] = march.armies;
        }
    }

    /// <summary>
    /// Stores the army of each march stationed at the alliance building.
    /// </summary>
    public void SetAllianceBuildArmyData(byte[] datas)
    {
        var toRecieve = Packet.Deserialize<AllianceBuildInfoResponse>(ref datas);
        foreach (var item in toRecieve.build.marchList)
        {
            marchFormationDict[item.armies.marchId] = item.armies;
        }
    }

    /// <summary>
    /// Returns with a warning when the response has no city info. Marches without an army are
    /// skipped, and the rest are stored by march id.
    /// </summary>
    public void SetImperialCityArmyData(byte[] datas)
    {
        var toRecieve = Packet.Deserialize<ImperailCityInfoResponse>(ref datas);

        if (toRecieve.cityInfo == null)
        {
            Debug.LogWarning("City info is null");
            return;
        }

        foreach (var item in toRecieve.cityInfo.city.marchList)
        {
            if (item.armies == null)
            {
                continue;
            }
            marchFormationDict[item.armies.marchId] = item.armies;
        }
    }

    /// <summary>
    /// Same handling as the imperial city, but it reads the small imperial city's march list under
    /// sminfo.cityInfo.
    /// </summary>
    public void SetSmallImperialCityArmyData(byte[] datas)
    {
        var toRecieve = Packet.Deserialize<SmallImperialInfoResponse>(ref datas);

        if (toRecieve.sminfo == null)
        {
            Debug.LogWarning("City info is null");
            return;
        }

        foreach (var item in toRecieve.sminfo.cityInfo.marchList)
        {
            if (item.armies == null)
            {
                continue;
            }
            marchFormationDict[item.armies.marchId] = item.armies;
        }
    }

    /// <summary>
    /// Builds a formation from a war query response. The position comes from the alliance war
    /// database's overview of the same march, and nothing is stored when no overview exists. State
    /// and march type are always set to standby and reinforce, whatever the march actually is.
    /// </summary>
    public void SetWarQueryMarchData(WarQueryMarchResponse res)
    {
        var overView = DatabaseManager.AllianceWarDatabase.GetMarchData(res.form.marchId);

        if (overView == null)
        {
            return;
        }

        MarchFormationDTO dto = new MarchFormationDTO();

        foreach (var item in res.form.formation)
        {
            dto.formation.Add(item);
        }

        dto.pos = overView.ToPos;
        dto.marchId = res.form.marchId;
        dto.power = res.form.power;
        dto.state = MarchState.MARCH_STATE_STANDBY;
        dto.marchType = MarchType.MARCH_REINFORCE;
        marchFormationDict[res.form.marchId] = dto;
    }

    /// <summary>
    /// Returns null when the march id has no entry, since TryGetValue leaves the out value at its
    /// default.
    /// </summary>
    public MarchFormationDTO GetShowFormation(long marchId)
    {
        marchFormationDict.TryGetValue(marchId, out MarchFormationDTO item);
        return item;
    }

    bool IsCurrentVersion(int battleVersion)
    {
        // 旧指挥官的战报
        return battleVersion == -1 || BattleUtils.BattleVersion == battleVersion;
    }

    // 构建npc迎战战场
    public void SetNpcTroopFormation(int troopConfigId, bool isLeft = false)
    {
        // Reads the NPC troop's formation string. It is split on semicolons into unit entries, and
        // each entry is split on commas; the armyId field of each entry is parsed and its
        // resources are queued. int.Parse throws on a non-numeric field. When the config is
        // missing, no resources are queued, but the id is still registered below.
        NpcTroopConfig tc = BattleConfigStore.Instance.GetNpcTroopConfig(troopConfigId);
        if (tc != null)
        {
            string[] monsterInfos = tc.formation.Split(ConfigManager.Semicolon, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < monsterInfos.Length; i++)
            {
                string[] monsterInfo = monsterInfos[i].Split(ConfigManager.Comma, System.StringSplitOptions.RemoveEmptyEntries);
                CheckAddResource(int.Parse(monsterInfo[(int)NpcTroopConfig.InfoField.armyId]));
            }
        }

        BattleGlobalData.Instance.SetPVEMonsterConfigId(troopConfigId, isLeft);
        this.troopConfigId = troopConfigId;
    }
    #endregion

    /// <summary>
    /// Accumulates resource names across calls until ClearBattleSceneData. The Contains checks
    /// before every Add keep each name only once.
    /// </summary>
    List<string> enterSceneNeedResList = new List<string>();
    /// <summary>
    /// Fills enterSceneNeedResList in a fixed order: first the global battle group, then either the
    /// record's resources or the owned hero army types, then every unit of every stored formation.
    /// It returns the field itself rather than a copy.
    /// </summary>
    public List<string> CheckBattleResource()
    {
        List<object> globalResGroup = LoadManager.Instance.GetResGroup(GroupConst.BattleGroup);
        string res;
        for (int i = 0; i < globalResGroup.Count; i++)
        {
            res = globalResGroup[i].ToString();
            if (!enterSceneNeedResList.Contains(res))
            {
                enterSceneNeedResList.Add(res);
            }
        }
        if (battleRecord != null)
        {
            List<string> reslist = battleRecord.resources;
            for (int j = 0; j < reslist.Count; j++)
            {
                res = reslist[j].ToString();
                if (!enterSceneNeedResList.Contains(res))
                {
                    enterSceneNeedResList.Add(res);
                }
            }
        }
        else
        {
            //野外战场的资源
            List<int> heroArmyTypeList = TrainShare.ownHeroArmyTypeList;
            for (int i = 0; i < heroArmyTypeList.Count; i++)
            {
                CheckAddResource(heroArmyTypeList[i]);
            }
        }

        if (marchFormationDict.Count > 0)
        {
            foreach (var item in marchFormationDict)
            {
                CheckFormationAddResource(item.Value.formation);
            }
        }
        return enterSceneNeedResList;
    }


    /// <summary>
    /// Queues the resources of each unit config in one formation list.
    /// </summary>
    private void CheckFormationAddResource(List<FormationDetailDTO> formations)
    {
        int length = formations.Count;
        for (int i = 0; i < length; i++)
        {
            CheckAddResource(formations[i].formation.configId);
        }
    }

    /// <summary>
    /// Resolves a unit config id to its resource names. The category comes from integer division by
    /// UnitHelper.TYPE_DENOMINATOR, so all ids with the same quotient share one config table. A
    /// missing config logs an error and adds nothing. A category that matches no branch leaves res
    /// empty and otherRes null, so nothing is added.
    /// </summary>
    private void CheckAddResource(int configId)
    {
        string res = string.Empty;
        string[] otherRes = null;
        int typeEight = configId / UnitHelper.TYPE_DENOMINATOR;
        if (typeEight == UnitHelper.NPC_HERO)
        {
            // 英雄
            NpcHeroConfig hero = BattleConfigStore.Instance.GetNpcHeroConfig(configId);
            if (hero == null)
            {
                GameUtils.LogError("CheckAddResource config is null,id===="+configId);
                return;
            }
            res = hero.res;
            otherRes = hero.otherRes;
        }
        else if (typeEight == UnitHelper.ARMY || typeEight == UnitHelper.NPC_ARMY)
        {
            // 小怪兵
            ArmyConfig army = BattleConfigStore.Instance.GetArmyConfig(configId);
            if (army == null)
            {
                GameUtils.LogError("CheckAddResource config is null,id====" + configId);
                return;
            }
            res = army.res;
            otherRes = army.otherRes;
        }
        else if (typeEight == UnitHelper.HERO)
        {
            HeroConfig hero = BattleConfigStore.Instance.GetHeroConfig(configId);
            if (hero == null)
            {
                GameUtils.LogError("CheckAddResource config is null,id====" + configId);
                return;
            }
            res = hero.res;
            otherRes = hero.otherRes;
        }
        else if (typeEight == UnitHelper.NPC_MECH)
        {
            MechConfig mech = BattleConfigStore.Instance.GetMechConfig(configId);
            if (mech == null)
            {
                GameUtils.LogError("CheckAddResource config is null,id====" + configId);
                return;
            }
            res = mech.res;
            otherRes = mech.otherRes;
        }

        // The main resource is skipped when empty. Entries in otherRes are added without that
        // check, deduplicated only by Contains.
        if (!string.IsNullOrEmpty(res) && !enterSceneNeedResList.Contains(res))
        {
            enterSceneNeedResList.Add(res);
        }

        if (otherRes != null && otherRes.Length > 0)
        {
            for (int i = 0; i < otherRes.Length; i++)
            {
                if (!enterSceneNeedResList.Contains(otherRes[i]))
                {
                    enterSceneNeedResList.Add(otherRes[i]);
                }
            }
        }
    }

    /// <summary>
    /// Always updates the scene name. The FSM state is assigned only when it is not already Battle,
    /// so a call made while in battle only changes the scene name.
    /// </summary>
    void ChangeBattleScene(string sceneName)
    {
        battleSceneName = sceneName;
        if (Global.sceneFSM.State != SceneState.Battle)
        {
            // 进入 战场
            Global.sceneFSM.State = SceneState.Battle;
        }
    }

    public void ExitBattleScene(int enterScene)
    {
        // Returning to the map goes through a jump to the map center position. Every other target
        // state is assigned to the FSM directly.
        if (enterScene == SceneState.Map) //退出战斗后返回地图且指镜头到战场重新开始位置
        {
            JumpManager.Instance.Jump(JumpType.MapPos, DatabaseManager.MapDatabase.mapCenterPosX, DatabaseManager.MapDatabase.mapCenterPosY);
        }
        else
        {
            Global.sceneFSM.State = enterScene;
        }
    }

    // 战场退出后要打开的view
    public void SetExitSceneViewName(string viewName, UILayer viewLayer, params object[] data)
    {
        // Overwrites any view registered earlier. Only the last call before exit takes effect.
        exitSceneShowViewName = viewName;
        showViewLayer = viewLayer;
        showViewParam = data;
    }

    /// <summary>
    /// Opens the registered view once after the battle, then clears it so a later exit does not
    /// reopen it. Expedition, ring and rank views have fixed layers and arguments; any other view
    /// uses the stored layer and parameters.
    /// </summary>
    public void CheckExitBattleSceneShowView()
    {
        if (!string.IsNullOrEmpty(exitSceneShowViewName))
        {
            if (exitSceneShowViewName == "ExpeditionView")
            {
                UIManager.Instance.ShowLua(exitSceneShowViewName, UILayer.Default, true);
            }
            else if (exitSceneShowViewName == "RingFightView")
            {
                bool needRefresh = true;
                // The refresh flag defaults to true. A first parameter, when present, must be a
                // bool, or the cast throws.
                if (showViewParam != null && showViewParam.Length > 0)
                {
                    needRefresh = (bool)showViewParam[0];
                }
                UIManager.Instance.ShowLua("ActivityTitleView", UILayer.Default, false, 2, 1350010, needRefresh);
            }
            else if (exitSceneShowViewName == "RankFightView")
            {
                UIManager.Instance.ShowLua("ActivityTitleView", UILayer.Default, false, 2, 1350030);
            }
            else
            {
                UIManager.Instance.ShowLua(exitSceneShowViewName, showViewLayer, false, showViewParam);
            }
            ClearExitSceneViewInfo();
        }
    }

    /// <summary>
    /// The layer is left as is, because it is read only while a view name is set.
    /// </summary>
    void ClearExitSceneViewInfo()
    {
        exitSceneShowViewName = string.Empty;
        showViewParam = null;
    }

    /// <summary>
    /// Resets the per-battle data, the resource list and the Lua-side battle data. sceneType,
    /// battleSceneName, seeingmarchId and the pending exit view are not reset here.
    /// </summary>
    public void ClearBattleSceneData()
    {
        isLogicSwop = false;
        hasBuilding = false;
        isShareEnter = false;
        reportId = 0;
        battleId = 0;
        bossHp = 0;
        troopConfigId = 0;
        marchFormationDict.Clear();
        enterSceneNeedResList.Clear();
        battleRecord = null;
        LuaUtils.CallFunction("LuaHelper", "ClearBattleSceneData");
    }

    /// <summary>
    /// Clears only the pending exit view, leaving the battle data untouched.
    /// </summary>
    public void Clear()
    {
        ClearExitSceneViewInfo();
    }

    /// <summary>
    /// Converts the local formation and sends it as a test battle start request. The server reply
    /// arrives in TestBattleStartResponse.
    /// </summary>
    public void TestBattleStartRequest(Dictionary<int, EmbattleData> myFormation)
    {
        List<FormationDTO> list = GetFormationList(myFormation);

        BattleStartRequest m = new BattleStartRequest();
        m.formations.AddRange(list);
        Client.Instance.ClientSender.TestBattleStartRequest(m);
    }

    public void TestBattleStartResponse(BattleStartDTO battleStart)
    {
        // The formation is always applied with the true flag. For TestBattle it is also applied
        // with the false flag and a test defense building is added, before the battle-start
        // message is sent.
        BattleGlobalData.Instance.SetActorFormation(battleStart.formations, true);
        if (sceneType == BattleSceneType.TestBattle)
        {
            BattleGlobalData.Instance.SetActorFormation(battleStart.formations, false);
            BattleGlobalData.Instance.SetDefenseBuildingTest();
        }

        Message.Instance.Send(BattleMsgCMD.BattleStart);
    }

    /// <summary>
    /// Builds one FormationDTO per entry, in the dictionary's enumeration order. The dictionary
    /// keys are not used, only the values' own fields.
    /// </summary>
    public static List<FormationDTO> GetFormationList(Dictionary<int, EmbattleData> myFormation)
    {
        List<FormationDTO> list = new List<FormationDTO>();
        foreach (var kvp in myFormation)
        {
            EmbattleData data = kvp.Value;

            FormationDTO formation = new FormationDTO()
            {
                formationId = data.formationId,
                type = (UnitType)data.UnitType,
                configId = data.configId,
                position = data.placeGridV,
                count = data.count
            };

            list.Add(formation);
        }

        return list;
    }
}
