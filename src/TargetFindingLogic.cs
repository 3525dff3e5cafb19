/*
 * Selects battle targets for a unit by scanning the left and right unit lists of the BattleService
 * given to the constructor, with the first entry of its building list treated as a wall. The Find
 * methods pick one or a few units by a rule such as nearest, farthest, lowest life or first hurt
 * ally. Most of them gather candidate ids through DynamicByCircle and then filter each unit with
 * CanBeTarget. DynamicBySector and DynamicByRect return the ids inside other shapes. FrameStart
 * should run at the start of each frame, because the pairwise distance cache is keyed only by unit
 * ids and is not refreshed when units move.
 */
using System;
using System.Collections.Generic;
using FixedMath;
using UnityEngine;

public class TargetFindingLogic
{
    /// <summary>
    /// Supplies the unit lists, the building list and lookup by id. Dispose sets it to null, and
    /// any search called after that fails on the null reference.
    /// </summary>
    private BattleService battleService;
    public TargetFindingLogic(BattleService battleService)
    {
        this.battleService = battleService;
    }

    /// <summary>
    /// Counts distance computations reported through CallV2DisOneTime. readFromCache counts cache
    /// hits. FrameStart resets both to zero.
    /// </summary>
    private int v2fDisCallTime;
    private int readFromCache;
    /// <summary>
    /// Maps a key made of two unit ids, smaller id first and joined by an underscore, to the
    /// straight-line distance between those units for the current frame.
    /// </summary>
    private Dictionary<string, FixedMath.Fix32> unitDisCache = new Dictionary<string, Fix32>();

    public void FrameStart()
    {
        // Cached distances are only valid while units stay in place, so the cache is emptied here
        // rather than updated per entry.
        unitDisCache.Clear();
        v2fDisCallTime = 0;
        readFromCache = 0;
    }

    public void FrameEnd()
    {
    }

    /// <summary>
    /// Orders the two ids so that both argument orders share one key: ids 7 and 3 both give "3_7".
    /// Each pair is therefore computed at most once per frame. FindPathTarget and
    /// FindPathTargetToHealth use this method.
    /// </summary>
    private Fix32 GetDisBetweenUnits(UnitBase unitOne, UnitBase unitTwo)
    {
        string key;
        if (unitOne.Id < unitTwo.Id)
        {
            key = unitOne.Id + "_" + unitTwo.Id;
        }
        else
        {
            key = unitTwo.Id + "_" + unitOne.Id;
        }
        if (unitDisCache.ContainsKey(key))
        {
            readFromCache += 1;
            return unitDisCache[key];
        }
        else
        {
            CallV2DisOneTime();
            unitDisCache[key] = Vector2F.Distance(unitOne.Position, unitTwo.Position);
            return unitDisCache[key];
        }
    }

    /// <summary>
    /// Only bumps the computation counter and computes nothing itself.
    /// </summary>
    public void CallV2DisOneTime()
    {
        v2fDisCallTime += 1;
    }

    /// <summary>
    /// Picks the target with the smallest horizontal gap and breaks ties by vertical gap. Example
    /// with the unit at (0,0): A at (5,9) sets x=5 and y=9; B at (5,2) ties on x with a smaller y,
    /// so it replaces A; C at (7,0) has a larger x and is ignored. The result is B.
    /// </summary>
    public UnitBase FindVerticalTarget(UnitBase unit, TargetType targetType,bool findEnemy = true)
    {
        Fix32 distanceOnX = Fix32.MaxValue; //unit and enemy on x distance
        Fix32 distanceOnY = Fix32.MaxValue; //unit and enemy on y distance
        // If a wall applies, distanceOnX starts at the wall's straight-line distance minus the
        // unit's radius and the wall is the default result. distanceOnY stays at MaxValue, so any
        // unit that ties that value on x takes the wall's place.
        UnitBase nearestEnemy = FindWall(ref distanceOnX, unit, findEnemy);
        // Because && binds tighter than ||, a left-team unit seeking enemies or a right-team unit
        // seeking allies scans RightUnitList. Every other case scans LeftUnitList.
        var targetUnitList = (unit.Team == eUnitTeam.Left && findEnemy ||
                       unit.Team == eUnitTeam.Right && !findEnemy) ? battleService.RightUnitList : battleService.LeftUnitList;
        int allCount = targetUnitList.Count;
        for (int i = 0; i < allCount; i++)
        {
            if (!targetUnitList[i].CanBeTarget(targetType, true, false))
            {
                continue;
            }
            Fix32 xDis = Fix32.Abs(targetUnitList[i].Position.x - unit.Position.x);
            Fix32 yDis = Fix32.Abs(targetUnitList[i].Position.y - unit.Position.y);
            if (xDis < distanceOnX)
            {
                distanceOnX = xDis;
                distanceOnY = yDis;
                nearestEnemy = targetUnitList[i];
            }
            else if (xDis == distanceOnX)
            {
                if (yDis < distanceOnY)
                {
                    distanceOnY = yDis;
                    nearestEnemy = targetUnitList[i];
                }
            }
        }
        return nearestEnemy;
    }



