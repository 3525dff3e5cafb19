/*
 * Loads the battle-related tables once through ConfigManager and answers lookups by id for heroes,
 * skills, armies, formations, mechs, monsters, buffs, bullets, shadows, expeditions and string
 * parameters. The constructor takes ready keyed dictionaries for single-key tables and builds its
 * own indexes for the rest. These are per-skill and per-GvE-type lists padded with a null at
 * position 0 so a level can serve as an index, a formation-by-num map and a three-level mech
 * experience map. After construction the fields are only read. On a miss the getters return null,
 * 0.0 or the key itself, and some of them also log through ShareUtils.
 */
using System.Collections.Generic;

public class BattleConfigStore
{
    /// <summary>
    /// Built when the type is first used, so ConfigManager.CreateInstance must already have run:
    /// every load below goes through ConfigManager.Instance, which is null before that call.
    /// </summary>
    public static readonly BattleConfigStore Instance = new BattleConfigStore();
    private Dictionary<string, ParameterConfig> parameterDic;
    private Dictionary<int, ArmyConfig> armyConfigDict;
    /// <summary>
    /// Keyed by formation id, then by the row's num; InitArmyConfig fills it.
    /// </summary>
    private Dictionary<int, Dictionary<int, FormationConfig>> formationConfigDict;
    private Dictionary<int, AtkSkillConfig> armySkillConfigDict;
    private Dictionary<int, MechConfig> mechConfigDict;
    /// <summary>
    /// Nested by mech id, then level, then strengthen; a lookup needs all three keys.
    /// </summary>
    private Dictionary<int, Dictionary<int, Dictionary<int, MechExpConfig>>> mechExpConfigDic;

    private Dictionary<int, HeroConfig> heroConfigDict;
    private Dictionary<int, HeroColorConfig> heroColorConfigDict;
    private Dictionary<int, HeroExpConfig> heroExpConfigDict;
    private Dictionary<int, HeroSkillConfig> heroSkillCfgDict;
    /// <summary>
    /// Per skill id, the level rows in table order after a null at position 0, so position k holds
    /// the k-th row read for that skill.
    /// </summary>
    private Dictionary<int, List<HeroSkillLevelConfig>> heroSkillLvCfgDict;
    private Dictionary<int, HeroPassiveSkillConfig> heroPassiveSkillCfgDict;
    /// <summary>
    /// Same padded layout as heroSkillLvCfgDict, for passive skills.
    /// </summary>
    private Dictionary<int, List<HeroPassiveSkillLevelConfig>> heroPassiveSkillLvCfgDict;


    /// <summary>
    /// Per type, the rows in table order after a null at position 0; GetNpcMapGvEConfig treats the
    /// position as the level.
    /// </summary>
    private Dictionary<int, List<NpcMapGvEConfig>> npcMapGvEConfigDict;
    private Dictionary<int, NpcMonsterConfig> npcMonsterConfigDict;
    private Dictionary<int, ActivityMonsterBossConfig> activityMonsterBossConfigDict;
    private Dictionary<int, ActivityMonsterNpcConfig> activityMonsterNpcConfigDict;
    private Dictionary<int, NpcHeroConfig> npcHeroConfigDict;
    private Dictionary<int, NpcTroopConfig> npcTroopConfigDict;
    private Dictionary<int, ExpeditionConfig> expeditionConfigDict;

    private Dictionary<int, BuffConfig> buffConfigDict;
    private Dictionary<int, BulletConfig> bullectConfigDict;
    private Dictionary<string, ShadowConfig> ShadowConfigDict;

    public string resourceVersion = string.Empty;

    /// <summary>
    /// Each Init helper reads only ConfigManager and writes only its own fields, so their order
    /// here does not matter. Passing false keeps any dictionary ConfigManager has cached, and the
    /// store holds that same object rather than a copy.
    /// </summary>
    public BattleConfigStore()
    {
        #region 战斗配置相关
        buffConfigDict = ConfigManager.Instance.GetConfig<int, BuffConfig>();
        bullectConfigDict = ConfigManager.Instance.GetConfig<int, BulletConfig>(false);
        ShadowConfigDict = ConfigManager.Instance.GetConfig<string, ShadowConfig>(false);
        expeditionConfigDict = ConfigManager.Instance.GetConfig<int, ExpeditionConfig>();
        InitHeroConfig();
        InitArmyConfig();
        InitMonsterConfig();
        InitMechConfig();
        #endregion
        parameterDic = ConfigManager.Instance.GetConfig<string, ParameterConfig>();
    }


