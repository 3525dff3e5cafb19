/*
 * Runs one battle simulation between a left and a right team, with defence buildings on the right
 * when setup data supplies them, and reports the result through a callback. Init builds the
 * collections and the helper systems, InitBattle stores the setup data and places units,
 * BattleStart applies hero bonuses and starts every unit, and OnUpdate then advances one frame per
 * call. unitDict holds every unit, buildings included, while the two team lists hold only units
 * made by SetUnit. Deaths and summons are queued during a frame and applied at fixed points in
 * OnUpdate, and Dispose nulls the state, so Init must run again before reuse.
 */
using System;
using System.Collections.Generic;
using FixedMath;
using Steer;

public class BattleService
{
    /// <summary>
    /// Keyed by each bullet's exact runtime type. GetBullet pops from here and AddBulletToPool
    /// pushes back, so a subclass never shares a stack with its base type.
    /// </summary>
    private Dictionary<System.Type, Stack<BulletBase>> bulletPool; // 子弹缓存池

    private TargetFindingLogic targetFindingLogic; // 单位寻敌逻辑

    private DamageCalcLogic damageCalcLogic;

    private TerritoryBuffMgr territoryBuffMgr;

    private BattleMsgMgr battleMsgMgr; // 传递数据到战斗表现层

    private SingleBattleUtils singleBattleUtils;

    private StatisticsDataLogic statisticsData;

    /// <summary>
    /// Keys come from singleBattleUtils.GetUnitId. Walls and towers are stored here too, so every
    /// loop over unitDict also visits buildings.
    /// </summary>
    private Dictionary<int, UnitBase> unitDict; // 所有兵种

    /// <summary>
    /// Filled only by SetUnit. Buildings never enter these lists, so rightUnitList can be empty
    /// while towers or the wall still stand.
    /// </summary>
    private List<UnitBase> leftUnitList, rightUnitList; // 双方兵种
    private List<BuildingUnit> buildingList;

    internal Steer.SteerService steerService;

    /// <summary>
    /// Ids queued by UnitDeath and drained by CheckRemoveUnit after the frame's updates. Deferring
    /// removal keeps unitDict and the team lists unchanged while OnUpdate enumerates them.
    /// </summary>
    private List<int> removeUnitList; // 准备移除的兵种列表
    /// <summary>
    /// Summon requests from the Call* methods. Units are created from them only inside OnUpdate,
    /// and only while the battle is not over.
    /// </summary>
    private List<SkillCallUnitData> callUnitList; // 技能召唤出的兵种列表
    /// <summary>
    /// Bullets in flight. A bullet whose IsHit is set is pooled and dropped on the next OnUpdate.
    /// </summary>
    private List<BulletBase> bulletList; // 子弹列表


    public BattleService()
    {
    }

    public bool isBattleStart { get; private set; }
    public bool isBattleOver { get; private set; } //战斗是否已经结束
    public bool rightTeamOnlyHaveBuilding { get; set; }

    /// <summary>
    /// Reads through singleBattleUtils, so it throws before Init and after Dispose, when that field
    /// is null.
    /// </summary>
    public float BattleTime { get { return singleBattleUtils.battleTime; } }
    private Action<BattleEndStatData> battleEndCallback; //战斗结束回调

    public BattleInitData battleInitData;

    /// <summary>
    /// Must run before any other member, because every collection and helper is created here. The
    /// helper systems receive this instance, and steerDebug is forwarded unchanged to SteerService.
    /// </summary>
    public void Init(SteerParams steerDebug) 
    {
        singleBattleUtils = new SingleBattleUtils();
        bulletPool = new Dictionary<Type, Stack<BulletBase>>();
        unitDict =new Dictionary<int, UnitBase>();
        leftUnitList =new List<UnitBase>();
        rightUnitList =new List<UnitBase>();
        buildingList =new List<BuildingUnit>();
        removeUnitList =new List<int>();
        bulletList =new List<BulletBase>();
        callUnitList =new List<SkillCallUnitData>();

        // 创建怪物回避系统
        steerService = new SteerService(this, SBattleGridUtils.orignPos, steerDebug, 15);
        territoryBuffMgr =new TerritoryBuffMgr(this); // 领地加成buff系统

        targetFindingLogic =new TargetFindingLogic(this);
        damageCalcLogic =new DamageCalcLogic(this);

        battleMsgMgr =new BattleMsgMgr(this);
        statisticsData =new StatisticsDataLogic(this);

        rightTeamOnlyHaveBuilding = false;
    }