    /// <summary>
    /// Returns the nearest candidate by cached centre distance minus the seeker's own radius. It
    /// skips the seeker itself and units in Leap state. It returns the wall from FindWall when no
    /// unit beats the wall's distance, and null when there is neither a wall nor a candidate.
    /// </summary>
    public UnitBase FindPathTarget(UnitBase unit, TargetType targetType, bool findEnemy = true, bool findHurtTarget = false)
    {
        Fix32 realDis;
        Fix32 nearestDis = Fix32.MaxValue;
        UnitBase nearestEnemy = FindWall(ref nearestDis, unit, findEnemy);
        var targetUnitList = (unit.Team == eUnitTeam.Left && findEnemy ||
             unit.Team == eUnitTeam.Right && !findEnemy) ? battleService.RightUnitList : battleService.LeftUnitList;
        int allCount = targetUnitList.Count;
        for (int i = 0; i < allCount; i++)
        {
            if (!targetUnitList[i].CanBeTarget(targetType, true, false))
            {
                continue;
            }
            if (targetUnitList[i] == unit)
            {
                continue;
            }
            // Subtracting the same radius for every candidate leaves their order unchanged. It
            // keeps unit distances comparable with the wall distance, which FindWall reduces by
            // the same radius.
            realDis = GetDisBetweenUnits(unit, targetUnitList[i]) - (Fix32)unit.Radius;
            CallV2DisOneTime();
            if (realDis < nearestDis && targetUnitList[i].GetUnitState() != UnitState.Leap)
            {
                nearestDis = realDis;
                nearestEnemy = targetUnitList[i];
            }
        }

        return nearestEnemy;
    }

    /// <summary>
    /// Scans the seeker's own team. Any hurt unit beats any full-HP unit, and within the same
    /// health class the nearer unit wins. The seeker is skipped only when its own HP is full.
    /// </summary>
    public UnitBase FindPathTargetToHealth(UnitBase unit, TargetType targetType,bool isInBetrayBuff = false)
    {
        Fix32 realDis;
        Fix32 nearestDis = Fix32.MaxValue;
        UnitBase healTarget = null;
        var targetUnitList = unit.Team == eUnitTeam.Right ? battleService.RightUnitList : battleService.LeftUnitList;
        int allCount = targetUnitList.Count;
        for (int i = 0; i < allCount; i++)
        {
            if (!targetUnitList[i].CanBeTarget(targetType, true, false))
            {
                continue;
            }
            realDis = GetDisBetweenUnits(unit, targetUnitList[i]) - (Fix32)unit.Radius;
            if (targetUnitList[i] == unit && unit.IsFullHp)
            {
                continue;
            }
            // Example: a full-HP ally at 3 is taken first because nothing is chosen yet. A hurt
            // ally at 10 then replaces it. A later full-HP ally at 1 is skipped by the next branch
            // despite being nearer.
            if (healTarget == null || healTarget.IsFullHp && !targetUnitList[i].IsFullHp)
            {
                nearestDis = realDis;
                healTarget = targetUnitList[i];
            }
            else if (!healTarget.IsFullHp && targetUnitList[i].IsFullHp)
            {
                continue;
            }
            else if (realDis < nearestDis)
            {
                nearestDis = realDis;
                healTarget = targetUnitList[i];
            }
        }
        // With no qualifying unit the seeker targets itself, so this method never returns null.
        if (healTarget == null)
        {
            healTarget = unit;
        }

        return healTarget;
    }

