/*
 * Models an enemy hero built from an NpcHeroConfig, a level-based HeroExpConfig and a color factor
 * taken from that config. Every write to CurrentLife reports the remaining life to battle
 * statistics and the UI as boss hp. SetData restores life from a saved boss hp when there is one.
 * All skill levels equal the exp config's level, and the death sound comes from a player hero
 * config that shares the same resource.
 */
using System;
using UnityEngine;
using FixedMath;
public class MonsterHeroUnit : UnitBase
{
    NpcHeroConfig heroConfig;
    HeroExpConfig expConfig;

    public double colorParam { get; private set; }

    public override int ArmyVariety { get { return heroConfig.variety; } }
    public override int ConfigId { get { return heroConfig.heroType; } }
    /// <summary>
    /// A positive forceOneObjectHp replaces the config term and the flat bonuses. Otherwise the hp,
    /// level and color factors are multiplied before the buffs are added.
    /// </summary>
    public override double OneObjectHp { get { return ((forceOneObjectHp > 0) ? forceOneObjectHp : heroConfig.hp * expConfig.hp * colorParam + BuffMgr.GetBuffResult(eBuffType.AddMaxHp) + additionData.HpAbsAdd) * (1 + additionData.HpPerAdd / 10000d + BuffMgr.GetBuffResult(eBuffType.AddPerMaxHp) / 10000d + HeroPassSkillAddHp) * globalHeroHpPara; } }
    public override double Atk { get { return (heroConfig.damage * expConfig.damage * colorParam + BuffMgr.GetBuffResult(eBuffType.AttackAdd) + additionData.AtkAbsAdd) * globalHeroAtkPara; } }
    public override double DamageRate { get { return AttackDamageRate + additionData.AtkPerAdd / 10000d + HeroPassSkillAddAtk; } }
    /// <summary>
    /// Unlike the other units, defense has no hero passive term.
    /// </summary>
    public override double Def { get { return (heroConfig.defense * expConfig.defense * colorParam + additionData.DefAbsAdd) * (1 + additionData.DefPerAdd / 10000d) * globalHeroDefPara; } }

    public override double CurrentLife
    {
        get { return base.CurrentLife; }
        // Runs on every assignment, including the initial fill in SetData, so statistics and UI
        // get each new value.
        protected set
        {
            base.CurrentLife = value;
            battleService.StatisticsData.StatisticsBossHp(UnitRemainLife);
            this.BattleMsgMgr.RefreshBossHpMsg(UnitRemainLife, (long)OneObjectHp);//通知UI刷新拿到的总血量和剩余血量
        }
    }
    public override int UnitRemainLife
    {
        get
        {
            // Example: CurrentLife 900 with MaxMarchNumForHp 9 reports 300. Values below one round
            // up.
            var tempValue = CurrentLife / Math.Sqrt(MaxMarchNumForHp);
            return (tempValue < 1) ? (int)Math.Ceiling(tempValue) : (int)Math.Round(tempValue);
        }
    }
    public override float Radius { get { return heroConfig.radius; } }
    public override float Speed { get { return heroConfig.speed; } }
    public override float MuzzleHeight { get { return heroConfig.muzzleHeight; } }
    public override float MuzzleZOffet { get { return heroConfig.muzzleZ; } }
    public override float MuzzleXOffet { get { return heroConfig.muzzleX; } }
    public override string PrefabRes { get { return heroConfig.res; } }
    public override string[] OtherRes { get { return heroConfig.otherRes; } }
    /// <summary>
    /// Fixed at 1 rather than read from the config.
    /// </summary>
    public override float AnimStandMoveSpeed { get { return 1f; } }
    public override int Color { get { return heroConfig.color; } }
    int deadSound = 0;
    public override int DeadSound { get { return deadSound; } }

    public override eUnitType GetUnitType() { return eUnitType.MonsterHero; }

    public override void SetData(UnitBaseData unitData)
    {
        base.SetData(unitData);
        UnitMonsterHeroData npcData = unitData as UnitMonsterHeroData;
        heroConfig = BattleConfigStore.Instance.GetNpcHeroConfig(npcData.monsterHeroType);
        expConfig = BattleConfigStore.Instance.GetHeroExpConfig(npcData.level);
        // Reset here so that when no related config is found, no sound is left over from earlier
        // data.
        deadSound = 0;
        if (heroConfig != null)
        {
            // Color comes from the NPC config, not from the unit data.
            colorParam = BattleConfigStore.Instance.GetHeroColorParam(heroConfig.color);
            // A stored positive boss hp restores life by multiplying by the square root of
            // MaxMarchNum. This undoes UnitRemainLife's division when MaxMarchNumForHp equals
            // MaxMarchNum: 300 with 9 marches gives 900.
            if (battleService.StatisticsData.BossHp > 0)
            {
                CurrentLife = battleService.StatisticsData.BossHp * Math.Sqrt(MaxMarchNum);
            }
            else
            {
                CurrentLife = MaxLife;      // 必须要在有战斗等级和颜色属性的时候才能计算，不能放在unite.SetData中算
            }
            SkillMgr.SetArmySkill(heroConfig.atkSkill, eSkillType.NormalAtk);

            int skillId = 0;
            // Every skill uses the exp config level; a level of 0 adds no skills.
            int skillLv = expConfig.level;
            if (skillLv > 0)
            {
                // A positive CallMeID gets only skill_2. Otherwise mainSkill is skipped when it is
                // 0, while skill_1, skill_2 and skill_3 are added without a check.
                if (CallMeID > 0)
                {
                    skillId = heroConfig.skill_2;
                    SkillMgr.SetHeroSkill(skillId, skillLv, eSkillType.NormalSkill);
                }
                else
                {
                    skillId = heroConfig.mainSkill;
                    if (skillId != 0)
                        SkillMgr.SetHeroSkill(skillId, skillLv, eSkillType.NormalSkill);

                    skillId = heroConfig.skill_1;
                    SkillMgr.SetHeroSkill(skillId, skillLv, eSkillType.NormalSkill);

                    skillId = heroConfig.skill_2;
                    SkillMgr.SetHeroSkill(skillId, skillLv, eSkillType.NormalSkill);

                    skillId = heroConfig.skill_3;
                    SkillMgr.SetHeroSkill(skillId, skillLv, eSkillType.NormalSkill);
                }
            }
            // Looks up the player hero config by this unit's resource; if none is found, deadSound
            // stays 0.
            HeroConfig hc = BattleConfigStore.Instance.GetRelatedHeroConfig(heroConfig.res);
            if (hc != null)
            {
                deadSound = hc.deadSound; 
            }


        }
        else
            ShareUtils.LogError("Failed to read monster hero config! id: " + npcData.configId.ToString());
    }

    /// <summary>
    /// Empty, so this step has no effect for monster heroes.
    /// </summary>
    public override void SetCurrentLifeAfterHandleHeroPassiveSkill(){}

    public override bool CheckHeroPassiveSkillType(eHeroBattlePassiveSkillTargetType tagetType)
    {
        return (tagetType == eHeroBattlePassiveSkillTargetType.All);
    }

    public override void Dispose()
    {
        base.Dispose();
        heroConfig = null;
        expConfig = null;
    }
}
