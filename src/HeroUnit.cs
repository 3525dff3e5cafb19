/*
 * Models a player hero whose stats come from a HeroConfig, a level-based HeroExpConfig and a color
 * multiplier, all fetched in SetData along with the passive skill levels. Stats scale config
 * values by the level and color factors, add buffs and additionData bonuses, then apply the summon
 * rate and global hero multipliers. ResetMarchNum limits the hero's march count to what its army
 * can supply. GetPassiveSkillData turns a passive skill id and level into a typed bonus value.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class HeroUnit : UnitBase
{
    public HeroConfig heroConfig { get; private set; }
    HeroExpConfig expConfig;
    int color;
    public double colorParam { get; private set; }
    public override int ConfigId { get { return heroConfig.heroType; } }
    public override int ArmyVariety { get { return heroConfig.variety; } }
    public override double OneObjectHp
    {
        get
        {
            double exp = 0;
            
                exp = expConfig.hp;
            
            // A positive forceOneObjectHp replaces the whole base term, including the AddMaxHp
            // buff and HpAbsAdd. Otherwise hp 200, level factor 1.5 and color 1.2 give 360, and a
            // 40 buff makes 400; HpPerAdd 1000 raises that to 440, and a summon rate of 0.5 gives
            // 220.
            return ((forceOneObjectHp > 0) ? forceOneObjectHp : heroConfig.hp * exp * colorParam + BuffMgr.GetBuffResult(eBuffType.AddMaxHp) + additionData.HpAbsAdd) * (1 + additionData.HpPerAdd / 10000d + BuffMgr.GetBuffResult(eBuffType.AddPerMaxHp) / 10000d + HeroPassSkillAddHp) * this.SummonHeroPropRate * UnitBase.globalHeroHpPara;
        }
    }

    public int forceMaxHp;
    public int marchNumFromArmy;//如果武将英灵以部队超出了可以带的兵力，则控制兵数量和血量
    bool hasResetMarchNum = false;
    int heroInitMarchNum;
    /// <summary>
    /// Multiplier on hp and attack, set from the unit data in SetData; 1 leaves them unchanged.
    /// </summary>
    public double SummonHeroPropRate = 1;
    /// <summary>
    /// The first call saves MaxMarchNum as the baseline, and later calls clamp against that saved
    /// value, not the current one. marchNumFromArmy is clamped between 30% of the baseline
    /// (truncated) and the baseline. With a baseline of 10: 2 gives 3, 6 stays 6, and 15 gives 10.
    /// </summary>
    public void ResetMarchNum()
    {
        if (!hasResetMarchNum)
        {
            heroInitMarchNum = this.MaxMarchNum;
        }
        hasResetMarchNum = true;
        int leastMarchNum = (int)(heroInitMarchNum * 0.3f);
        if (marchNumFromArmy < leastMarchNum)
        {
            this.MaxMarchNum = leastMarchNum;
        }
        else if (marchNumFromArmy >= heroInitMarchNum)
        {
            this.MaxMarchNum = heroInitMarchNum;
        }
        else
        {
            this.MaxMarchNum = marchNumFromArmy;
        }
    }

    public override double Atk
    {
        get
        {
            double exp = 0;
            exp = expConfig.damage;
            // There is no percentage term here, because AtkPerAdd goes into DamageRate. The summon
            // rate applies to attack but not to defense.
            return (heroConfig.damage * exp * colorParam + BuffMgr.GetBuffResult(eBuffType.AttackAdd) + additionData.AtkAbsAdd) * this.SummonHeroPropRate * UnitBase.globalHeroAtkPara;
        }
    }
    public override double Def { get { return (heroConfig.defense * expConfig.defense * colorParam + additionData.DefAbsAdd) * (1 + additionData.DefPerAdd/ 10000d + HeroPassSkillAddDef) * globalHeroDefPara; } }
    public override double DamageRate { get { return AttackDamageRate + additionData.AtkPerAdd / 10000d + HeroPassSkillAddAtk; } }
    
    public override int UnitRemainLife
    {
        get
        {
            // Divides life by the square root of the march count: CurrentLife 900 with
            // MaxMarchNumForHp 9 gives 300. Results below one round up, and larger ones use
            // banker's rounding.
            double tempValue = CurrentLife / Math.Sqrt(MaxMarchNumForHp);
            if (tempValue < 1)
            {
                return (int)Math.Ceiling(tempValue);
            }
            return (int)Math.Round(tempValue);
        }
    }

    public override float Radius { get { return heroConfig.radius; } }
    public override float Speed { get { return heroConfig.speed; } }
    public override float MuzzleHeight { get { return heroConfig.muzzleHeight; } }
    public override float MuzzleZOffet { get { return heroConfig.muzzleZOffet; } }
    public override float MuzzleXOffet { get { return heroConfig.muzzleXOffet; } }
    public override string PrefabRes { get { return heroConfig.res; } }
    public override string[] OtherRes { get { return heroConfig.otherRes; } }
    public override float AnimStandMoveSpeed { get { return heroConfig.animStandMoveSpeed; } }
    public override int Color { get { return color; } }
    public override int DeadSound { get { return heroConfig.deadSound; } }
    public int hurtSound { get { return heroConfig.hurtSound; } }
	
    public UnitHeroData HeroData { get; private set; }
    /// <summary>
    /// Only hero type 1030034 counts as flying.
    /// </summary>
    public override bool IsFly { get {return heroConfig.heroType == 1030034;} }
    public override eUnitType GetUnitType() { return eUnitType.Hero; }

    public override void SetData(UnitBaseData unitData)
    {
        base.SetData(unitData);
        UnitHeroData heroData = unitData as UnitHeroData;
        color = heroData.color;
        heroConfig = BattleConfigStore.Instance.GetHeroConfig(heroData.configId);
        expConfig = BattleConfigStore.Instance.GetHeroExpConfig(heroData.level);
        // colorParam multiplies hp, attack, defense and fight.
        colorParam = BattleConfigStore.Instance.GetHeroColorParam(heroData.color);
        passiveSkillMap = heroData.passiveSkillDict;
        SummonHeroPropRate = heroData.summonUnitPropRate;
        // HeroData is kept only when skill 1300364 has a level; otherwise it stays null.
        if (heroData.GetSkillLevel(1300364) > 0)
        {
            HeroData = heroData;
        }
        // A missing level config stops setup before life and skills are set, because the stat
        // formulas read it.
        if (expConfig == null)
        {
            ShareUtils.LogError("HeroUnit.SetData    expConfig is null, heroData.level ==" + heroData.level);
            return;
        }
        if (heroConfig != null)
        {
            CurrentLife = MaxLife;
            SkillMgr.SetArmySkill(heroConfig.atkSkill, eSkillType.NormalAtk);
            // A positive CallMeID gets only skill_2; otherwise mainSkill and skill_1 are added.
            // Each skill is added only when the hero's level in it is above zero.
            if (CallMeID > 0)
            {
                int skillId = heroConfig.skill_2;
                int skillLv = heroData.GetSkillLevel(skillId);
                if (skillLv > 0)
                    SkillMgr.SetHeroSkill(skillId, skillLv, eSkillType.NormalSkill);
            }
            else
            {
                int skillId = heroConfig.mainSkill;
                int skillLv = heroData.GetSkillLevel(skillId);
                if (skillLv > 0)
                    SkillMgr.SetHeroSkill(skillId, skillLv, eSkillType.NormalSkill);

                skillId = heroConfig.skill_1;
                skillLv = heroData.GetSkillLevel(skillId);
                if (skillLv > 0)
                    SkillMgr.SetHeroSkill(skillId, skillLv, eSkillType.NormalSkill);
            }
        }
        else
            ShareUtils.LogError("HeroUnit.SetData    heroConfig is null, configId ==" + unitData.configId);
    }

    public override bool CheckHeroPassiveSkillType(eHeroBattlePassiveSkillTargetType tagetType)
    {
        return tagetType == eHeroBattlePassiveSkillTargetType.All;
    }

    public override void OnUpdate(float delta)
    {
        base.OnUpdate(delta);
    }

    public override void HandleDeath()
    {
        base.HandleDeath();
    }

    public override void Dispose()
    {
        base.Dispose();
        heroConfig = null;
        expConfig = null;
        HeroData = null;
    }


    //-------------被动技能数据
    Dictionary<int, int> passiveSkillMap;
    /// <summary>
    /// Returns the same dictionary instance that SetData assigned, so callers who change it change
    /// the hero's map.
    /// </summary>
    public Dictionary<int, int> GetPassiveSkillMap() { return passiveSkillMap; }
    public void GetPassiveSkillData(int skillId, int skillLevel, out eHeroBattlePassiveSkillType propType, out eHeroBattlePassiveSkillTargetType targetType, out double value)
    {
        // Example: fight 100, level factor 2 and color 1.5 give 300. With effectbase 0.5 and a
        // level addition of 10, a type-1 skill yields 10 + 300 / 100 × 0.5 = 11.5.
        double baseAtk = heroConfig.fight * expConfig.fight * colorParam;

        HeroPassiveSkillConfig skillBaseConfig = BattleConfigStore.Instance.GetHeroPassiveSkillConfig(skillId);
        double partValue = BattleConfigStore.Instance.GetHeroPassiveSkillLvAddition(skillId, skillLevel);
        propType = (eHeroBattlePassiveSkillType)(skillBaseConfig.additionType);
        targetType = (eHeroBattlePassiveSkillTargetType)(skillBaseConfig.additionTarget);

        HeroPassiveSkillLevelConfig skillLvConfig = BattleConfigStore.Instance.GetHeroPassiveSkillLvConfig(skillId, skillLevel);
        // A missing level config makes the effect base 0, so a type-1 result is partValue alone.
        // Every other skill type reports 0.
        double ecddUnitPropRate = skillLvConfig != null ? skillLvConfig.effectbase : 0d;
        // 百分比结果这样算
        if (skillBaseConfig.skillType == 1)
        {
			value = partValue + baseAtk / 100d * ecddUnitPropRate;
        }
        else
            value = 0;
    }
}
