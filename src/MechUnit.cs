/*
 * Models a mech unit whose stats come from a MechConfig and a MechExpConfig, both fetched in
 * SetData. Its formulas follow the hero pattern without a color factor or summon rate, and they
 * use the global hero multipliers. Hero passive skills apply to it when they target All or Mech.
 */
using UnityEngine;
using System;

public class MechUnit : UnitBase
{
    public MechConfig mechConfig { get; private set; }
    public MechExpConfig expConfig;
    public override int ConfigId { get { return mechConfig.mechType; } }
    public override int ArmyVariety { get { return mechConfig.variety; } }
    /// <summary>
    /// The AddMaxHp and AddPerMaxHp buffs join the flat and percentage terms. With hp 500, level
    /// factor 2, no bonuses and global 1, the result is 1000.
    /// </summary>
    public override double OneObjectHp { get { return (mechConfig.hp * expConfig.hp + BuffMgr.GetBuffResult(eBuffType.AddMaxHp) + additionData.HpAbsAdd) * (1 + additionData.HpPerAdd / 10000d + BuffMgr.GetBuffResult(eBuffType.AddPerMaxHp) / 10000d + HeroPassSkillAddHp) * globalHeroHpPara; } }
    public override double Atk   { get { return (mechConfig.damage * expConfig.damage + BuffMgr.GetBuffResult(eBuffType.AttackAdd) + additionData.AtkAbsAdd) * globalHeroAtkPara; } }
    public override double Def { get { return (mechConfig.defense * expConfig.defense + additionData.DefAbsAdd) * (1 + additionData.DefPerAdd / 10000d + HeroPassSkillAddDef) * globalHeroDefPara; } }
    public override double DamageRate { get { return AttackDamageRate + additionData.AtkPerAdd / 10000d + HeroPassSkillAddAtk; } }
    public override int UnitRemainLife
    {
        get
        {
            // Uses the same square-root scaling as heroes: CurrentLife 400 with MaxMarchNumForHp 4
            // shows 200.
            double tempValue = CurrentLife / Math.Sqrt(MaxMarchNumForHp);
            if (tempValue < 1)
            {
                return (int)Math.Ceiling(tempValue);
            }
            return (int)Math.Round(tempValue);
        }
    }
    public override float Radius { get { return mechConfig.radius; } }
    public override float Speed { get { return mechConfig.speed; } }
    public override float MuzzleHeight { get { return mechConfig.muzzleHeight; } }
    public override float MuzzleZOffet { get { return mechConfig.muzzleZOffet; } }
    public override float MuzzleXOffet { get { return mechConfig.muzzleXOffet; } }
    public override string PrefabRes { get { return mechConfig.res; } }
    public override string[] OtherRes { get { return mechConfig.otherRes; } }
    public override float AnimStandMoveSpeed { get { return mechConfig.animStandMoveSpeed; } }
    public override int DeadSound { get { return mechConfig.deadSound; } }
    public int hurtSound { get { return mechConfig.hurtSound; } }
    public override bool IsFly{get{return mechConfig.IsFly;}}
    public override eUnitType GetUnitType() { return eUnitType.Mech; }

    public override void SetData(UnitBaseData unitData)
    {
        base.SetData(unitData);
        UnitMechData mechData = unitData as UnitMechData;
        // If the data is not a UnitMechData, only the base setup runs.
        if (mechData != null)
        {
            mechConfig = BattleConfigStore.Instance.GetMechConfig(mechData.configId);
            // The exp config is keyed by configId, level and intensify.
            expConfig = BattleConfigStore.Instance.GetMechExpConfig(mechData.configId, mechData.level, mechData.intensify);
            // Life is filled before the skill check, from the values the two looked-up configs
            // provide.
            CurrentLife = MaxLife;
            if (mechConfig != null)
                SkillMgr.SetArmySkill(mechConfig.atkSkill, eSkillType.NormalAtk);
        }
    }
    
    public override bool CheckHeroPassiveSkillType(eHeroBattlePassiveSkillTargetType tagetType)
    {
        return tagetType == eHeroBattlePassiveSkillTargetType.All || tagetType == eHeroBattlePassiveSkillTargetType.Mech;
    }

    public override void Dispose()
    {
        base.Dispose();
        mechConfig = null;
        expConfig = null;
    }
}