    /// <summary>
    /// Applies only to a left-team unit seeking enemies when the building list is not empty. In
    /// that case it writes the first building's distance minus the unit's radius through the ref
    /// parameter. Otherwise the ref value is left untouched and null is returned.
    /// </summary>
    private BuildingUnit FindWall(ref Fix32 distance, UnitBase unit, bool findEnemy = true)
    {
        if ((unit.Team == eUnitTeam.Left && findEnemy))
        {
            List<BuildingUnit> wallUnitList = battleService.BuildingList;
            if (wallUnitList.Count > 0)
            {
                distance = (Vector2F.Distance(unit.Position, wallUnitList[0].Position)) - (Fix32)unit.Radius;
                CallV2DisOneTime();
                return wallUnitList[0];
            }
        }
        return null;
    }

    /// <summary>
    /// Takes the first unit that passes, in DynamicByCircle order (list order, not distance),
    /// stores it in unit.Target and returns true. With isInBetryBuff the search turns to the unit's
    /// own team and excludes the unit itself. It logs and returns false when MaxRange is zero or
    /// negative.
    /// </summary>
    public bool FindAttackTarget(UnitBase unit, TargetType targetType,bool isInBetryBuff= false)
    {
        if ((Fix32)unit.SkillMgr.MaxRange <= Fix32.Zero)
        {
            ShareUtils.LogError("Attack MaxRange 0");
            return false;
        }
        eUnitTeam targetTeam = isInBetryBuff ? unit.Team : BattleUtils.GetOppositionTeam(unit.Team);
        var targetList = DynamicByCircle(unit.Position, (Fix32)unit.SkillMgr.MaxRange, targetTeam, false);
        int count = targetList.Count;
        for (int i = 0; i < count; i++)
        {
            var selectedUnit = battleService.GetUnit(targetList[i]);
            if (!selectedUnit.CanBeTarget(targetType, true, false))
            {
                continue;
            }

            if (isInBetryBuff && selectedUnit == unit)
            {
                continue;
            }

            // The team check repeats the circle's team filter, so any unit that passes CanBeTarget
            // and is not skipped above is accepted.
            if (selectedUnit != null && selectedUnit.Team == targetTeam)
            {
                unit.Target = selectedUnit;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 搜索攻击范围内最近的目标
    /// </summary>
    /// <returns></returns>
    public int[] FindMultAttackTarget(UnitBase unit, TargetType targetType,Fix32 attackRange,int targetNum)
    {
        if ((Fix32)unit.SkillMgr.MaxRange <= Fix32.Zero)
        {
            ShareUtils.LogError("Attack MaxRange 0");
            return null;
        }

        // A request for one or zero targets yields null, as does a MaxRange of zero or less.
        if (targetNum <= 1)
        {
            return null;
        }
        // The betray state is read from the unit's own buffs here, whereas FindAttackTarget takes
        // it as a parameter. With the buff, allies other than the unit itself become the
        // candidates.
        bool isInBetrayBuff = unit.BuffMgr.IsHaveBuff(eBuffType.Betray);
        eUnitTeam targetTeam = !isInBetrayBuff ? BattleUtils.GetOppositionTeam(unit.Team) : unit.Team;
        // The circle is 80 wider than MaxRange, and the attackRange test below then trims the
        // candidates.
        var targetList = DynamicByCircle(unit.Position, (Fix32)(unit.SkillMgr.MaxRange + 80f), targetTeam,false);
        int count = targetList.Count;
        UnitBase selectedUnit;
        List<int> targetIdList = new List<int>();
        Dictionary<int,Fix32> allTargetDis = new Dictionary<int, Fix32>();
        for (int i = 0; i < count; i++)
        {
            selectedUnit = battleService.GetUnit(targetList[i]);
            if (!selectedUnit.CanBeTarget(targetType, true, false))
            {
                continue;
            }
            if (isInBetrayBuff && unit == selectedUnit)
            {
                continue;
            }
            Fix32 dis = Vector2F.Distance(unit.Position, selectedUnit.Position);
            // Measuring to the candidate's edge lets large units qualify. Example: distance 110,
            // radius 20 and attackRange 100 give 90, which is within range, so the unit is kept.
            if (dis - (Fix32)selectedUnit.Radius > attackRange)
            {
                continue;
            }
            targetIdList.Add(selectedUnit.Id);
            allTargetDis.Add(selectedUnit.Id,Vector2F.Distance(unit.Position,selectedUnit.Position));
        }
        // Orders ids by ascending centre distance. Example: with targetNum 3 and distances 40, 15,
        // 60 and 25, the ids at 15, 25 and 40 are returned in that order.
        targetIdList.Sort((int a,int b)=>
            {
                if (allTargetDis[a] < allTargetDis[b])
                {
                    return -1;
                }
                return 1;
            });
        // Takes the smaller of the requested count and the number found, so fewer than targetNum
        // ids may be returned.
        int targetLength = targetNum < targetIdList.Count ? targetNum : targetIdList.Count;
        if (targetLength <= 0)
        {
            return null;
        }
        int[] saveTargets = new int[targetLength];
        for (int i = 0; i < targetLength; i++)
        {
            saveTargets[i] = targetIdList[i];
        }
        return saveTargets;
    }

    /// <summary>
    /// Chooses the farthest enemy within MaxRange and stores it in unit.Target. unit.Target is left
    /// unchanged when nothing qualifies.
    /// </summary>
    public bool FindAttackTargetAtTheFarDistance(UnitBase unit, TargetType targetType, Fix32 MaxRange)
    {
        if (MaxRange <= Fix32.Zero)
        {
            ShareUtils.LogError("Ability to attack distance 0");
            return false;
        }
        var targetList = DynamicByCircle(unit.Position, MaxRange, BattleUtils.GetOppositionTeam(unit.Team),false);
        int count = targetList.Count;
        UnitBase selectedUnit = null;
        // Starting at zero means a candidate standing exactly on the unit's position never wins,
        // and the result is false if it is the only candidate.
        Fix32 maxDis = (Fix32)0;
        for (int i = 0; i < count; i++)
        {
            selectedUnit = battleService.GetUnit(targetList[i]);
            if (!selectedUnit.CanBeTarget(targetType, true, false))
            {
                selectedUnit = null;
                continue;
            }
            if (selectedUnit != null && selectedUnit.Team != unit.Team)
            {
                Fix32 dis = (selectedUnit.Position - unit.Position).Magnitude;
                // unit.Target keeps the farthest unit seen so far; the return value tells whether
                // a target was set.
                if (dis > maxDis)
                {
                    maxDis = dis;
                    unit.Target = selectedUnit;
                }
                else
                {
                    selectedUnit = null;
                }
            }
        }

        return maxDis > (Fix32)0;
    }


    /// <summary>
    /// 搜索攻击范围内某类单位的最近的目标
    /// </summary>
    /// <param name="unit">主体</param>
    /// <param name="MaxRange">搜索触发范围</param>
    /// <param name="targetType">搜索对象</param>
    public bool FindHeroTarget(UnitBase unit, eUnitTeam targetTeam, Fix32 MaxRange, TargetType targetType)
    {
        if (MaxRange <= Fix32.Zero)
        {
            ShareUtils.LogError("Ability to attack distance 0");
            return false;
        }
        var targetList = DynamicByCircle(unit.Position, MaxRange, targetTeam,false);
        int count = targetList.Count;
        UnitBase selectedUnit = null;
        // Distances of 100000 or more can never win, even when MaxRange is larger.
        Fix32 miniDis = (Fix32)100000;
        for (int i = 0; i < count; i++)
        {
            var unitRe = battleService.GetUnit(targetList[i]);
            if (unitRe != null)
            {
                if (!unitRe.CanBeTarget(targetType, true, false))
                {
                    continue;
                }
                if (unitRe == unit)
                {
                    continue;
                }
                if (unitRe.isInStakeState)
                {
                    continue;
                }
                if (unitRe.GetUnitType() != eUnitType.Hero && unitRe.GetUnitType() != eUnitType.MonsterHero)
                {
                    continue;
                }
                Fix32 dis = (unitRe.Position - unit.Position).Magnitude;
                if (dis < miniDis)
                {
                    miniDis = dis;
                    selectedUnit = unitRe;
                }
            }
        }
        // unit.Target is written only on success, so a failed search keeps the previous target.
        if (selectedUnit != null)
        {
            unit.Target = selectedUnit;
        }

        return selectedUnit != null;
    }


    /// <summary>
    /// Uses the same filters as FindHeroTarget except the stake check, and picks the candidate with
    /// the lowest CurrentLife regardless of distance.
    /// </summary>
    public bool FindLowestHpHeroTarget(UnitBase unit, eUnitTeam targetTeam, Fix32 MaxRange, TargetType targetType)
    {
        if (MaxRange <= Fix32.Zero)
        {
            ShareUtils.LogError("Ability to attack distance 0");
            return false;
        }
        var targetList = DynamicByCircle(unit.Position, MaxRange, targetTeam,false);
        int count = targetList.Count;
        UnitBase selectedUnit = null;
        for (int i = 0; i < count; i++)
        {
            var unitRe = battleService.GetUnit(targetList[i]);
            if (unitRe != null)
            {
                if (!unitRe.CanBeTarget(targetType, true, false))
                {
                    continue;
                }
                if (unitRe == unit)
                {
                    continue;
                }
                if (unitRe.GetUnitType() != eUnitType.Hero && unitRe.GetUnitType() != eUnitType.MonsterHero)
                {
                    continue;
                }
                // The strict comparison means that on equal life the earliest unit in list order
                // is kept.
                if (selectedUnit == null || unitRe.CurrentLife < selectedUnit.CurrentLife)
                {
                    selectedUnit = unitRe;
                }
            }
        }
        if (selectedUnit != null)
        {
            unit.Target = selectedUnit;
        }

        return selectedUnit != null;
    }

    /// <summary>
    /// Find another target to attack
    /// </summary>
    /// <param name="unit"></param>
    /// <param name="targetType"></param>
    /// <param name="nowTargetID"></param>
    public List<UnitBase> FindAttackAnotherTarget(UnitBase unit, TargetType targetType,int nowTargetID, int targetNumber)
    {
        List<UnitBase> saveUnit = new List<UnitBase>();
        if ((Fix32)unit.SkillMgr.MaxRange <= Fix32.Zero)
        {
            ShareUtils.LogError("Attack distance 0");
            return saveUnit;
        }
        var targetList = DynamicByCircle(unit.Position, (Fix32)unit.SkillMgr.MaxRange, BattleUtils.GetOppositionTeam(unit.Team),false);
        int count = targetList.Count;
        UnitBase selectedUnit = null;
        for (int i = 0; i < count; i++)
        {
            if (targetList[i] == nowTargetID)
            {
                continue;
            }
            selectedUnit = battleService.GetUnit(targetList[i]);
            if (!selectedUnit.CanBeTarget(targetType, true, false))
            {
                continue;
            }
            if (selectedUnit != null && selectedUnit.Team != unit.Team)
            {
                if (saveUnit.Count < targetNumber)
                {
                    saveUnit.Add(selectedUnit);
                }
                else
                {
                    // Reached only when one more valid unit is found after the list is full, so
                    // the result equals the first targetNumber valid units.
                    return saveUnit;
                }
            }
        }

        return saveUnit;
    }

    /// <summary>
    /// Returns the first valid enemy in range whose id differs from nowTargetID, otherwise falls
    /// back as described below.
    /// </summary>
    public UnitBase FindPrioritizeDifferentTargetl(UnitBase unit, TargetType targetType, int nowTargetID, FixedMath.Fix32 MaxRange)
    {
        UnitBase nowTarget = null;
        if (MaxRange <= Fix32.Zero)
        {
            ShareUtils.LogError("Attack distance 0");
            return nowTarget;
        }
        var targetList = DynamicByCircle(unit.Position, MaxRange,BattleUtils.GetOppositionTeam(unit.Team),false);
        int count = targetList.Count;
        UnitBase selectedUnit = null;
        for (int i = 0; i < count; i++)
        {
            selectedUnit = battleService.GetUnit(targetList[i]);
            // The current target is remembered so it is only returned when no other valid unit is
            // found.
            if (targetList[i] == nowTargetID)
            {
                // nowTarget is recorded before the CanBeTarget check, so the current target can be
                // returned even when it fails that check. The result is null when the current
                // target is outside the circle.
                nowTarget = selectedUnit;
            }
            if (!selectedUnit.CanBeTarget(targetType, true, false))
            {
                continue;
            }
            if (selectedUnit != null && selectedUnit.Team != unit.Team && targetList[i] != nowTargetID)
            {
                return selectedUnit;
            }
        }

        return nowTarget;
    }


    /// <summary>
    /// 查找拥有者的其他目标
    /// </summary>
    /// <param name="MaxRange"></param>
    /// <param name="Team"></param>
    /// <param name="OwnerID"></param>
    /// <param name="targetType"></param>
    /// <returns></returns>
    public UnitBase FindOwnerTiemTarget(Fix32 MaxRange, eUnitTeam Team,int OwnerID,TargetType targetType,Vector2F TargetPos,int TargetID)
    {
        if (MaxRange <= Fix32.Zero)
        {
            ShareUtils.LogError("Attack distance 0");
            return null;
        }
        var targetList = DynamicByCircle(TargetPos, MaxRange, BattleUtils.GetOppositionTeam(Team), false);
        int count = targetList.Count;
        UnitBase selectedUnit = null;
        for (int i = 0; i < count; i++)
        {
            if (targetList[i] == TargetID || targetList[i] == OwnerID)
            {
                continue;
            }

            selectedUnit = battleService.GetUnit(targetList[i]);
            if (!selectedUnit.CanBeTarget(targetType, true, false))
            {
                continue;
            }
            if (selectedUnit != null)
            {
                return selectedUnit;
            }
        }

        return null;
    }

    /// <summary>
    /// Searches the unit's own team within MaxRange. The unit itself lies at distance zero in that
    /// list and is not excluded, so it can choose itself when hurt.
    /// </summary>
    public bool FindHealthTarget(UnitBase unit, TargetType targetType)
    {
        if ((Fix32)unit.SkillMgr.MaxRange <= Fix32.Zero)
        {
            ShareUtils.LogError("Attack distance 0");
            return false;
        }
        var targetList = DynamicByCircle(unit.Position, (Fix32)unit.SkillMgr.MaxRange, unit.Team,false);
        int count = targetList.Count;
        UnitBase selectedUnit = null;
        for (int i = 0; i < count; i++)
        {
            selectedUnit = battleService.GetUnit(targetList[i]);
            if (!selectedUnit.CanBeTarget(targetType, true, false))
            {
                continue;
            }
            // The life check is on the ally found, so the first valid hurt ally is chosen.
            if (selectedUnit != null && selectedUnit.Team == unit.Team && selectedUnit.CurrentLife < selectedUnit.MaxLife)
            {
                unit.Target = selectedUnit;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Determines whether there is an obstacle ahead of this instance.
    /// </summary>
    /// <returns><c>true</c> if this instance is forward obsruct the specified unit; otherwise, <c>false</c>.</returns>
    /// <param name="unit">Unit.</param>
    public bool IsForwardObsruct(UnitBase unit)
    {
        Vector2F targetPos = unit.Position + (unit.TargetPosition - unit.Position).Normalized * (Fix32)(unit.Radius * 2f);
    
        var targetList = DynamicBySector(unit.Position, targetPos, (Fix32)90, unit.Team);
        int count = targetList.Count;
        UnitBase selectedUnit = null;
        for (int i = 0; i < count; i++)
        {
            selectedUnit = battleService.GetUnit(targetList[i]);
            if (selectedUnit != null && selectedUnit != unit && (Fix32)selectedUnit.MaxSpeed == Fix32.Zero)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns ids in list order for units whose straight-line distance from center is at most
    /// radius and which are not in Leap state.
    /// </summary>
    public IList<int> DynamicByCircle(Vector2F center, Fix32 radius, eUnitTeam team,bool includeBuilding = false)
    {
        IList<int> units = new List<int>();

        var targets = team == eUnitTeam.Right ? battleService.RightUnitList : battleService.LeftUnitList;
        int count = targets.Count;
        for (int i = 0; i < count; i++)
        {
            Fix32 distance = Vector2F.Distance(center, targets[i].Position);
            CallV2DisOneTime();
            if (distance <= radius && targets[i].GetUnitState() != UnitState.Leap)
            {
                units.Add(targets[i].Id);
            }
        }

        // For the building only the vertical gap to center is tested, so the wall counts at any
        // horizontal offset. Every call in this class passes includeBuilding as false.
        if (team == eUnitTeam.Right && includeBuilding && battleService.BuildingList.Count > 0)
        {
            Fix32 dis = Fix32.Abs(battleService.BuildingList[0].Position.y - center.y);
            if (dis <= radius && battleService.BuildingList[0].GetUnitState() != UnitState.Leap)
            {
                units.Add(battleService.BuildingList[0].Id);
            }
        }


        return units;
    }

    /// <summary>
    /// Returns ids inside a sector whose apex is center, whose axis points at endCenter and whose
    /// radius is the distance between the two. Half of angle lies on each side of the axis.
    /// </summary>
    public IList<int> DynamicBySector(Vector2F center, Vector2F endCenter, Fix32 angle, eUnitTeam team)
    {
        IList<int> units = new List<int>();

        var targets = team == eUnitTeam.Right ? battleService.RightUnitList : battleService.LeftUnitList;
        int count = targets.Count;
        Fix32 distance;
        Fix32 targetAngle;

        Fix32 centerDis = (endCenter - center).Magnitude;
        for (int i = 0; i < count; i++)
        {
            distance = Vector2F.Distance(center, targets[i].Position);
            CallV2DisOneTime();
            if (distance > centerDis)
            {
                continue;
            }

            targetAngle = Vector2F.Angle(endCenter - center, targets[i].Position - center);

            if (distance <= centerDis && targetAngle <= angle / (Fix32)2 && targets[i].GetUnitState() != UnitState.Leap)
            {
                units.Add(targets[i].Id);
            }
            else if (targets[i].Position == center)
            {
                units.Add(targets[i].Id);
            }
        }
        // The wall point for center's x is used. When that point is within the sector radius, the
        // wall is included if the sector's arc overlaps the chord the circle cuts along the wall
        // line.
        if (team == eUnitTeam.Right && battleService.BuildingList.Count > 0)
        {
            BuildingUnit buildingTemp = battleService.BuildingList[0];
            if (buildingTemp != null)
            {
                Vector2F wallPos = buildingTemp.GetWallPos((float)center.x);
                distance = Vector2F.Distance(center, wallPos);
                if (distance <= centerDis)
                {
                    // This is the half-length of that chord. Example: radius 10 and wall distance
                    // 6 give d = 8, so the chord runs from x-8 to x+8.
                    Fix32 d = Fix32.Sqrt(centerDis * centerDis - distance * distance);
                    Vector2F pos1L = new Vector2F(wallPos.x - d, wallPos.y);
                    Vector2F pos2L = new Vector2F(wallPos.x + d, wallPos.y);
                    Fix32 leftAngle = Vector2F.Angle(pos1L - center, pos2L - center);
                    Fix32 checkAngle = Vector2F.Angle(endCenter - center, wallPos - center);
                    // leftAngle is the angle the chord subtends at center. The wall counts when
                    // the axis-to-wall angle is below half of that angle plus the sector angle.
                    if (checkAngle < (leftAngle + angle) / (Fix32)2)
                    {
                        units.Add(buildingTemp.Id);
                    }
                }
            }
        }

        return units;
    }

    /// <summary>
    /// Rotates each target's offset from center by the signed angle between the direction and
    /// (0,1). It keeps targets within width/2 on x and between 0 and the direction's length on y.
    /// Unlike the circle and sector tests, Leap state is not checked here.
    /// </summary>
    public IList<int> DynamicByRect(Vector2F center, Vector2F endCenter, Fix32 width, eUnitTeam team)
    {
        IList<int> units = new List<int>();
        var targets = team == eUnitTeam.Right ? battleService.RightUnitList : battleService.LeftUnitList;
        int count = targets.Count;
        Vector2F dirVector2F = endCenter - center;
        Fix32 angle = Vector2F.Angle(dirVector2F, new FixedMath.Vector2F(0, 1));
        // The sign of the angle follows the side of the direction's x component, so directions
        // mirrored left and right use opposite rotations.
        angle = dirVector2F.x > (Fix32)0 ? angle : -angle;
        Fix32 centerDis = (endCenter - center).Magnitude;
        for (int i = 0; i < count; i++)
        {
            Vector2F targetPos = targets[i].Position - center;
            targetPos.Rotate(angle);
            if (Fix32.Abs(targetPos.x) <= width / (Fix32)2 &&
                targetPos.y >= (Fix32)0 && targetPos.y <= centerDis)
            {
                units.Add(targets[i].Id);
            }
        }
        if (team == eUnitTeam.Right && battleService.BuildingList.Count > 0)
        {
            // The building is added when endCenter.y plus sin(|angle|) times width exceeds 180.
            // The building's own position is not consulted.
            Fix32 dy = endCenter.y + FixedMath.Fix32.Sin(Fix32.Abs(angle)) * width;
            if (dy > (Fix32)180)
            {
                units.Add(battleService.BuildingList[0].Id);
            }
        }
        return units;
    }

    /// <summary>
    /// Always returns null.
    /// </summary>
    public UnitBase FindCureTarget(UnitBase unit)
    {
        return null;
    }

    /// <summary>
    /// Only drops the service reference, and every search called afterwards fails on it.
    /// </summary>
    public void Dispose()
    {
        battleService = null;
    }
}
