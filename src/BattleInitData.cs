/*
 * Builds the setup for one battle: a list of unit data for each side, an optional defense building
 * and a side-wide stat bonus for each side. Units come from one of two sources.
 * SetPVEMonsterConfigId parses an NPC troop config string. SetActorFormation reads server
 * formation DTOs. Each path picks a UnitBaseData subclass from the config id prefix or the unit
 * type, calls SetData, applies per-unit additions and appends the unit to the chosen side. Both
 * paths refuse to fill a side that already has units, so the shared BattleGlobalData.Instance
 * needs Clear between battles.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using FixedMath;
using slg.protocol;

/// <summary>
/// 战斗加成数据
/// </summary>
public class BattleAddData
{
    public double AtkAbsAdd { get; set; } //绝对值加成-攻击
    public double AtkPerAdd { get; set; } //百分比加成（1表示1%）-攻击
    public double HpAbsAdd { get; set; } //绝对值加成-生命
    public double HpPerAdd { get; set; } //百分比加成（1表示1%）-生命
    public double DefAbsAdd { get; set; } //绝对值加成-防御
    public double DefPerAdd { get; set; } //百分比加成（1表示1%）-防御
    public double SpeedAbsAdd { get; set; } //绝对值加成-速度
    public double SpeedPerAdd { get; set; } //百分比加成（1表示1%）-速度

    /// <summary>
    /// Zeroes all eight bonuses so the same instance can be reused; BattleInitData.Clear calls this
    /// on both side bonuses instead of replacing them.
    /// </summary>
    public void Clear()
    {
        AtkAbsAdd = 0;
        AtkPerAdd = 0;
        HpAbsAdd = 0;
        HpPerAdd = 0;
        DefAbsAdd = 0;
        DefPerAdd = 0;
        SpeedAbsAdd = 0;
        SpeedPerAdd = 0;
    }
}

/// <summary>
/// 战斗结束统计数据
/// </summary>
public struct BattleEndStatData
{
    public bool isWin;
    public List<UnitBaseData> leftFormations;
    public List<UnitBaseData> rightFormations;
    public UnitBuildingData rightBuilding;
    public long bossHp;
    public int towerKills;
    public BattleMsgDTO battleRecord;
    public string battleOperations; //玩家操作记录，PVE结束请求上报

    /// <summary> 打印统计数据信息 </summary>
    override public string ToString()
    {
        // Each count is the sum of the number field over a side's units, so two left units holding
        // 30 and 20 give leftRemainCount 50. Both lists must be non-null, or the Count access
        // throws.
        int leftRemainCount = 0;
        int rightRemainCount = 0;
        int num = leftFormations.Count;
        for (int i = 0; i < num; i++)
        {
            leftRemainCount += leftFormations[i].number;
        }

        num = rightFormations.Count;
        for (int i = 0; i < num; i++)
        {
            rightRemainCount += rightFormations[i].number;
        }

        // Only the win flag and the two sums are printed; the building, boss hp, tower kills,
        // record and operations are left out.
        return string.Format("Battle End,BattleEndStatData Info: isWin ={0},leftRemainCount ={1},rightRemainCount ={2},", isWin,
            leftRemainCount, rightRemainCount);
    }
}

/// <summary>
/// 全局战斗数据
/// </summary>
public class BattleGlobalData : BattleInitData
{
    /// <summary>
    /// One shared instance, created when the class is first used; it adds no members, so all its
    /// state lives in the BattleInitData fields.
    /// </summary>
    public static readonly BattleGlobalData Instance = new BattleGlobalData();
}

/// <summary>
/// 战斗初始化数据
/// </summary>
public class BattleInitData
{
    /// <summary>
    /// Reset to Left by Clear; no code in this class reads it.
    /// </summary>
    public eUnitTeam myTeam;

    public List<UnitBaseData> leftFormationList;
    public List<UnitBaseData> rightFormationList;
    /// <summary>
    /// Stays null until SetDefenseBuilding runs, and Clear sets it back to null, so readers must
    /// allow for a battle with no building.
    /// </summary>
    public UnitBuildingData defenseBuildingData;

    //左边全体军队属性加成(基于UnitBaseData的加成属性，这个属性暂时没用)
    public BattleAddData leftAdditon;
    //右边全体军队属性加成(基于UnitBaseData的加成属性，这个属性主要用于PVE--->world boss)
    public BattleAddData rightAddition;

    /// <summary>
    /// The lists and bonus objects are created once here and afterwards only emptied by Clear, so
    /// references other code holds to them keep pointing at the live objects.
    /// </summary>
    public BattleInitData()
    {
        leftFormationList = new List<UnitBaseData>();
        rightFormationList = new List<UnitBaseData>();
        leftAdditon = new BattleAddData();
        rightAddition = new BattleAddData();
    }

    /// <summary> 获取英雄怪物的技能列表 </summary>
    Dictionary<int, int> GetMonsterHeroSkills(int configId, int level)
    {
        // The attack skill is always added at the unit's level, and each of the two passive skills
        // is added only once its unlock tier is reached. The three ids must differ, because
        // Dictionary.Add throws on a repeated key.
        HeroConfig hConfig = BattleConfigStore.Instance.GetHeroConfig(configId);
        Dictionary<int, int> dict = new Dictionary<int, int>();
        dict.Add(hConfig.atkSkill, level);

        int[] passivePkillIds = new[] { hConfig.mainSkill, hConfig.skill_1 }; //被动技能

        HeroSkillConfig temp;
        foreach (var v in passivePkillIds)
        {
            temp = BattleConfigStore.Instance.GetHeroSkillConfig(v);
            // The tier uses integer division: levels 1 to 5 give 0 and level 11 gives 2, so a
            // skill with unlock 2 appears from level 11 on, at the same level as the attack skill.
            if ((level - 1) / 5 >= temp.unlock) //激活技能
            {
                dict.Add(v, level);
            }
        }

        return dict;
    }

    /// <summary>设置单个怪物作为目标 </summary>
    public void SetPVEMonsterConfigId(int troopConfigId, bool isLeft)
    {
        // If the side already has units, the call logs and returns without changing anything, so a
        // second call cannot double the troop.
        if (HasFormationData(isLeft))
        {
            ShareUtils.LogError("SetPVEMonsterConfigId Error: HasFormationData the Right Data Repetition ");
            return;
        }

        //怪物配置
        int logicGridH = 0;
        int logicGridV = 0;
        int configId = 0;
        int level = 1;

        UnitBaseData data;
        //怪物部队
        NpcTroopConfig nConfig = BattleConfigStore.Instance.GetNpcTroopConfig(troopConfigId);
        // A missing troop config leaves the side empty and only logs.
        if (nConfig == null)
        {
            ShareUtils.LogError(string.Format("怪物部队配表没找到,troopConfigId===={0}", troopConfigId));
            return;
        }
        // The formation string is split by ConfigManager.Semicolon into entries, and each entry by
        // ConfigManager.Comma into H, V, config id and level, with empty pieces dropped. int.Parse
        // throws on a non-numeric field, and indexing throws if an entry has fewer than four
        // parts.
        string[] monsterArray = nConfig.formation.Split(ConfigManager.Semicolon, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < monsterArray.Length; i++)
        {
            //怪物数据
            string[] monsterItem = monsterArray[i].Split(ConfigManager.Comma, StringSplitOptions.RemoveEmptyEntries);
            logicGridH = int.Parse(monsterItem[0]);
            logicGridV = int.Parse(monsterItem[1]);
            configId = int.Parse(monsterItem[2]);
            level = int.Parse(monsterItem[3]);

            // The logical H/V grid pair is folded into the single placement index that SetData
            // stores as placeGridV.
            int placeGridV = SBattleGridUtils.P2V(logicGridH, logicGridV);
            // Integer division by 10000 keeps the id's leading digits: 1400123 / 10000 = 140,
            // which selects the monster hero branch.
            int configType = configId / 10000; //获取部队类型

            if (configType == 140) //英雄配表140
            {
                data = new UnitMonsterHeroData();
                NpcHeroConfig heroConfig = BattleConfigStore.Instance.GetNpcHeroConfig(configId);
                // Monster heroes enter with number 1 and the troop's maxNum as their march total;
                // their formation comes from the NPC hero config.
                data.SetData(configId, level, 1, nConfig.maxNum, heroConfig.formation, placeGridV);
            }
            else if (configType == 102 || configType == 146) //兵种配表102—赫拉族、巨族100——101
            {
                // Army monsters get the troop's maxNum as both number and march total;
                // UnitMonsterArmyData.SetData then sets maxMarchNum from number anyway.
                data = new UnitMonsterArmyData();
                ArmyConfig aConfig = BattleConfigStore.Instance.GetArmyConfig(configId);
                if (aConfig != null)
                    data.SetData(configId, level, nConfig.maxNum, nConfig.maxNum, aConfig.formation, placeGridV);
                else
                    ShareUtils.LogError("Get Army Config Failed! configId==" + configId);
            }
            else if (configType == 103) //英雄配表103
            {
                UnitHeroData hdata = new UnitHeroData();
                // For these heroes the color is derived from the level as (level - 1) / 2, so
                // level 7 gives color 3.
                hdata.SetHeroData((level - 1) / 2, GetMonsterHeroSkills(configId, level));
                HeroConfig heroConfig = BattleConfigStore.Instance.GetHeroConfig(configId);
                data = hdata;
                data.SetData(configId, level, 1, nConfig.maxNum, heroConfig.formation, placeGridV);
            }
            else if (configType == 147) //DLC英雄1
            {
                UnitMechData mData = new UnitMechData();
                //DLC英雄1（NPC）
                int colorept = 0;//龙族持有的 安纳尔-生命之息 脉冲有几层
                MechConfig mConfig = BattleConfigStore.Instance.GetMechConfig(configId);
                //给npc英雄的皮肤
                mData.SetMechIntensify(colorept);
                // SetMechIntensify runs before any stat is read, because the mech stat getters
                // look up MechExpConfig by intensify as well as by id and level.
                mData.SetData(configId, level, 1, nConfig.maxNum, mConfig.formation, placeGridV);
                data = mData;
            }
            else
            {
                // An unknown prefix skips only this entry; the rest of the troop is still built.
                ShareUtils.LogError("ConfigType Error，Type==" + configType);
                continue;
            }

            // The unit is appended before its bonuses are set; the list holds the same object, so
            // the SetUnitAddition calls below still reach it.
            SetFormationData(data, isLeft);

            //怪物部队属性加成
            AdditionDTO addition = new AdditionDTO() { type = AdditionType.ATK, per = nConfig.atkBuff };
            data.SetUnitAddition(addition);
            AdditionDTO addition2 = new AdditionDTO() { type = AdditionType.HP, per = nConfig.hpBuff };
            data.SetUnitAddition(addition2);
            AdditionDTO addition3 = new AdditionDTO() { type = AdditionType.DEFENSE, per = nConfig.defBuff };
            data.SetUnitAddition(addition3);
        }
    }

    //设置我方上阵信息
    public void SetActorFormation(List<FormationDetailDTO> formationDetails, bool isLeft)
    {
        //HINT:HasFormationData-因为到最后模拟器可能是放在MF中，所以在战斗初始化工厂类中就建好了玩家的队伍数据，
        //这个时候ReceiveWar就不需要处理了，等待服务器下发怪物信息；
        //后期还是放到ReceiveWar中统一处理，省得怪兽在左，玩家在右时需要再处理，用flag去区分是谁就行了
        if (HasFormationData(isLeft))
        {
            ShareUtils.LogError(string.Format("HasFormationData the {0} Data Repetition", isLeft ? "Left" : "Right"));
            return;
        }

        int count = formationDetails.Count;
        for (int i = 0; i < count; i++)
        {
            FormationDTO formation = formationDetails[i].formation;
            UnitBaseData data = null;

            // Each DTO type maps to a data class. Hero entries split their skill list into active
            // skills (id prefix 130) and passive skills (id prefix 160).
            if (formation.type == UnitType.UNIT_TYPE_HERO) //0：英雄;
            {
                UnitHeroData hdata = new UnitHeroData();
                hdata.SetHeroData(formationDetails[i].color, GetHeroSkill(formationDetails[i].skillList));
                hdata.SetHeroPassiveSkill(GetHeroPassiveSkill(formationDetails[i].skillList));
                data = hdata;
            }
            else if (formation.type == UnitType.UNIT_TYPE_ARMY) //2：部队;
            {
                data = new UnitArmyData();
            }
            else if (formation.type == UnitType.UNIT_TYPE_MONSTER_HERO) //4：怪物英雄;
            {
                // Monster heroes are told apart by config id prefix, as in SetPVEMonsterConfigId;
                // any prefix other than 140 or 103 leaves data null, and the entry is dropped.
                int configType = formation.configId / 10000;
                if (configType == 140) //英雄配表140
                {
                    data = new UnitMonsterHeroData();
                }
                else if (configType == 103) //英雄配表103
                {
                    UnitHeroData hdata = new UnitHeroData();
                    hdata.SetHeroData((formationDetails[i].level - 1) / 2, GetMonsterHeroSkills(formation.configId, formationDetails[i].level));
                    data = hdata;
                }
            }
            else if (formation.type == UnitType.UNIT_TYPE_MONSTER_ARMY) //5：怪物部队;
            {
                data = new UnitMonsterArmyData();
            }
            else if (formation.type == UnitType.UNIT_TYPE_MECH) //7：dlc英雄1;
            {
                UnitMechData mData = new UnitMechData();
                // For mechs the DTO color field is used as the intensify level.
                mData.SetMechIntensify(formationDetails[i].color);
                data = mData;
            }

            // Any type not matched above leaves data null, and the entry is skipped without a log.
            if (data != null)
            {
                List<AdditionDTO> additionList = formationDetails[i].additions;
                // The flat value of the first NUM addition becomes the march total, or 0 if there
                // is none; army units then overwrite it with their count in their own SetData.
                int num = 0;
                foreach (var v in additionList)
                {
                    if (v.type == AdditionType.NUM)
                    {
                        num = v.abs;
                        break;
                    }
                }

                // SetData has to run before the addition loop, because it replaces additionData
                // with a fresh object.
                data.SetData(formation.configId, formationDetails[i].level, formation.count, num, formation.formationId, formation.position);

                // Every addition is passed on. NUM and other unhandled types change nothing, and a
                // later entry of the same type overwrites an earlier one.
                foreach (var v in additionList)
                {
                    data.SetUnitAddition(v);
                }

                SetFormationData(data, isLeft);
            }
        }
    }

    //设置全体军队属性加成，同类型后者覆盖前者
    public void SetActorAddition(List<AdditionDTO> additions, bool isLeft)
    {
        // Writes into the existing side bonus without clearing it, so any type absent from the
        // list keeps its previous values. Only ATK, HP and DEFENSE are read; the speed fields are
        // never set here.
        BattleAddData add = isLeft ? leftAdditon : rightAddition;
        foreach (var v in additions)
        {
            if (v.type == AdditionType.ATK) { add.AtkAbsAdd = v.abs; add.AtkPerAdd = v.per; }
            else if (v.type == AdditionType.HP) { add.HpAbsAdd = v.abs; add.HpPerAdd = v.per; }
            else if (v.type == AdditionType.DEFENSE) { add.DefAbsAdd = v.abs; add.DefPerAdd = v.per; }
        }
    }

    public void SetDefenseBuildingTest()
    {
    }

    public void SetDefenseBuilding(BattlePVPBuilding defBuilding)
    {
        // A new building replaces any earlier one. The wall sits at (0, 180) and the two towers at
        // x = -33 and x = 33 on the same line; both towers share the building's aoe flag, and
        // tower1 is added to the list first.
        defenseBuildingData = new UnitBuildingData();
        defenseBuildingData.SetWallData(new Vector2F(0, 180), defBuilding.wallHP);
        defenseBuildingData.SetTowerData(defBuilding.tower1.buildingId, new Vector2F(-33, 180), defBuilding.tower1.ammoAmount, defBuilding.tower1.atk, defBuilding.aoe);
        defenseBuildingData.SetTowerData(defBuilding.tower2.buildingId, new Vector2F(33, 180), defBuilding.tower2.ammoAmount, defBuilding.tower2.atk, defBuilding.aoe);
    }

    /// <summary> 获取英雄的技能列表 </summary>
    Dictionary<int, int> GetHeroSkill(List<HeroSkillDTO> skillList)
    {
        // Keeps only ids whose prefix is 130 (for example 1300051 / 10000 = 130) and maps each id
        // to its level; all other ids, passive ones included, are ignored.
        Dictionary<int, int> dict = new Dictionary<int, int>();

        int num = skillList.Count;
        for (int i = 0; i < num; i++)
        {
            if (skillList[i].id / 10000 == 130) //技能:130
            {
                dict.Add(skillList[i].id, skillList[i].level);
            }
        }

        return dict;
    }

    /// <summary> 英雄被动技能列表 </summary>
    Dictionary<int, int> GetHeroPassiveSkill(List<HeroSkillDTO> skillList)
    {
        // Applies the same filter as GetHeroSkill with prefix 160; in both methods a repeated id
        // in skillList makes Dictionary.Add throw.
        Dictionary<int, int> dict = new Dictionary<int, int>();

        int num = skillList.Count;
        for (int i = 0; i < num; i++)
        {
            if (skillList[i].id / 10000 == 160) //被动技能:160
            {
                dict.Add(skillList[i].id, skillList[i].level);
            }
        }

        return dict;
    }

    bool HasFormationData(bool isLeft)
    {
        List<UnitBaseData> dataList = isLeft ? leftFormationList : rightFormationList;
        return dataList.Count > 0;
    }

    void SetFormationData(UnitBaseData data, bool isLeft)
    {
        List<UnitBaseData> dataList = isLeft ? leftFormationList : rightFormationList;
        dataList.Add(data);
    }

    /// <summary>
    /// Empties the lists and bonuses in place, drops the building reference and puts the team back
    /// to Left. The unit objects themselves are only released from the lists, not reset.
    /// </summary>
    public void Clear()
    {
        myTeam = eUnitTeam.Left;

        leftFormationList.Clear();
        rightFormationList.Clear();
        defenseBuildingData = null;

        leftAdditon.Clear();
        rightAddition.Clear();
    }
}