    public List<UnitBase> LeftUnitList
    {
        get { return leftUnitList; }
    }
    public List<UnitBase> RightUnitList
    {
        get { return rightUnitList; }
    }

    public List<BuildingUnit> BuildingList
    {
        get { return buildingList; }
    }

    public Dictionary<int, UnitBase> UnitDict
    {
        get { return unitDict; }
    }

    public TargetFindingLogic TargetFindingMgr
    {
        get { return targetFindingLogic; }
    }

    public DamageCalcLogic DamageCalcLogic
    {
        get { return damageCalcLogic; }
    }

    public SingleBattleUtils SingleBattleUtils
    {
        get { return singleBattleUtils; }
    }

    public BattleMsgMgr BattleMsgMgr
    {
        get { return battleMsgMgr; }
    }

    public StatisticsDataLogic StatisticsData
    {
        get { return statisticsData; }
    }

    public TerritoryBuffMgr TerritoryBuffMgr
    {
        get { return territoryBuffMgr; }
    }

    /// <summary>
    /// 初始化战斗
    /// </summary>
    /// <param name="battleInitData"></param>
    /// <param name="battleStartData"></param>
    /// <param name="battleEndCallback"></param>
    public void InitBattle(BattleInitData battleInitData, BattleStartData battleStartData, Action<BattleEndStatData> battleEndCallback)
    {
        statisticsData.BattleInit(battleStartData.bossHp);

        // battleInitData has to be assigned before SetAllFormation, which reads the building and
        // formation lists from it.
        this.battleInitData = battleInitData;
        this.battleEndCallback = battleEndCallback;
        SetAllFormation();
    }

    /// <summary>
    /// 开始战斗逻辑
    /// </summary>
    public void BattleStart()
    {
        // Resets the clock and frame counter so BattleRemainTime and frame-based logic start from
        // zero for this battle.
        isBattleStart = true;
        isBattleOver = false;
        singleBattleUtils.battleTime = 0;
        singleBattleUtils.battleFrame = 0;

        // Second placement call. Sides already filled by InitBattle are skipped by the empty-list
        // guards, so units are not placed twice.
        SetAllFormation();
        // Runs after every unit is placed, because each hero's total is summed from the army units
        // present in unitDict.
        HandleHeroMarchNum(true);
        // Passive buffs and the life recompute that follows them happen before StartBattle, so
        // units start with buffed values.
        HandleHeroPassiveBuff();

		foreach (var unit in unitDict.Values)
		{
			unit.StartBattle();
		}
    }

    /// <summary>
    /// Places the buildings first, then the right formations, then the left, and unit ids are taken
    /// from GetUnitId in that order. A side whose list is still empty after an earlier call, for
    /// example because none of its formations resolved to a unit, is attempted again, including
    /// another SetOriginalFormation call.
    /// </summary>
    public void SetAllFormation()
    {
        SetBuilding();

        // 先设置右边方阵
        if (rightUnitList.Count <= 0)
        {
            List<UnitBaseData> rightFormationList = battleInitData.rightFormationList;
            statisticsData.SetOriginalFormation(rightFormationList, false);
            for (int i = 0, imax = rightFormationList.Count; i < imax; i++)
            {
                SetFormation(rightFormationList[i], eUnitTeam.Right);
            }
        }

        // 再设置左边方阵
        if (leftUnitList.Count <= 0)
        {
            List<UnitBaseData> leftFormationList = battleInitData.leftFormationList;
            statisticsData.SetOriginalFormation(leftFormationList, true);
            for (int i = 0, imax = leftFormationList.Count; i < imax; i++)
            {
                SetFormation(leftFormationList[i], eUnitTeam.Left);
            }
        }
    }

    /// <summary>
    /// For each hero, marchNumFromArmy becomes the sum of MaxMarchNum over same-team Army or
    /// MonsterArmy units whose config type equals the hero's armyType. Example: hero armyType 2,
    /// with same-team army units of type 2 holding 100 and 50 and one of type 3 holding 80, gives
    /// 150. The scan is quadratic in unit count.
    /// </summary>
    public void HandleHeroMarchNum(bool refreshHeroMaxMarchNum)
    {
        List<HeroUnit> heroList = new List<HeroUnit>();
        foreach (var unit in unitDict.Values)
        {
            if (unit.GetUnitType() == eUnitType.Hero)
            {
                HeroUnit heroUnit = unit as HeroUnit;
                heroList.Add(heroUnit);
                // Zeroed first so repeated calls recompute the total instead of adding to it.
                heroUnit.marchNumFromArmy = 0;

                foreach (var armyUnit in unitDict.Values)
                {
                    if (unit.Team == armyUnit.Team)
                    {
                        if (armyUnit.GetUnitType() == eUnitType.Army && ((ArmyUnit)armyUnit).config.type == heroUnit.heroConfig.armyType)
                        {
                            heroUnit.marchNumFromArmy += armyUnit.MaxMarchNum;
                        }
                        else if (armyUnit.GetUnitType() == eUnitType.MonsterArmy && ((MonsterArmyUnit)armyUnit).config.type == heroUnit.heroConfig.armyType)
                        {
                            heroUnit.marchNumFromArmy += armyUnit.MaxMarchNum;
                        }
                    }
                }
            }
        }

        // 刷新玩家英雄
        if (refreshHeroMaxMarchNum)
        {
            foreach (var heroUnit in heroList)
            {
                heroUnit.ResetMarchNum();
            }
        }
    }