    /// <summary>
    /// Returns the configured value, or the id itself when no row matches: GetParameter("abc") with
    /// no such row returns "abc", so a caller cannot tell a miss from a value equal to its id.
    /// </summary>
    public string GetParameter(string id)
    {
        ParameterConfig config;
        if (parameterDic.TryGetValue(id, out config))
        {
            return config.value;
        }
        return id;
    }

    public void ReloadTestBattleConfig()
    {
    }

    private void InitMonsterConfig()
    {
        npcHeroConfigDict = ConfigManager.Instance.GetConfig<int, NpcHeroConfig>(false);
        npcTroopConfigDict = ConfigManager.Instance.GetConfig<int, NpcTroopConfig>(false);
        npcMonsterConfigDict = ConfigManager.Instance.GetConfig<int, NpcMonsterConfig>(false);

        activityMonsterBossConfigDict = ConfigManager.Instance.GetConfig<int, ActivityMonsterBossConfig>();
        activityMonsterNpcConfigDict = ConfigManager.Instance.GetConfig<int, ActivityMonsterNpcConfig>(false);

        // Rows are grouped by type in the order the list gives them: two rows of type 5 read as A
        // then B give [null, A, B], so GetNpcMapGvEConfig(5, 1) is A; no field besides type
        // affects the position.
        npcMapGvEConfigDict = new Dictionary<int, List<NpcMapGvEConfig>>();
        List<NpcMapGvEConfig> list = ConfigManager.Instance.GetConfig<NpcMapGvEConfig>();
        int len = list.Count;
        NpcMapGvEConfig config = null;
        for (int i = 0; i < len; i++)
        {
            config = list[i];
            List<NpcMapGvEConfig> tmpList;
            if (!npcMapGvEConfigDict.TryGetValue(config.type, out tmpList))
            {
                tmpList = new List<NpcMapGvEConfig>();
                // The null pad shifts every row up one place, so position 1 holds the first row of
                // that type.
                tmpList.Add(null);
                npcMapGvEConfigDict[config.type] = tmpList;
            }
            tmpList.Add(config);
        }
    }


    private void InitHeroConfig()
    {
        heroConfigDict = ConfigManager.Instance.GetConfig<int, HeroConfig>(false);
        heroSkillCfgDict = ConfigManager.Instance.GetConfig<int, HeroSkillConfig>(false);
        heroColorConfigDict = ConfigManager.Instance.GetConfig<int, HeroColorConfig>(false);
        heroExpConfigDict = ConfigManager.Instance.GetConfig<int, HeroExpConfig>(false);
        heroPassiveSkillCfgDict = ConfigManager.Instance.GetConfig<int, HeroPassiveSkillConfig>(false);

        //技能等级
        heroSkillLvCfgDict = new Dictionary<int, List<HeroSkillLevelConfig>>();
        // Built the same way as the GvE lists, keyed by skillId; HeroSkillLevelConfig.level is
        // never read, so each skill's rows must appear in ascending level order from 1 with no
        // gaps for position and level to agree.
        List<HeroSkillLevelConfig> skillLvList = ConfigManager.Instance.GetConfig<HeroSkillLevelConfig>();
        int skillLvListCount = skillLvList.Count;
        for (int i = 0; i < skillLvListCount; i++)
        {
            HeroSkillLevelConfig info = skillLvList[i];
            int skillId = info.skillId;
            List<HeroSkillLevelConfig> infoList;
            if (!heroSkillLvCfgDict.TryGetValue(skillId, out infoList))
            {
                infoList = new List<HeroSkillLevelConfig>();
                infoList.Add(null);
                // Add cannot throw here because TryGetValue has just shown the key is absent.
                heroSkillLvCfgDict.Add(skillId, infoList);
            }
            infoList.Add(info);
        }


        //被动技能等级
        heroPassiveSkillLvCfgDict = new Dictionary<int, List<HeroPassiveSkillLevelConfig>>();
        // Same padded layout for passive skill levels, keyed by skillId.
        List<HeroPassiveSkillLevelConfig> pSkillLvList = ConfigManager.Instance.GetConfig<HeroPassiveSkillLevelConfig>();
        int pSkillLvListCount = pSkillLvList.Count;
        for (int i = 0; i < pSkillLvListCount; i++)
        {
            HeroPassiveSkillLevelConfig info = pSkillLvList[i];
            int skillId = info.skillId;
            List<HeroPassiveSkillLevelConfig> infoList;
            if (!heroPassiveSkillLvCfgDict.TryGetValue(skillId, out infoList))
            {
                infoList = new List<HeroPassiveSkillLevelConfig>();
                infoList.Add(null);
                heroPassiveSkillLvCfgDict.Add(skillId, infoList);
            }
            infoList.Add(info);
        }


    }

