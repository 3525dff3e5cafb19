/*
 * Hero data whose stats multiply three config lookups: the base hero value, the level row factor
 * and the color factor. For example, hp 100 with level factor 1.5 and color factor 1.2 gives 180.
 * A missing hero or level row makes the stat 0. Active skill levels live in a private map set by
 * SetHeroData and read through GetSkillLevel; passive skills sit in a separate public map.
 * SetCanUseOnlyOneSkill zeroes every other entry in the active map.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄部队（玩家1or2）数据
/// </summary>
public class UnitHeroData : UnitBaseData
{
    public int color;
    private Dictionary<int, int> skillDict;
    public Dictionary<int, int> passiveSkillDict;

    public double summonUnitPropRate = 1.0;//用于影响自身召唤的单位的系数。英雄是系数1，dlc英雄1是系数20%

    public UnitHeroData()
    {

    }

    public override eUnitType unitType
    {
        get { return eUnitType.Hero; }
    }

    public override double unitHp
    {
        get
        {
            HeroConfig config = BattleConfigStore.Instance.GetHeroConfig(this.configId);
            HeroExpConfig expConfig = BattleConfigStore.Instance.GetHeroExpConfig(level);
            double colorParam = BattleConfigStore.Instance.GetHeroColorParam(color);
            if (config != null && expConfig != null)
                return config.hp * expConfig.hp * colorParam;
            else
                return 0;
        }
    }

    public override double unitAtk
    {
        get
        {
            HeroConfig config = BattleConfigStore.Instance.GetHeroConfig(this.configId);
            HeroExpConfig expConfig = BattleConfigStore.Instance.GetHeroExpConfig(this.level);
            double colorParam = BattleConfigStore.Instance.GetHeroColorParam(color);
            if (config != null && expConfig != null)
                return config.damage * expConfig.damage * colorParam;
            else
                return 0;
        }
    }

    public override double unitDef
    {
        get
        {
            HeroConfig config = BattleConfigStore.Instance.GetHeroConfig(this.configId);
            HeroExpConfig expConfig = BattleConfigStore.Instance.GetHeroExpConfig(this.level);
            double colorParam = BattleConfigStore.Instance.GetHeroColorParam(color);
            if (config != null && expConfig != null)
                return config.defense * expConfig.defense * colorParam;
            else
                return 0;
        }
    }

    public void SetHeroData(int color, Dictionary<int, int> skillDict)
    {
        this.color = color;
        this.skillDict = skillDict;
    }
    
    public void SetHeroPassiveSkill(Dictionary<int, int> skillDict)
    {
        this.passiveSkillDict = skillDict;
    }
    
    public int GetSkillLevel(int skillId)
    {
        // Returns 0 both for a skill the hero lacks and when no map was set, the same value as a
        // skill held at level 0.
        int level = 0;
        if (skillDict != null)
            skillDict.TryGetValue(skillId, out level);
        return level;
    }
    
    //测试用
    public void SetTestSkill(HeroConfig heroConfig)
    {

    }

    //只能使用指定id的技能
    public void SetCanUseOnlyOneSkill(int skillId)
    {
        // Keys are collected first so the map is not changed while it is being enumerated; the map
        // must already be set, or the foreach throws.
        List<int> keyList = new List<int>();
        foreach (KeyValuePair<int, int> pair in skillDict)
        {
            if (pair.Key != skillId)
                keyList.Add(pair.Key);
        }
        // Entries are kept at level 0 rather than removed, so GetSkillLevel reports 0 for them.
        foreach (int key in keyList)
        {
            //HINT:为什么要设为0？由于这样会导致关卡中的让敌方变状态异常之类的技能失效。
            //如要去除不是这个流浪剑客的技能就做个管控，
            //首先向外提供个函数，需要管控技能以及管控时间，
            //把应管控技能的处理放到队列里等待执行（因为动态数据修改需要避免异步问题）
            //然后利用skillId和储存在队列中的技能Id进行比较，若不相同则不执行技能并从队列中剔除，若相同则说明已过持续时间则直接退出
            skillDict[key] =0;
        }
    }
}
