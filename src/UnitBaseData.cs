/*
 * Abstract unit data shared by heroes, armies, monsters and mechs. Subclasses supply the unit type
 * and the base hp, attack and defense, while this class stores placement and counts and holds the
 * per-unit bonuses. SetData must run first, because it replaces additionData with a new object
 * that SetUnitAddition writes into; before SetData that object is null.
 */
using slg.protocol;

/// <summary>
/// 单位基类数据
/// </summary>
public abstract class UnitBaseData
{
    /// <summary>
    /// Set only through SetData, so it is 0 until then.
    /// </summary>
    public int configId { get; private set; }
    public int level;
    public int number;
    public int maxMarchNum; //部队上阵总数
    public int formationId;
    public int placeGridV;
    public int WhatIdCallMe;//召唤物 召唤者的id
    
    /// <summary>
    /// Stays 1 unless a subclass SetData reads a larger value from its config.
    /// </summary>
    public int formationNum = 1;//一个战斗单位有几个连接起来的兵

    public BattleAddData additionData;

    protected UnitBaseData()
    {

    }

    //部队类型；1.hero；2.：部队;4：怪物英雄;5：怪物部队;7：npc英雄
    public abstract eUnitType unitType { get; }

    public abstract double unitHp { get; }

    public abstract double unitAtk { get; }

    public abstract double unitDef { get; }

    public virtual void SetData(int configId, int level, int number, int maxMarchNum, int formationId, int placeGridV, int WhatIdCallMe = 0)
    {
        this.configId = configId;
        this.level = level;
        this.number = number;
        this.maxMarchNum = maxMarchNum;
        this.formationId = formationId;
        this.placeGridV = placeGridV;
        this.WhatIdCallMe = WhatIdCallMe;
        this.additionData = new BattleAddData();
    }

    //部队属性加成
    public void SetUnitAddition(AdditionDTO addition)
    {
        // ATK, HP and DEFENSE each replace both the flat and the percent value of that stat; every
        // other type, NUM included, is ignored, and speed is never set here.
        switch (addition.type)
        {
            case AdditionType.ATK:

                additionData.AtkAbsAdd = addition.abs;
                additionData.AtkPerAdd = addition.per;
                break;
            case AdditionType.HP:
                additionData.HpAbsAdd = addition.abs;
                additionData.HpPerAdd = addition.per;
                break;
            case AdditionType.DEFENSE:
                additionData.DefAbsAdd = addition.abs;
                additionData.DefPerAdd = addition.per;
                break;
            default:
                break;
        }
    }
}
