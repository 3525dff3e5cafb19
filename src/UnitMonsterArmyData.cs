/// <summary>
/// 怪物部队数据
/// </summary>
public class UnitMonsterArmyData : UnitBaseData
{
    public UnitMonsterArmyData()
    {

    }

    public override eUnitType unitType
    {
        get { return eUnitType.MonsterArmy; }
    }

    /// <summary>
    /// Reads the same ArmyConfig table as UnitArmyData and returns 0 when the id has no entry.
    /// </summary>
    public override double unitHp
    {
        get
        {
            ArmyConfig config = BattleConfigStore.Instance.GetArmyConfig(this.configId);
            if (config != null) return config.hp;

            return 0;
        }
    }

    public override double unitAtk
    {
        get
        {
            ArmyConfig config = BattleConfigStore.Instance.GetArmyConfig(this.configId);
            if (config != null) return config.damage;

            return 0;
        }
    }

    public override double unitDef
    {
        get
        {
            ArmyConfig config = BattleConfigStore.Instance.GetArmyConfig(this.configId);
            if (config != null) return config.defense;

            return 0;
        }
    }

    /// <summary>
    /// maxMarchNum is overwritten with number after the base call, and formationNum becomes the
    /// config's maxNum, or stays 1 without a config. SetPVEMonsterConfigId passes the troop maxNum
    /// for both values, so the result is the same either way.
    /// </summary>
    public override void SetData(int configType, int level, int number, int maxMarchNum, int formationId, int placeGridV, int CallMeId = 0)
    {
        base.SetData(configType, level, number, maxMarchNum, formationId, placeGridV, CallMeId);
        this.maxMarchNum = number;
        ArmyConfig config = BattleConfigStore.Instance.GetArmyConfig(configId);
        if (config != null)
            this.formationNum = config.maxNum;
    }
}
