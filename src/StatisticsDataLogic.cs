/*
 * Keeps running battle statistics: both sides' formations, boss health, tower ammunition and kills
 * made by buildings. The formation lists and buildingData are held by reference, so
 * StatisticsUnitRemain and StatisticsTowerExpend change objects the caller supplied.
 * SetOriginalFormation must run for a side before StatisticsUnitRemain updates that side, because
 * the update reads the list without a null check.
 */
using FixedMath;
using System.Collections.Generic;
using System.Resources;

/// <summary>
/// 这个逻辑在服务端多空城计统计使用，并将数据保存下来。
/// 在客户端是统计当前单挑PVE战斗的数据用于显示结算面板。
/// </summary>
public class StatisticsDataLogic
{
    BattleService battleService;

    /// <summary>
    /// 战斗开始时的左侧兵力统计（最终一次统计（战斗结束或者一方全灭）基础上计算）
    /// </summary>
    List<UnitBaseData> leftFormations;
    /// <summary>
    /// 战斗开始时的右侧兵力统计（最终一次统计（战斗结束或者一方全灭）基础上计算）
    /// </summary>
    List<UnitBaseData> rightFormations;
    /// <summary>
    /// 是否是要打boss
    /// </summary>
    bool isAttackBoss;
    /// <summary>
    /// boss血量
    /// </summary>
    double bossHp;
    /// <summary>
    /// 箭塔、城墙杀敌数量
    /// </summary>
    int towerKills;

    public StatisticsDataLogic(BattleService battleService)
    {
        this.battleService = battleService;
    }


    public void BattleInit(long bossHp)
    {
        this.bossHp = bossHp;
        // Any positive hp marks a boss fight; 0 or less means StatisticsBossHp records nothing.
        isAttackBoss = bossHp > 0;
    }

    public UnitBuildingData buildingData
    {
        get;
        set;
    }
    /// <summary>
    /// 设定原始的兵力与第一次兵力
    /// </summary>
    /// <param name="formations"></param>
    /// <param name="isLeft"></param>
    public void SetOriginalFormation(List<UnitBaseData> formations, bool isLeft)
    {
        if (isLeft)
        {
            // Keeps the caller's list itself, not a copy, so later updates show up in it.
            leftFormations = formations;
        }
        else
        {
            rightFormations = formations;
        }
    }

    public List<UnitBaseData> GetFormations(bool isLeft)
    {
        return isLeft ? leftFormations : rightFormations;
    }

    #region 兵力阵形统计
    /// <summary>
    /// 每次兵力统计
    /// </summary>
    /// <param name="placeGridV"></param>
    /// <param name="team"></param>
    /// <param name="number"></param>
    public void StatisticsUnitRemain(int placeGridV, eUnitTeam team, int number)
    {
        // Only the first entry with a matching placeGridV is overwritten, and an unmatched grid is
        // ignored. Any team other than Left updates the right list.
        if (team == eUnitTeam.Left)
        {
            int formationCount = leftFormations.Count;
            for (int i = 0; i < formationCount; i++)
            {
                if (leftFormations[i].placeGridV == placeGridV)
                {
                    leftFormations[i].number = number;
                    break;
                }
            }
        }
        else
        {
            int formationCount = rightFormations.Count;
            for (int i = 0; i < formationCount; i++)
            {
                if (rightFormations[i].placeGridV == placeGridV)
                {
                    rightFormations[i].number = number;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 箭塔、城墙发射子弹
    /// </summary>
    /// <param name="buildingId"></param>
    public void StatisticsTowerExpend(int buildingId)
    {
        if (buildingData != null)
        {
            // Nothing happens until buildingData is set. There is no break in the loop, so every
            // tower with the id loses one ammo.
            int towerCount = buildingData.towerList.Count;
            for (int i = 0; i < towerCount; i++)
            {
                if (buildingData.towerList[i].buildingId == buildingId)
                {
                    buildingData.towerList[i].ammoCount--;
                }
            }
        }
    }
    #endregion

    public double BossHp
    {
        get { return bossHp; }
    }

    public void StatisticsBossHp(double hp)
    {
        if (isAttackBoss)
        {
            bossHp = hp;
        }
    }

    public void StatisticsTowerKills(int atkUnitId, int killNum)
    {
        UnitBase atkUnit = battleService.GetUnit(atkUnitId);
        // Kills count only when the attacker is a BuildingUnit; a missing attacker fails the is
        // test and adds nothing.
        if (atkUnit is BuildingUnit)
        {
            towerKills += killNum;
        }
    }

    public int TowerKills
    {
        get { return towerKills; }
    }

    public void Dispose()
    {
        battleService = null;
    }
}