    private void InitMechConfig()
    {
        mechConfigDict = ConfigManager.Instance.GetConfig<int, MechConfig>(false);

        mechExpConfigDic = new Dictionary<int, Dictionary<int, Dictionary<int, MechExpConfig>>>();

        Dictionary<int, Dictionary<int, MechExpConfig>> expDict1 = null;
        Dictionary<int, MechExpConfig> expDict2 = null;
        // Each row lands at mechExpConfigDic[id][level][strengthen]; a row with id 3, level 2,
        // strengthen 0 is reached by GetMechExpConfig(3, 2, 0).
        List<MechExpConfig> mechList = ConfigManager.Instance.GetConfig<MechExpConfig>();
        MechExpConfig config = null;
        for (int i = 0; i < mechList.Count; i++)
        {
            config = mechList[i];
            if (!mechExpConfigDic.TryGetValue(config.id, out expDict1))
            {
                expDict1 = new Dictionary<int, Dictionary<int, MechExpConfig>>();
                mechExpConfigDic.Add(config.id, expDict1);
            }

            //等级
            if (!expDict1.TryGetValue(config.level, out expDict2))
            {
                expDict2 = new Dictionary<int, MechExpConfig>();
                expDict1.Add(config.level, expDict2);
            }
            // Dictionary.Add throws ArgumentException if two rows share id, level and strengthen,
            // which stops the store's construction.
            expDict2.Add(config.strengthen, config);
        }
    }


    private void InitArmyConfig()
    {
        armySkillConfigDict = ConfigManager.Instance.GetConfig<int, AtkSkillConfig>();
        armyConfigDict = ConfigManager.Instance.GetConfig<int, ArmyConfig>();

        formationConfigDict = new Dictionary<int, Dictionary<int, FormationConfig>>();

        // Rows are indexed by their fomation field and then by num; GetFormationConfig(formation,
        // num) reads them back.
        List<FormationConfig> list = ConfigManager.Instance.GetConfig<FormationConfig>();
        int len = list.Count;
        FormationConfig config = null;
        Dictionary<int, FormationConfig> tmpFromationDic = null;
        for (int i = 0; i < len; i++)
        {
            config = list[i];
            if (!formationConfigDict.TryGetValue(config.fomation, out tmpFromationDic))
            {
                tmpFromationDic = new Dictionary<int, FormationConfig>();
                formationConfigDict.Add(config.fomation, tmpFromationDic);
            }
            // Two rows with the same fomation and num make Add throw ArgumentException.
            tmpFromationDic.Add(config.num, config);
        }
    }

    /// <summary>
    /// Returns the default value without logging when id is absent; most single-table getters below
    /// work the same way.
    /// </summary>
    public BuffConfig GetBuffConfig(int id)
    {
        BuffConfig config;
        buffConfigDict.TryGetValue(id, out config);
        return config;
    }

    public BulletConfig GetBullectConfig(int id)
    {
        BulletConfig config;
        bullectConfigDict.TryGetValue(id, out config);
        return config;
    }

    public ShadowConfig GetShadowConfig(string name)
    {
        ShadowConfig config;
        ShadowConfigDict.TryGetValue(name, out config);
        return config;
    }

    //--------------------------------------------------
    //获取HeroConfig表中的数据
    //--------------------------------------------------
    public HeroConfig GetHeroConfig(int heroType)
    {
        HeroConfig config;
        heroConfigDict.TryGetValue(heroType, out config);
        return config;
    }

    //--------------------------------------------------
    //获取HeroExpConfig表中的数据
    //--------------------------------------------------
    public HeroExpConfig GetHeroExpConfig(int level)
    {
        HeroExpConfig config;
        heroExpConfigDict.TryGetValue(level, out config);
        return config;
    }

