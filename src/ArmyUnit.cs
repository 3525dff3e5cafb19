/*
 * Describes a player army unit whose stats, visuals and attack skill come from an ArmyConfig
 * looked up in SetData. Every config-backed property reads that config, so SetData must run before
 * they are used, and Dispose clears it. Combat stats combine config values with additionData
 * bonuses, hero passive bonuses and global army multipliers. OnUpdate lowers RadiusForSteer while
 * the unit stands or fights and restores it while the unit moves.
 */
using UnityEngine;
using FixedMath;
public class ArmyUnit : UnitBase
{
    public ArmyConfig config { get; private set; }
    public override int ConfigId { get { return config.id; } }
    /// <summary>
    /// The flat bonus is added before the percentage multiplier, and HpPerAdd is in
    /// ten-thousandths. Example: hp 100, HpAbsAdd 20, HpPerAdd 500, HeroPassSkillAddHp 0.1 and
    /// global 1 give 120 × 1.15 = 138.
    /// </summary>
    public override double OneObjectHp { get { return (config.hp + additionData.HpAbsAdd) * (1 + additionData.HpPerAdd / 10000d + HeroPassSkillAddHp) * globalArmyHpPara; } }
    /// <summary>
    /// Attack has no percentage term here; AtkPerAdd goes into DamageRate instead.
    /// </summary>
    public override double Atk { get { return (config.damage + additionData.AtkAbsAdd) * globalArmyAtkPara; } }
    public override double Def { get { return (config.defense + additionData.DefAbsAdd) * (1 + additionData.DefPerAdd / 10000d + HeroPassSkillAddDef) * globalArmyDefPara; } }
    public override double DamageRate { get { return AttackDamageRate + additionData.AtkPerAdd / 10000d + HeroPassSkillAddAtk; } }
    
    public override int UnitRemainLife
    {
        get
        {
            // Scales the life fraction to a march count. Results below one round up, so 0.005 of
            // life with 100 marches gives 0.5 and shows as 1. Larger results use Math.Round's
            // banker's rounding, so 2.5 shows as 2.
            var ul = (CurrentLife / MaxLife) * MaxMarchNumForHp;
            if (ul < 1)
            {
                return (int)System.Math.Ceiling(ul);
            }
            return (int)System.Math.Round(ul);
        }
    }
    /// <summary>
    /// Amount taken off config.radius for steering; OnUpdate keeps it between 0 and 60% of the
    /// radius.
    /// </summary>
    float radiusChange;
    const float radiusChangeRate = 4;
    public override float Radius { get { return config.radius; } }
    public override float RadiusForSteer { get { return config.radius - radiusChange; } }
    public override float Speed { get { return config.speed; } }
    public override float MuzzleHeight { get { return config.muzzleHeight; } }
    public override float MuzzleZOffet { get { return config.muzzleZ; } }
    public override float MuzzleXOffet { get { return config.muzzleX; } }
    public override string PrefabRes { get { return config.res; } }
    public override string[] OtherRes { get { return config.otherRes; } }
    public override float AnimStandMoveSpeed { get { return config.animStandMoveSpeed; } }
    public override int ArmyVariety { get { return config.armyVariety; } }
    public override bool IsFly { get { return config.isfly; } }
    public override int DeadSound { get { return config.deadSound; } }
    public override int ArmyModelId { get { return config.id; } }
  
    public override void SetData(UnitBaseData unitData)
    {
        base.SetData(unitData);
        UnitArmyData armyData = unitData as UnitArmyData;
        // The cast assumes unitData is a UnitArmyData. When the lookup returns null, only an error
        // is logged, and life and the attack skill stay unset.
        config = BattleConfigStore.Instance.GetArmyConfig(armyData.configId);
        if (config != null)
        {
            CurrentLife = MaxLife;
            SkillMgr.SetArmySkill(config.atk, eSkillType.NormalAtk);
        }
        else
            ShareUtils.LogError("ArmyUnit.SetData    config is null, configId ==" + unitData.configId);
    }

    public override eUnitType GetUnitType() { return eUnitType.Army; }

    public override bool CheckHeroPassiveSkillType(eHeroBattlePassiveSkillTargetType tagetType)
    {
        if (tagetType == eHeroBattlePassiveSkillTargetType.All) return true;
        // Apart from All, only target values 1 to 5 can match, and only when they equal the
        // config's type.
        return (int)tagetType >= 1 && (int)tagetType <= 5 && (int)tagetType == config.type;
    }

    public override void OnUpdate(float delta)
    {
        base.OnUpdate(delta);
        // Grows at 4 per second. With radius 2 the cap of 1.2 is reached in 0.3 s, leaving a
        // steering radius of 0.8. States other than these four leave the value unchanged.
        if (unitFSM.State == UnitState.Attack || unitFSM.State == UnitState.Idle || unitFSM.State == UnitState.Dizziness)
        {
            radiusChange += radiusChangeRate * delta;
            if (radiusChange >= config.radius * 0.6f)
            {
                radiusChange = config.radius * 0.6f;
            }
        }
        else if (unitFSM.State == UnitState.Move)
        {
            radiusChange -= radiusChangeRate * delta;
            if (radiusChange <= 0)
            {
                radiusChange = 0;
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
        config = null;
    }
}
