/// <summary>
/// DLC英雄（数据）
/// </summary>
public class UnitMechData : UnitBaseData
{
    /// <summary>
    /// Every stat getter reads this as the third key of the MechExpConfig lookup, so it must be set
    /// before stats are read, and changing it changes later reads.
    /// </summary>
    public int intensify;//DLC英雄脉冲的强化状态
    public UnitMechData()
    {

    }

    public override eUnitType unitType
    {
        get { return eUnitType.Mech;}
    }

    public override double unitHp
    {
        get
        {
            // Each stat is the MechConfig base times the MechExpConfig factor for (configId,
            // level, intensify), or 0 when either row is missing; unlike heroes, no color factor
            // is applied.
            MechConfig mechConfig = BattleConfigStore.Instance.GetMechConfig(this.configId);
            MechExpConfig expConfig = BattleConfigStore.Instance.GetMechExpConfig(configId, level, intensify);
            if (mechConfig != null && expConfig != null)
                return mechConfig.hp * (float)expConfig.hp;
            else
                return 0;
        }
    }

    public override double unitAtk
    {
        get
        {
            MechConfig config = BattleConfigStore.Instance.GetMechConfig(this.configId);

            MechExpConfig expConfig = BattleConfigStore.Instance.GetMechExpConfig(configId, level, intensify);
            // Attack and defense convert both factors to float before multiplying, while hp
            // converts only the level factor, so the results carry float precision.
            if (config != null && expConfig != null)
                return (float)config.damage * (float)expConfig.damage;
            else
                return 0;
        }
    }

    public override double unitDef
    {
        get 
        {         
            MechConfig config = BattleConfigStore.Instance.GetMechConfig(configId);
            MechExpConfig expConfig = BattleConfigStore.Instance.GetMechExpConfig(configId, level, intensify);
            if (config != null && expConfig != null)
                return (float)config.defense * (float)expConfig.defense;
            else
                return 0;
        }
    }

    public void SetMechIntensify(int intensify)
    {
        this.intensify = intensify;
    }
}