    /// <summary>
    /// Every passive skill of every hero is decoded into a skill type, target type and number, then
    /// offered to every unit on that hero's team, the hero itself and that side's buildings
    /// included. TryAddHeroPassiveSkillBuff on the receiving unit decides whether the buff applies.
    /// </summary>
    public void HandleHeroPassiveBuff()
    {
        foreach (var unit in unitDict.Values)
        {
            if (unit.GetUnitType() == eUnitType.Hero)
            {
                HeroUnit heroUnit = unit as HeroUnit;
                var passiveMap = heroUnit.GetPassiveSkillMap();
                // A hero without passives is skipped here but still gets the life recompute in the
                // final loop.
                if (passiveMap == null)
                {
                    continue;
                }
                foreach (var passiveSkill in passiveMap)
                {
                    eHeroBattlePassiveSkillType skillType;
                    eHeroBattlePassiveSkillTargetType targetType;
                    double number;
                    heroUnit.GetPassiveSkillData(passiveSkill.Key, passiveSkill.Value, out skillType, out targetType, out number);
                    foreach (var armyUnit in unitDict.Values)
                    {
                        if (unit.Team == armyUnit.Team)
                        {
                            armyUnit.TryAddHeroPassiveSkillBuff(skillType, targetType, number);
                        }
                    }
                }
            }
        }

        // Runs once after every buff has been offered, so current life reflects all passives
        // together.
        foreach (var unit in unitDict.Values)
        {
            unit.SetCurrentLifeAfterHandleHeroPassiveSkill();
        }
    }

    public void SetBuilding()
    {
        // Builds the defence only when setup data has it and nothing is built yet, so buildings
        // are created at most once. All buildings join the right team, and statisticsData keeps
        // the building data for the end report.
        if (battleInitData.defenseBuildingData != null && buildingList.Count <= 0)
        {
            statisticsData.buildingData = battleInitData.defenseBuildingData;
            int unitId = singleBattleUtils.GetUnitId();
            BuildingUnit buildingUnit = new BuildingUnit();
            buildingUnit.InitBuilding(eBuildingUnitType.Wall);
            buildingUnit.Init(this, unitId, eUnitTeam.Right, battleInitData.defenseBuildingData.worldPos);
            buildingUnit.SetWall(battleInitData.defenseBuildingData.hp, 0);

            // The wall is added before any tower, so buildingList[0] is always the wall.
            // CheckBattleOver relies on that index to detect the defence falling.
            buildingList.Add(buildingUnit);
            unitDict.Add(unitId, buildingUnit);
            battleMsgMgr.CreateBuildingMsg(unitId, eUnitTeam.Right, "BattleBuildingWall1", buildingUnit.Position);

            // Each tower gets its own id, its entry in unitDict and a creation message. An empty
            // towerList leaves only the wall.
            var towerList = battleInitData.defenseBuildingData.towerList;
            for (int i = 0; i < towerList.Count; i++)
            {
                unitId = singleBattleUtils.GetUnitId();
                buildingUnit = new BuildingUnit();
                buildingUnit.InitBuilding(eBuildingUnitType.Tower);
                buildingUnit.Init(this, unitId, eUnitTeam.Right, towerList[i].position);
                buildingUnit.SetTower(towerList[i].buildingId, towerList[i].ammoCount, towerList[i].damage, towerList[i].aoe);

                buildingList.Add(buildingUnit);
                unitDict.Add(unitId, buildingUnit);
                battleMsgMgr.CreateBuildingMsg(unitId, eUnitTeam.Right, "BattleBuildingTower1", buildingUnit.Position);
            }
        }
    }

