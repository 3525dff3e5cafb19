/*
 * Carries what a summoned unit needs to spawn: position, team, type, config id, level, counts,
 * summoner id and formation, plus an optional skill map and an optional hero data object to use as
 * is.
 */
using System.Collections.Generic;

using UnityEngine;
using FixedMath;

/// <summary>
/// 技能召唤部队
/// </summary>
public class SkillCallUnitData
{
    public Vector2F worldPos;
    public eUnitTeam team;
    public eUnitType type;
    public int armyConfigId;
    public int level;
    public int number;
    public int CallMeId;
    public int color;
    public int maxNumber;
    public int fomationId;

    public Dictionary<int, int> SkillDic;

    public SkillCallUnitData()
    {
    }
    
    /// <summary> 为召唤部队增加技能 </summary>
    public void SetSkillDate(int skillid,int skillLevel)
    {
        // The map is created when the first skill is added, so a summon without skills keeps
        // SkillDic null; adding the same skill id twice makes Dictionary.Add throw.
        if (SkillDic == null)
        {
            SkillDic = new Dictionary<int, int>();
        }
        SkillDic.Add(skillid,skillLevel);
    }
    
    /// <summary> 伤害召唤部队通用数据 </summary>
    public void SetDate(eUnitType type,int color)
    {
        this.type = type;
        this.color = color;
    }

    public UnitHeroData heroDataDircetUse = null;//hero被召唤的时候直接使用对应的heroData
} 
