/*
 * Monster hero data whose stats come from the NPC hero config rather than the player hero config.
 * Each is multiplied by the shared level row and by a color factor taken from the config's own
 * color, because this class keeps no color field. A missing NPC or level row gives 0, and the
 * color lookup runs only when both rows exist.
 */
using UnityEngine;

/// <summary>
/// 怪物英雄数据
/// </summary>
public class UnitMonsterHeroData : UnitBaseData
{
    public int monsterHeroType;

    public UnitMonsterHeroData()
    {

    }

    public override eUnitType unitType
    {
        get { return eUnitType.MonsterHero; }
    }

    public override double unitHp
    {
        get
        {
            NpcHeroConfig config = BattleConfigStore.Instance.GetNpcHeroConfig(this.configId);
            HeroExpConfig expConfig = BattleConfigStore.Instance.GetHeroExpConfig(level);
            if (config != null && expConfig != null)
            {
                double colorParam = BattleConfigStore.Instance.GetHeroColorParam(config.color);
                return config.hp * expConfig.hp * colorParam;
            }
            else
                return 0;
        }
    }

    public override double unitAtk
    {
        get
        {
            NpcHeroConfig config = BattleConfigStore.Instance.GetNpcHeroConfig(this.configId);
            HeroExpConfig expConfig = BattleConfigStore.Instance.GetHeroExpConfig(this.level);
            if (config != null && expConfig != null)
            {
                // Attack and defense convert the color factor to float, while hp keeps it as a
                // double. For example, damage 50 with level factor 2 and color factor 1.1 gives
                // 110.
                double colorParam = (float)BattleConfigStore.Instance.GetHeroColorParam(config.color);
                return config.damage * expConfig.damage * colorParam;
            }
            else
                return 0;
        }
    }

    public override double unitDef
    {
        get
        {
            NpcHeroConfig config = BattleConfigStore.Instance.GetNpcHeroConfig(this.configId);
            HeroExpConfig expConfig = BattleConfigStore.Instance.GetHeroExpConfig(this.level);
            if (config != null && expConfig != null)
            {
                double colorParam = (float)BattleConfigStore.Instance.GetHeroColorParam(config.color);
                return config.defense * expConfig.defense * colorParam;
            }
            else
                return 0;
        }
    }

    public override void SetData(int configType, int level, int number, int maxMarchNum, int formationId, int placeGridV, int CallMeId = 0)
    {
        // monsterHeroType receives the first argument, which callers fill with the full config id,
        // so after SetData it equals configId.
        this.monsterHeroType = configType;
        base.SetData(configType, level, number, maxMarchNum, formationId, placeGridV, CallMeId);
    }
}