    /// <summary>
    /// 设置部队
    /// </summary>
    /// <param name="formationData"></param>
    /// <param name="team"></param>
    public void SetFormation(UnitBaseData formationData, eUnitTeam team)
    {
        // Converts placeGridV to grid coordinates, mirrors them for the right team, turns them
        // into a world position, adds the formation offset and places one unit. If the formation
        // config is missing, the error is logged and no unit is placed for this entry.
        int xGrid, yzGrid, xGrid2, yzGrid2;
        Vector2F basePos = Vector2F.Zero;

        SBattleGridUtils.V2P(formationData.placeGridV, out xGrid, out yzGrid);
        // Coordinates are doubled before PathLeft2Right and PathGridToPos, which take the doubled
        // values. For example, grid (3,4) becomes (6,8).
        xGrid2 = xGrid * 2;
        yzGrid2 = yzGrid * 2;
        // Only the right team passes through PathLeft2Right, so the same placeGridV gives a
        // different spot on each side.
        if (team == eUnitTeam.Right)
        {
            SBattleGridUtils.PathLeft2Right(xGrid2, yzGrid2, out xGrid2, out yzGrid2);
        }
        SBattleGridUtils.PathGridToPos(xGrid2, yzGrid2, out basePos.x, out basePos.y);

        FormationConfig fConfig = BattleConfigStore.Instance.GetFormationConfig(formationData.formationId, formationData.formationNum);
        if (fConfig == null)
        {
            ShareUtils.LogError("Incorrect fetching of configuration table，id = " + formationData.formationId);
            return;
        }
        // The config's grid pair is converted to Fix32 and applied as an offset that also depends
        // on team.
        Vector2F pos = SBattleGridUtils.WorldPosOffest(basePos, (Fix32)fConfig.grid[0], (Fix32)fConfig.grid[1], team);
        SetUnit(pos, team, formationData);
    }

    public UnitBase SetUnit(Vector2F worldPos, eUnitTeam team, UnitBaseData unitData)
    {
        // Any unitType other than Hero, Army, MonsterHero or Mech, MonsterArmy included, becomes a
        // MonsterArmyUnit. Init runs before SetData, then the unit is registered and the creation,
        // resource and HP messages are sent.
        int unitId = singleBattleUtils.GetUnitId();
        UnitBase unit;

        if (unitData.unitType == eUnitType.Hero)
        {
            unit = new HeroUnit();
        }
        else if (unitData.unitType == eUnitType.Army)
        {
            unit = new ArmyUnit();
        }
        else if (unitData.unitType == eUnitType.MonsterHero)
        {
            unit = new MonsterHeroUnit();
        }
        else if (unitData.unitType == eUnitType.Mech)
        {
            unit = new MechUnit();
        }
        else
        {
            unit = new MonsterArmyUnit();
        }
        unit.Init(this, unitId, team, worldPos);
        unit.SetData(unitData);
        unitDict.Add(unitId, unit);
        // Any team value other than Left is treated as the right team.
        if (team == eUnitTeam.Left)
        {
            leftUnitList.Add(unit);
        }
        else
        {
            rightUnitList.Add(unit);
        }

        battleMsgMgr.CreateUnitMsg(unitId, team, unitData.unitType, unit.PrefabRes, unit.Position,
            unitData.formationId, unitData.formationNum, unit.Color);
        battleMsgMgr.CheckBattleResources(unit.OtherRes);
        // The third argument is the life ratio. For example, CurrentLife 300 of MaxLife 400 sends
        // 0.75.
        battleMsgMgr.SetUnitHpMsg(unitId, unit.UnitRemainLife, (float)(unit.CurrentLife / unit.MaxLife));
        return unit;
    }

    /// <summary>
    /// 检查战斗时间是否已满
    /// </summary>
    private void CheckBattleTimeout()
    {
        // When remaining time reaches zero or below, the battle ends through BattleEnd(false),
        // which BattleEnd flips when IsSwop is set.
        if (!isBattleOver)
        {
            if (singleBattleUtils.BattleRemainTime <= 0)
            {
                isBattleOver = true;
                BattleEnd(false);
            }
        }
    }