    /// <summary>
    /// A missing color gives 0.0, the same result as a row whose param is 0.
    /// </summary>
    public double GetHeroColorParam(int color)
    {
        HeroColorConfig config;
        if (heroColorConfigDict.TryGetValue(color, out config))
        {
            return config.param;
        }
        return 0.0d;
    }

    //--------------------------------------------------
    //获取HeroSkillConfig表中的数据
    //--------------------------------------------------
    public HeroSkillConfig GetHeroSkillConfig(int skillId)
    {
        HeroSkillConfig config;
        heroSkillCfgDict.TryGetValue(skillId, out config);
        return config;
    }

    /// <summary>
    /// Level is a position in the padded list. With rows for levels 1 to 3 the list has four
    /// entries, so level 3 returns the third row's damage. Level 4, like an unknown skill, returns
    /// 0.0 without logging.
    /// </summary>
    public double GetHeroSkillLvDamage(int skillId, int level)
    {

        List<HeroSkillLevelConfig> levelConfigList;
        if (heroSkillLvCfgDict.TryGetValue(skillId, out levelConfigList))
        {
            if (null != levelConfigList)
            {
                if (levelConfigList.Count > level)
                    return levelConfigList[level].damage;
            }
            else
            {
                ShareUtils.LogError("get skill Damge error  SkillId: " + skillId + "  skilllevel: " + level);
            }
        }
        return 0.0d;
    }





    //--------------------------------------------------
    //获取HeroPassiveSkillConfig表中的数据
    //--------------------------------------------------
    public HeroPassiveSkillConfig GetHeroPassiveSkillConfig(int skillId)
    {
        HeroPassiveSkillConfig config;
        heroPassiveSkillCfgDict.TryGetValue(skillId, out config);
        return config;
    }

    /// <summary>
    /// Every miss here is logged and returns 0.0, including a level past the end; with three level
    /// rows, level 3 returns the third row's additionBase.
    /// </summary>
    public double GetHeroPassiveSkillLvAddition(int skillId, int level)
    {
        // This checks the skill table and the level dictionary before indexing the level rows.
        // Level 0 returns the null pad.
        if (heroPassiveSkillCfgDict.ContainsKey(skillId) && heroPassiveSkillLvCfgDict.ContainsKey(skillId) && heroPassiveSkillLvCfgDict[skillId].Count > level)
        {
            return heroPassiveSkillLvCfgDict[skillId][level].additionBase;
        }
        ShareUtils.LogError("get passive skill addition error  SkillId: " + skillId + "  skilllevel: " + level);
        return 0.0d;
    }

    /// <summary>
    /// Runs the same three checks as GetHeroPassiveSkillLvAddition but returns the whole row, or
    /// null after logging.
    /// </summary>
    public HeroPassiveSkillLevelConfig GetHeroPassiveSkillLvConfig(int skillId, int level)
    {
        if (heroPassiveSkillCfgDict.ContainsKey(skillId) && heroPassiveSkillLvCfgDict.ContainsKey(skillId) && heroPassiveSkillLvCfgDict[skillId].Count > level)
        {
            return heroPassiveSkillLvCfgDict[skillId][level];
        }
        ShareUtils.LogError("get passive skill addition error  SkillId: " + skillId + "  skilllevel: " + level);
        return null;
    }

    //--------------------------------------------------
    //获取ArmyConfig表中的数据
    //--------------------------------------------------
    public ArmyConfig GetArmyConfig(int id)
    {
        // Unlike most getters here, a missing id is logged before null is returned.
        if (armyConfigDict.ContainsKey(id))
        {
            return armyConfigDict[id];
        }
        ShareUtils.LogError("army config get  error");
        return null;
    }

    //--------------------------------------------------
    //获取MechConfig表中的数据
    //--------------------------------------------------
    public MechConfig GetMechConfig(int mechType)
    {
        MechConfig config;
        mechConfigDict.TryGetValue(mechType, out config);
        return config;
    }

