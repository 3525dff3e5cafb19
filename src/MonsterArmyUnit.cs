/*
 * Models an enemy army unit that uses the same ArmyConfig and stat formulas as player armies. It
 * reports the config's type as ConfigId and has no steering radius adjustment. SetData reads
 * configId straight from the base data, fills life and sets the normal attack skill, and Dispose
 * clears the config.
 */
using UnityEngine;
using FixedMath;
public class MonsterArmyUnit : UnitBase
{
    public ArmyConfig config { get; private set; }
    /// <summary>
    /// Returns the config type, not its id as ArmyUnit does.
    /// </summary>
    public override int ConfigId { get { return config.type; } }
    public override int ArmyVariety { get { return config.armyVariety; } }
    /// <summary>
    /// The flat bonus comes first, then the percentage factor in ten-thousandths: hp 200 with
    /// HpPerAdd 2500 and no other bonuses gives 250.
    /// </summary>
    public override double OneObjectHp { get { return (config.hp + additionData.HpAbsAdd) * (1 + additionData.HpPerAdd / 10000d + HeroPassSkillAddHp) * globalArmyHpPara; } }
    public override double Atk { get { return (config.damage + additionData.AtkAbsAdd) * globalArmyAtkPara; } }
    public override double DamageRate { get { return AttackDamageRate + additionData.AtkPerAdd / 10000d + HeroPassSkillAddAtk; } }
    public override double Def { get { return (config.defense + additionData.DefAbsAdd) * (1 + additionData.DefPerAdd / 10000d + HeroPassSkillAddDef) * globalArmyDefPara; } }
    
    public override int UnitRemainLife
    {
        get
        {
            // Life fraction times march count: half life with 10 marches shows 5. A result of 0.2
            // still shows 1, and 2.5 rounds to 2 under banker's rounding.
            var ul = (CurrentLife / MaxLife) * MaxMarchNumForHp;
            if(ul < 1){
                return (int)System.Math.Ceiling(ul);
            }else{
                return (int)System.Math.Round(ul);
            }
        }
    }

    public override float Radius { get { return config.radius; } }
    public override float Speed   { get { return config.speed; } }
    public override float MuzzleHeight   { get { return config.muzzleHeight; } }
    public override float MuzzleZOffet { get { return config.muzzleZ; } }
    public override float MuzzleXOffet { get { return config.muzzleX; } }
    public override string PrefabRes { get { return config.res; } }
    public override string[] OtherRes { get { return config.otherRes; } }
    public override float AnimStandMoveSpeed { get { return config.animStandMoveSpeed; } }
    public override bool IsFly { get { return config.isfly; } }
    public override int DeadSound { get { return config.deadSound; } }

    public override void SetData(UnitBaseData unitData)
    {
        base.SetData(unitData);
        // No cast is needed because configId is on the base data. A null result only logs an
        // error.
        config = BattleConfigStore.Instance.GetArmyConfig(unitData.configId);
        if (config != null)
        {
            CurrentLife = MaxLife;
            SkillMgr.SetArmySkill(config.atk, eSkillType.NormalAtk);
        }
        else
            ShareUtils.LogError("MonsterArmyUnit.SetData    config is null, configId ==" + unitData.configId);
    }

    public override eUnitType GetUnitType() { return eUnitType.MonsterArmy; }

    public override bool CheckHeroPassiveSkillType(eHeroBattlePassiveSkillTargetType tagetType)
    {
        if (tagetType == eHeroBattlePassiveSkillTargetType.All) return true;
        // Apart from All, only target values 1 to 5 that equal the config type match.
        return (int)tagetType >= 1 && (int)tagetType <= 5 && (int)tagetType == config.type;
    }

    public override void Dispose()
    {
        base.Dispose();
        config = null;
    }
}