    private void CheckBattleOver()
    {
        if (!isBattleOver)
        {
            // rightAllDead is set when leftUnitList is empty, and leftAllDead when the wall (or,
            // without buildings, rightUnitList) is gone. No left units gives BattleEnd(false), a
            // fallen wall or empty right list gives BattleEnd(true), and both give
            // BattleEnd(IsSwop), which the flip there turns into false either way.
            bool rightAllDead = false;
            bool leftAllDead = false;
            // With buildings present, only the wall decides the right side, so right-team troops
            // still alive do not delay a win.
            if (buildingList.Count > 0) // 存在防守建筑
            {
                rightAllDead = leftUnitList.Count <= 0;
                leftAllDead = buildingList[0].IsDeath;
            }
            else if (bulletList.Count <= 0) // 不存在防守建筑，且没有子弹存在
            {
                rightAllDead = leftUnitList.Count <= 0;
                leftAllDead = rightUnitList.Count <= 0;
            }
            if (rightAllDead && leftAllDead)
            {
                isBattleOver = true;
                BattleEnd(battleMsgMgr.IsSwop);
            }
            else if (rightAllDead)
            {
                isBattleOver = true;
                BattleEnd(false);
            }
            else if (leftAllDead)
            {
                isBattleOver = true;
                BattleEnd(true);
            }
        }
    }

    /// <summary>
    /// Unlike the timeout and elimination checks, this does not test isBattleOver first, so each
    /// call sends the end message and invokes the callback.
    /// </summary>
    public void ForceEndBattle(bool isWin)
    {
        isBattleOver = true;
        BattleEnd(isWin);
    }

    /// <summary>
    /// 战斗结束
    /// </summary>
    /// <param name="isWin"></param>
    private void BattleEnd(bool isWin)
    {
        // isWin arrives from the left team's point of view and is inverted when IsSwop is set. The
        // formation lists are likewise taken with !IsSwop for left and IsSwop for right.
        isWin = battleMsgMgr.IsSwop ? !isWin : isWin;
        battleMsgMgr.BattleEndMsg(isWin);
        // Remaining counts are recorded before the end data reads formations from statisticsData.
        // The callback is optional, and the end message is sent even without it.
        StatisticsUnitRemain();
        if (battleEndCallback != null)
        {
            BattleEndStatData endData = new BattleEndStatData()
            {
                isWin = isWin,
                leftFormations = statisticsData.GetFormations(!battleMsgMgr.IsSwop),
                rightFormations = statisticsData.GetFormations(battleMsgMgr.IsSwop),
                rightBuilding = statisticsData.buildingData,
                bossHp = (long)statisticsData.BossHp,
				towerKills = statisticsData.TowerKills,
                battleRecord = battleMsgMgr.GetBattleMsg(),
            };
            ShareUtils.Log(endData.ToString());
            battleEndCallback(endData);
        }
    }

    /// <summary>
    /// 统计死活状态
    /// </summary>
    private void StatisticsUnitRemain()
    {
        // Covers the units still in unitDict. Dead ones were already removed, with 0 recorded, by
        // CheckRemoveUnit.
        foreach (var unit in unitDict.Values)
        {
            eUnitType unitType = unit.GetUnitType();
            // Army types report soldiers left via UnitRemainLife, and every other unit, buildings
            // included, reports 1 for being alive.
            int remain = (unitType == eUnitType.Army || unitType == eUnitType.MonsterArmy) ? unit.UnitRemainLife : 1;

            statisticsData.StatisticsUnitRemain(unit.PlaceGridV, unit.Team, remain);
        }
    }

    /// <summary>
    /// 战斗中召唤部队
    /// </summary>
    /// <param name="worldPos"></param>
    /// <param name="team"></param>
    /// <param name="armyConfigId"></param>
    /// <param name="level"></param>
    /// <param name="number"></param>
    public void CallArmyUnit(Vector2F worldPos, eUnitTeam team, int armyConfigId, int level, int number, int CallMeID,eUnitType type)
    {
        // Only queues the request, and the unit appears on the next OnUpdate that is not over. The
        // second SetDate argument is fixed at 1, where CallHeroUnit passes its color.
        SkillCallUnitData sceneUnitData = new SkillCallUnitData()
        {
            worldPos = worldPos,
            team = team,
            armyConfigId = armyConfigId,
            level = level,
            number = number,
            CallMeId = CallMeID,
        };
        sceneUnitData.SetDate(type, 1);
        callUnitList.Add(sceneUnitData);
    }

    /// <summary>
    /// 战斗中召唤部队
    /// </summary>
    /// <param name="worldPos"></param>
    /// <param name="team"></param>
    /// <param name="armyConfigId"></param>
    /// <param name="level"></param>
    /// <param name="number"></param>
    public void CallHeroUnit(Vector2F worldPos, eUnitTeam team, int armyConfigId, int level, int number, int maxNumber, int fomationId, int CallMeID, eUnitType type, int color, int skillid, int skilllevel)
    {
        SkillCallUnitData sceneUnitData = new SkillCallUnitData()
        {
            worldPos = worldPos,
            team = team,
            armyConfigId = armyConfigId,
            level = level,
            number = number,
            CallMeId = CallMeID,
            maxNumber = maxNumber,
            fomationId = fomationId,
        };
        sceneUnitData.SetDate(type, color);
        // A skillid of 0 means no skill data is attached to the summon.
        if(skillid != 0)
        {
            sceneUnitData.SetSkillDate(skillid, skilllevel);
        }
        callUnitList.Add(sceneUnitData);
    }