    public MechExpConfig GetMechExpConfig(int id, int level, int strengthen)
    {
        Dictionary<int, Dictionary<int, MechExpConfig>> tmpDic1;
        Dictionary<int, MechExpConfig> tmpDic2;
        // Walks id, then level, then strengthen; a miss at any of the three steps falls through to
        // the single log line, which records all three keys.
        if (mechExpConfigDic.TryGetValue(id, out tmpDic1))
        {
            if (tmpDic1.TryGetValue(level, out tmpDic2))
            {
                if (tmpDic2.ContainsKey(strengthen))
                {
                    return tmpDic2[strengthen];
                }
            }
        }
        ShareUtils.LogError(string.Format("Get MechExpConfig Error,id =={0},level ={1},strengthen = {2}", id, level, strengthen));
        return null;
    }

    //--------------------------------------------------
    //获取NpcMonsterConfig表中的数据
    //--------------------------------------------------
    public NpcMonsterConfig GetMonsterConfig(int monsterId)
    {
        NpcMonsterConfig config;
        npcMonsterConfigDict.TryGetValue(monsterId, out config);
        return config;
    }

    public ExpeditionConfig GetExpeditionConfig(int exId)
    {
        ExpeditionConfig config;
        expeditionConfigDict.TryGetValue(exId, out config);
        return config;
    }

    //--------------------------------------------------
    //获取NpcTroop表中的数据
    //--------------------------------------------------
    public NpcTroopConfig GetNpcTroopConfig(int id)
    {
        NpcTroopConfig config;
        npcTroopConfigDict.TryGetValue(id, out config);
        return config;
    }

    //--------------------------------------------------
    //获取NpcHeroConfig表中的数据
    //--------------------------------------------------
    public NpcHeroConfig GetNpcHeroConfig(int heroType)
    {
        NpcHeroConfig config;
        npcHeroConfigDict.TryGetValue(heroType, out config);
        return config;
    }

    public NpcMapGvEConfig GetNpcMapGvEConfig(int type, int level)
    {
        List<NpcMapGvEConfig> tmpList;
        // Level 0 returns the null pad and a level at or past Count returns null, both without
        // logging; with [null, A, B], level 2 is B and level 3 is null.
        if (npcMapGvEConfigDict.TryGetValue(type, out tmpList))
        {
            if (tmpList.Count > level)
            {
                return tmpList[level];
            }
        }
        return null;
    }
    
    public ActivityMonsterBossConfig GetActivityMonsterBossConfig(int type)
    {
        ActivityMonsterBossConfig config;
        activityMonsterBossConfigDict.TryGetValue(type, out config);
        return config;
    }

    public ActivityMonsterNpcConfig GetActivityMonsterNpcConfig(int id)
    {
        ActivityMonsterNpcConfig config;
        activityMonsterNpcConfigDict.TryGetValue(id, out config);
        return config;
    }

    //--------------------------------------------------
    //获取FormationConfig
    //--------------------------------------------------
    public FormationConfig GetFormationConfig(int formation, int num)
    {
        FormationConfig config = null;
        Dictionary<int, FormationConfig> tmpDic = null;
        // A missing formation and a missing num both leave config null and are logged the same
        // way.
        if (formationConfigDict.TryGetValue(formation, out tmpDic))
        {
            tmpDic.TryGetValue(num, out config);
        }
        if (config == null)
        {
            ShareUtils.LogError(string.Format("Read the formation Error, id===={0}, the number is {1}", formation, num));
        }
        return config;
    }

    // 获取默认队形表 （客户端常用），之前的队行是依靠下一级队形配置来的
    public FormationConfig GetFormationConfig(int formation)
    {
        // Returns whichever row the inner dictionary enumerates first, or null without logging
        // when the formation is unknown.
        Dictionary<int, FormationConfig> tmpDic = null;
        if (formationConfigDict.TryGetValue(formation, out tmpDic))
        {
            foreach (FormationConfig config in tmpDic.Values)
            {
                return config;
            }
        }
        return null;
    }


    public AtkSkillConfig GetSkillConfig(int atkType)
    {
        AtkSkillConfig config;
        armySkillConfigDict.TryGetValue(atkType, out config);
        return config;
    }

    public HeroConfig GetRelatedHeroConfig(string res)
    {
        HeroConfig config = null;
        // Scans every hero row, skips null entries and returns the first whose res equals the
        // argument by ordinal string comparison, or null when none matches. In the worst case each
        // call walks the whole table.
        foreach (KeyValuePair<int, HeroConfig> item in heroConfigDict)
        {
            config = item.Value;
            if (config == null)
            {
                continue;
            }
            if (config.res == res)
            {
                return config;
            }
        }
        return null;
    }



}
