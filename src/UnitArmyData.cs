/// <summary>
/// 部队（玩家1or2）数据
/// </summary>
public class UnitArmyData : UnitBaseData
{
    public UnitArmyData()
    {
    }

    public override eUnitType unitType
    {
        get { return eUnitType.Army; }
    }

    /// <summary>
    /// Stats are looked up in ArmyConfig on every read and fall back to 0 when the config is
    /// missing; per-unit additions are not applied here.
    /// </summary>
    public override double unitHp
    {
        get
        {
            ArmyConfig config = BattleConfigStore.Instance.GetArmyConfig(this.configId);
            if (config != null)
                return config.hp;
            else
                return 0;
        }
    }

    public override double unitAtk
    {
        get
        {
            ArmyConfig config = BattleConfigStore.Instance.GetArmyConfig(this.configId);
            if (config != null)
                return config.damage;
            else
                return 0;
        }
    }

    public override double unitDef
    {
        get
        {
            ArmyConfig config = BattleConfigStore.Instance.GetArmyConfig(this.configId);
            if (config != null)
                return config.defense;
            else
                return 0;
        }
    }

    public override void SetData(int configType, int level, int number,int maxMarchNum, int formationId, int placeGridV,int CallMeID = 0)
    {
        base.SetData(configType, level, number,maxMarchNum, formationId, placeGridV, CallMeID);
        // After the base call, maxMarchNum is overwritten with number, so the march total passed
        // in is discarded for armies.
        this.maxMarchNum = number;
        ShareUtils.Log("UnitArmyData.SetData configId = " + configId);
        ArmyConfig config = BattleConfigStore.Instance.GetArmyConfig(configId);
        // formationNum takes the config's maxNum, and stays at the base default of 1 when no
        // config exists.
        if (config != null)
            this.formationNum = config.maxNum;
    }
}