    /// <summary>
    /// 战斗中召唤部队
    /// </summary>
    /// <param name="callHeroData"></param>
    public void CallHeroByHeroData(SkillCallUnitData callHeroData)
    {
        // Queued as given. When heroDataDircetUse is set, SetAddArmyUnit places that data directly
        // and ignores the other fields.
        callUnitList.Add(callHeroData);
    }

    /// <summary>
    /// 添加召唤部队
    /// </summary>
    /// <param name="callUnitData"></param>
    private void SetAddArmyUnit(SkillCallUnitData callUnitData)
    {
        // Direct hero data gives one unit with no lifetime set. Hero and MonsterHero give number
        // separate units sharing one data object, so number 3 creates three units and 0 creates
        // none. Army types give a single unit. All start Idle at the same worldPos, and timed
        // summons get SetLifeTime(10).
        if (callUnitData.heroDataDircetUse != null)
        {
            UnitBase unit = SetUnit(callUnitData.worldPos, callUnitData.team, callUnitData.heroDataDircetUse);
            unit.SwitchFSM(STATE.Idle);
        }
        else if (callUnitData.type == eUnitType.Hero)
        {

            UnitHeroData armyUnitData = new UnitHeroData();
            // CallMeId is stored on the data, which is what GetCallUnitNumberForOwner matches
            // against.
            armyUnitData.SetData(callUnitData.armyConfigId, callUnitData.level, callUnitData.number, callUnitData.maxNumber, callUnitData.fomationId, -1, callUnitData.CallMeId);
            armyUnitData.SetHeroData(callUnitData.color,callUnitData.SkillDic);
            for (int i = 0; i < callUnitData.number; i++)
            {
                UnitBase unit = SetUnit(callUnitData.worldPos, callUnitData.team, armyUnitData);
                unit.SwitchFSM(STATE.Idle);
                unit.SetLifeTime(10);
            }
        }
        else if (callUnitData.type == eUnitType.MonsterHero)
        {
            UnitMonsterHeroData armyUnitData = new UnitMonsterHeroData();
            armyUnitData.SetData(callUnitData.armyConfigId, callUnitData.level, callUnitData.number, callUnitData.maxNumber, callUnitData.fomationId, -1, callUnitData.CallMeId);
            for (int i = 0; i < callUnitData.number; i++)
            {
                UnitBase unit = SetUnit(callUnitData.worldPos, callUnitData.team, armyUnitData);
                unit.SwitchFSM(STATE.Idle);
                unit.SetLifeTime(10);
            }
        }
        else if (callUnitData.type == eUnitType.Army || callUnitData.type == eUnitType.MonsterArmy)
        {
            // An army summon is one unit holding number soldiers, as UnitArmyData counts them.
            UnitBaseData armyUnitData = callUnitData.type == eUnitType.Army ? new UnitArmyData() : (UnitBaseData)new UnitMonsterArmyData();
            armyUnitData.SetData(callUnitData.armyConfigId, callUnitData.level, callUnitData.number, callUnitData.maxNumber, callUnitData.fomationId, -1, callUnitData.CallMeId);
            UnitBase unit = SetUnit(callUnitData.worldPos, callUnitData.team, armyUnitData);
            unit.SwitchFSM(STATE.Idle);
            unit.SetLifeTime(10);
        }
        else
        {
            ShareUtils.LogError("Call Hero Error");
        }
    }

    /// <summary>
    /// Counts units in one team list whose CallMeID equals OwnerId. Queued summons not yet created
    /// are not counted, and dead units still count until CheckRemoveUnit removes them.
    /// </summary>
    public int GetCallUnitNumberForOwner(int OwnerId,eUnitTeam Unitteam)
    {
        int count = 0;
        if(Unitteam == eUnitTeam.Left)
        {
            foreach (UnitBase unit in leftUnitList)
            {
                if (unit.CallMeID == OwnerId)
                    count++;
            }
        }
        else
        {
            foreach (UnitBase unit in rightUnitList)
            {
                if (unit.CallMeID == OwnerId)
                    count++;
            }
        }
        return count;
    }

    public UnitBase GetUnit(int unitId)
    {
        UnitBase unit;
        // Returns null for an unknown or already removed id.
        unitDict.TryGetValue(unitId, out unit);
        return unit;
    }

    public Vector2F GetUnitPos(int unitId)
    {
        UnitBase unit;
        if (unitDict.TryGetValue(unitId, out unit))
        {
            return unit.Position;
        }
        // Vector2F.Infinite marks an id with no unit.
        return Vector2F.Infinite;
    }

    public Vector2F GetUnitSkillAimTargetPos(int unitId, int skillId)
    {
        UnitBase unit;
        if (unitDict.TryGetValue(unitId, out unit))
        {
            // With no skill target found, the caster's own position is returned instead.
            UnitBase skillAimTarget = unit.FindSkillTarget(skillId);
            if (skillAimTarget != null)
            {
                return skillAimTarget.Position;
            }
            else
            {
                return unit.Position;
            }
        }
        return Vector2F.Infinite;
    }

    /// <summary>
    /// 部队死亡
    /// </summary>
    /// <param name="unit"></param>
    public void UnitDeath(UnitBase unit)
    {
        // Only queues the id and sends the death message. The unit stays in unitDict and its team
        // list until CheckRemoveUnit. A repeated id is harmless, because the second lookup there
        // finds nothing.
        int unitId = unit.Id;
        removeUnitList.Add(unitId);
        battleMsgMgr.UnitDeathMsg(unitId);
    }

    /// <summary>
    /// 清除死亡单位
    /// </summary>
    private void CheckRemoveUnit()
    {
        // Drains the queue first-in first-out, updating the lists, recording 0 remaining,
        // disposing the unit and removing it from unitDict. A building is on the right team but
        // not in rightUnitList, so Remove does nothing for it, and it stays in buildingList.
        while (removeUnitList.Count > 0)
        {
            UnitBase unit;
            int unitId = removeUnitList[0];
            removeUnitList.RemoveAt(0);
            if (unitDict.TryGetValue(unitId, out unit))
            {
                if (unit.Team == eUnitTeam.Left)
                {
                    leftUnitList.Remove(unit);
                }
                else
                {
                    rightUnitList.Remove(unit);
                }
                statisticsData.StatisticsUnitRemain(unit.PlaceGridV, unit.Team, 0);
                unit.Dispose();
                unitDict.Remove(unitId);
            }
        }
    }

    /// <summary>
    /// Reuses a pooled instance of exactly this type, or else creates one with
    /// Activator.CreateInstance, which needs a public parameterless constructor. Either way, Init
    /// gives the bullet a fresh bullet id.
    /// </summary>
    public BulletBase GetBullet(Type type)
    {
        BulletBase bullet = null;
        Stack<BulletBase> pool;
        if (bulletPool.TryGetValue(type, out pool))
        {
            if (pool.Count > 0)
            {
                bullet = pool.Pop();
            }
        }
        if (bullet == null)
        {
            bullet = (BulletBase)Activator.CreateInstance(type);
        }
        bullet.Init(this, singleBattleUtils.GetBulletId());
        return bullet;
    }

    public void AddBulletToPool(BulletBase bullet)
    {
        Type type = bullet.GetType();
        Stack<BulletBase> pool;
        // The stack for a type is created on first return, and Clear runs before the push so
        // pooled bullets carry no state.
        if (!bulletPool.TryGetValue(type, out pool))
        {
            pool = new Stack<BulletBase>();
            bulletPool[type] = pool;
        }
        bullet.Clear();
        pool.Push(bullet);
    }

    /// <summary>
    /// Registers the bullet for movement in OnUpdate and notifies the message layer. Nothing here
    /// checks for duplicates.
    /// </summary>
    public void ShootBullet(BulletBase bullet)
    {
        bulletList.Add(bullet);
        battleMsgMgr.AddBulletObjMsg(bullet);
    }

    /// <summary>
    /// Returns each distinct config type among the right team's army units, in first-seen order.
    /// Heroes and buildings contribute nothing.
    /// </summary>
    public List<int> GetRightTeamAllArmyType()
    {
        List<int> typeList = new List<int>();
        foreach (var item in rightUnitList)
        {
            ArmyConfig config = null;
            if (item.GetUnitType() == eUnitType.Army)
            {
                config = (item as ArmyUnit).config;
            }
            else if (item.GetUnitType() == eUnitType.MonsterArmy)
            {
                config = (item as MonsterArmyUnit).config;
            }
            if (config != null)
            {
                if (!typeList.Contains(config.type))
                {
                    typeList.Add(config.type);
                }
            }
        }
        return typeList;
    }

    public void OnUpdate(float delta)
    {
        // Does nothing until BattleStart. After the battle ends, time, frame count, bullets and
        // removals still advance, but buffs, summons, buildings, units and steering stop.
        if (isBattleStart)
        {
            targetFindingLogic.FrameStart();
            singleBattleUtils.battleTime += delta;
            singleBattleUtils.battleFrame++;
            if (!isBattleOver)
            {
                territoryBuffMgr.OnUpdate(delta);
            }

            // 子弹移动
            int bulletNum = bulletList.Count;
            BulletBase bullet;
            // The index advances only when a bullet stays, so the next one shifts into slot i.
            // With three bullets and the second hit, bulletNum drops to 2 and the third is updated
            // at index 1. Bullets added during this loop wait until the next frame.
            for (int i = 0; i < bulletNum;)
            {
                bullet = bulletList[i];
                if (bullet.IsHit)
                {
                    AddBulletToPool(bullet);
                    bulletList.RemoveAt(i);
                    bulletNum--;
                }
                else
                {
                    bulletList[i].OnUpdate(delta);
                    i++;
                }
            }

            if (!isBattleOver)
            {
                // 战斗中召唤单位处理
                if (callUnitList != null && callUnitList.Count > 0)
                {
                    // Summons are created before units update, so new units act in the same frame.
                    for (int i = 0; i < callUnitList.Count; i++)
                    {
                        SetAddArmyUnit(callUnitList[i]);
                    }
                    callUnitList.Clear();
                }

                // 防守建筑
                for (int i = 0; i < buildingList.Count; i++)
                {
                    buildingList[i].OnUpdate(delta);
                }
                // 部队
                foreach (var unit in unitDict.Values)
                {
                    // Dead units remain in unitDict until CheckRemoveUnit, so they are skipped
                    // here.
                    if (!unit.IsDeath)
                    {
                        unit.OnUpdate(delta);
                    }
                }

                // 用rvo算新的速度
                steerService.Update((Fix32)delta);

                foreach (var unit in unitDict.Values)
                {
                    if (!unit.IsDeath)
                    {
                        unit.OnUpdateBuff(delta);
                    }
                }

                // 检查右边是否全为建筑
                if (buildingList.Count > 0 && rightUnitList.Count == 0)
                {
                    rightTeamOnlyHaveBuilding = true;
                }
            }
            // Removals happen before the end checks, so this frame's deaths count. Timeout is
            // checked before elimination, so on the same frame the timeout result wins.
            CheckRemoveUnit();
            CheckBattleTimeout();
            CheckBattleOver();
            targetFindingLogic.FrameEnd();
        }
    }

    /// <summary>
    /// Units are disposed through unitDict, while the team lists are only cleared. Bullets in
    /// flight and pooled bullets are disposed. Afterwards isBattleStart is false, so OnUpdate does
    /// nothing until Init and BattleStart run again.
    /// </summary>
    public void Dispose()
    {
        isBattleStart = false;
        isBattleOver = false;

        if (leftUnitList != null)
        {
            leftUnitList.Clear();
            leftUnitList = null;
        }
        if (rightUnitList != null)
        {
            rightUnitList.Clear();
            rightUnitList = null;
        }
        if (unitDict != null)
        {
            foreach (var unit in unitDict.Values)
            {
                unit.Dispose();
            }
            unitDict = null;
        }
        if (buildingList != null)
        {
            buildingList.Clear();
            buildingList = null;
        }

        if (bulletList != null)
        {
            for (int i = 0, imax = bulletList.Count; i < imax; i++)
            {
                bulletList[i].Dispose();
            }
            bulletList.Clear();
        }
        if (bulletPool != null)
        {
            foreach (var pool in bulletPool.Values)
            {
                while (pool.Count > 0)
                {
                    pool.Pop().Dispose();
                }
            }
            bulletPool.Clear();
            bulletPool = null;
        }
        if (removeUnitList != null)
        {
            removeUnitList.Clear();
            removeUnitList = null;
        }
        if (callUnitList != null)
        {
            callUnitList.Clear();
            callUnitList = null;
        }


        if (targetFindingLogic != null)
        {
            targetFindingLogic.Dispose();
            targetFindingLogic = null;
        }
        if (damageCalcLogic != null)
        {
            damageCalcLogic.Dispose();
            damageCalcLogic = null;
        }
        if (territoryBuffMgr != null)
        {
            territoryBuffMgr.Dispose();
            territoryBuffMgr = null;
        }
        if (statisticsData != null)
        {
            statisticsData.Dispose();
            statisticsData = null;
        }
		
        battleMsgMgr = null;
        singleBattleUtils = null;
        steerService = null;
        battleEndCallback = null;
    }

}
