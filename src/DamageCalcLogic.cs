/*
 * Turns bullet impacts, melee swings, reflections, heals and buff casts into effects on battle
 * units. It uses the shared BattleService to look units up and its TargetFindingMgr to collect
 * unit ids in circles, sectors or rectangles. Area damage turns a shape into a list of ids and
 * feeds it through ComputeMultiDamage, which drops repeats and passes each id to
 * ComputeSingleDamage, where defense reduction and the army counter multiplier are applied before
 * BeDamage. Heals skip defense and only scale the value by the rate, while buff methods pick
 * friend or foe from the buff config. BulletHit is the entry point for projectiles, and after
 * Dispose every method that reaches the service throws.
 */
using FixedMath;
using System.Collections.Generic;
using System.Resources;
using System;

public class DamageCalcLogic
{
    private BattleService battleService;
    //防御公式常数
    private double defensecorrection;

    public DamageCalcLogic(BattleService battleService)
    {
        this.battleService = battleService;
        // Parsed with the invariant culture, so a config string such as "0.5" reads the same under
        // any machine locale; a malformed value makes double.Parse throw and the constructor fail.
        defensecorrection = double.Parse(BattleConfigStore.Instance.GetParameter("defensecorrection"), System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// 进行碰撞伤害计算
    /// </summary>
    /// <param name="bullet"></param>
    public void BulletHit(BulletBase bullet)
    {
        // A positive hitArea marks an area bullet, and its shape is chosen by config id; otherwise
        // only the single target is affected, and only while that unit still exists.
        if (bullet.hitArea > 0)
        {
            if (bullet.BulletConfigId == 1300084)
            {
                UnitBase target = battleService.GetUnit(bullet.targetId);
                if (target != null)
                {
                    // A 60-degree sector of radius hitArea centred on the live target, or on
                    // endPos when the target is gone; because targetPos is Vector2F.Zero, a zero
                    // unitDir makes the sector point from the centre toward the world origin.
                    ComputeSectorDamage(bullet.ownerId, target.Position, Vector2F.Zero, bullet.hitArea, 60, bullet.damage, bullet.DamageRate, bullet.ownerTeam, bullet.targetType, bullet.unitDir);
                }
                else
                {
                    ComputeSectorDamage(bullet.ownerId, bullet.endPos, Vector2F.Zero, bullet.hitArea, 60, bullet.damage, bullet.DamageRate, bullet.ownerTeam, bullet.targetType, bullet.unitDir);
                }
            }
            else if (bullet.BulletConfigId == 47003)
            {
                UnitBase target = battleService.GetUnit(bullet.targetId);
                if (target != null)
                {
                    // The line runs 100 units from the target's position in the direction of
                    // startPos→target; targetPos lies 100 units beyond the target on that line, so
                    // ComputeRectDamage recovers the direction at any distance.
                    Vector2F targetPos = (target.Position - bullet.startPos).Normalized * 100 + target.Position;
                    // A rectangle 100 long and hitArea wide that starts at the target; when the
                    // target is gone the same shape starts at endPos along startPos→endPos.
                    ComputeRectDamage(bullet.ownerId, target.Position, targetPos, 100, bullet.hitArea, bullet.damage, bullet.DamageRate, bullet.ownerTeam, bullet.targetType);
                }
                else
                {
                    Vector2F targetPos = (bullet.endPos - bullet.startPos).Normalized * 100 + bullet.endPos;
                    ComputeRectDamage(bullet.ownerId, bullet.endPos, targetPos, 100, bullet.hitArea, bullet.damage, bullet.DamageRate, bullet.ownerTeam, bullet.targetType);
                }
            }
            else if (bullet.BulletConfigId == 1300071)
            {
                Vector2F dir = bullet.unitDir;
                dir = dir.Normalized;
                // Builds a 30-long strip centred on endPos along unitDir: with endPos (0,0) and
                // dir (1,0), start is (-15,0) and end is (15,0), and ComputeRectDamage rebuilds
                // the same end from these two points.
                Vector2F startPos = bullet.endPos - dir * 15;
                Vector2F endPos = startPos + dir * 30;
                ComputeRectDamage(bullet.ownerId, startPos, endPos, 30, bullet.hitArea, bullet.damage, bullet.DamageRate, bullet.ownerTeam, bullet.targetType);
            }
            else
            {
                // Default area bullets hit every opposing unit in a circle at endPos with
                // IsRemoteReduceDamage true; the hit list that comes back is not used here.
                var damagedUnitIds = battleService.TargetFindingMgr.DynamicByCircle(bullet.endPos, bullet.hitArea, BattleUtils.GetOppositionTeam(bullet.ownerTeam));
                ComputeMultiDamage(bullet.ownerId, damagedUnitIds, bullet.damage, bullet.DamageRate, bullet.ownerTeam, bullet.targetType, null, true);
            }
        }
        else if(bullet.targetId > 0 && battleService.GetUnit(bullet.targetId) != null)
        {
            // This config id heals the target instead of damaging it.
            if (bullet.BulletConfigId == 1300181)
            {
                double cureValue = bullet.damage;
                UnitBase ownerUnit = battleService.GetUnit(bullet.ownerId);
                if (ownerUnit != null)
                {
                    // The owner's CureAdd result is scaled by 1/10000, so a result of 2500 turns
                    // 100 into 125; a missing owner leaves the value unscaled.
                    cureValue *= (1 + ownerUnit.BuffMgr.GetBuffResult(eBuffType.CureAdd) / 10000.0);
                }
                ComputeSingleCure(bullet.targetId, cureValue, bullet.DamageRate, bullet.ownerTeam, bullet.targetType);
            }
            else
            {
                // Only this single-hit path passes a real army id, so it is the only bullet path
                // that can apply the army counter multiplier; a target-type mismatch is logged
                // here.
                ComputeSingleDamage(bullet.ownerId, bullet.targetId, bullet.ownerArmyId, bullet.damage, bullet.DamageRate, bullet.ownerTeam, bullet.targetType, false, true);
            }
        }

        // Sent for every bullet, including one that found no target or damaged nothing.
        battleService.BattleMsgMgr.TheBulletHitMsg(bullet.bulletId);
    }

    /// <summary>
    /// 近战直接对目标计算伤害
    /// </summary>
    public List<UnitBase> ComputeAoeDamage(int atkUnitId, Vector2F targetPos, float hitArea, double damage, double DamageRate, eUnitTeam atkTeam, TargetType targetType, HashSet<int> skipUnitIds = null, int bulletConfigId = 0)
    {
        // ComputeMultiDamage adds each processed id to skipUnitIds when a set is given, so a
        // caller that reuses the set across swings damages each unit only once.
        var damagedUnitIds = battleService.TargetFindingMgr.DynamicByCircle(targetPos, hitArea, BattleUtils.GetOppositionTeam(atkTeam));
        damagedUnitIds = ComputeMultiDamage(atkUnitId, damagedUnitIds, damage, DamageRate, atkTeam, targetType, skipUnitIds);

        // Only units that actually took damage are returned, each one looked up again by id.
        List<UnitBase> damagedUnits = new List<UnitBase>();
        foreach (var unitId in damagedUnitIds)
        {
            damagedUnits.Add(battleService.GetUnit(unitId));
        }
        return damagedUnits;
    }

    /// <summary>
    /// Damages opposing units in a sector of the given angle and radius. A non-zero UnitDir sets
    /// the direction; otherwise it is startPos→targetPos. The method returns every unit the sector
    /// search found, not just the ones ComputeMultiDamage reported as hit.
    /// </summary>
    public List<UnitBase> ComputeSectorDamage(int atkUnitId, Vector2F startPos, Vector2F targetPos, float radiusRange, float angle, double damage, double damageRate, eUnitTeam atkTeam, TargetType targetType, Vector2F UnitDir)
    {
        Vector2F endPos = Vector2F.Zero;
        if (UnitDir != Vector2F.Zero)
        {
            endPos = UnitDir.Normalized * radiusRange + startPos;
        }
        else
        {
            endPos = (targetPos - startPos).Normalized * radiusRange + startPos;
        }
        var damagedUnitIds = battleService.TargetFindingMgr.DynamicBySector(startPos, endPos, angle, BattleUtils.GetOppositionTeam(atkTeam));
        ComputeMultiDamage(atkUnitId, damagedUnitIds, damage, damageRate, atkTeam, targetType);
        List<UnitBase> damagedUnits = new List<UnitBase>();
        foreach (var unitId in damagedUnitIds)
        {
            damagedUnits.Add(battleService.GetUnit(unitId));
        }
        return damagedUnits;
    }

    /// <summary>
    /// Searches a circle around startPos and damages only the single living unit farthest from it.
    /// maxMarch starts at 0 and the test is strict: with units at 3 and 7 the one at 7 is chosen, a
    /// tie keeps the first found, and a unit exactly at startPos is never chosen. Returns null and
    /// deals no damage when no living unit is found.
    /// </summary>
    public UnitBase ComputeSectorFastUnitDamage(int atkUnitId, Vector2F startPos, float radiusRange, double damage, double damageRate, eUnitTeam atkTeam, TargetType targetType)
    {
        var damagedUnitIds = battleService.TargetFindingMgr.DynamicByCircle(startPos, radiusRange, BattleUtils.GetOppositionTeam(atkTeam), false);
        UnitBase targetUnit = null;
        Fix32 maxMarch = 0;
        foreach (var unitId in damagedUnitIds)
        {
            UnitBase unit = battleService.GetUnit(unitId);
            if (!unit.IsDeath)
            {
                Fix32 dis = (unit.Position - startPos).Magnitude;
                if (maxMarch < dis)
                {
                    maxMarch = dis;
                    targetUnit = unit;
                }
            }
        }
        if(targetUnit != null)
        {
            // Army id 0 skips the counter multiplier, and isMulti false means a wrong target type
            // gets logged.
            ComputeSingleDamage(atkUnitId, targetUnit.Id, 0, damage, damageRate, atkTeam, targetType);
        }
        return targetUnit;
    }

    /// <summary>
    /// targetPos only supplies the direction; the rectangle always runs radiusRange from startPos
    /// and is rectWidth wide. Like the sector version, it returns all units the search found.
    /// </summary>
    public List<UnitBase> ComputeRectDamage(int atkUnitId, Vector2F startPos, Vector2F targetPos, float radiusRange, float rectWidth, double damage, double damageRate, eUnitTeam atkTeam, TargetType targetType)
    {
        Vector2F endPos = (targetPos - startPos).Normalized * radiusRange + startPos;
        var damagedUnitIds = battleService.TargetFindingMgr.DynamicByRect(startPos, endPos, rectWidth, BattleUtils.GetOppositionTeam(atkTeam));
        ComputeMultiDamage(atkUnitId, damagedUnitIds, damage, damageRate, atkTeam, targetType);
        List<UnitBase> damagedUnits = new List<UnitBase>();
        foreach (var unitId in damagedUnitIds)
        {
            damagedUnits.Add(battleService.GetUnit(unitId));
        }
        return damagedUnits;
    }

    public void ComputeRectCure(int atkUnitId, Vector2F startPos, Vector2F targetPos, float radiusRange, float rectWidth, double cureValue, double damageRate, eUnitTeam atkTeam, TargetType targetType)
    {
        Vector2F endPos = (targetPos - startPos).Normalized * radiusRange + startPos;
        // Heals search the caster's own team rather than the opposing one, and isMulti true makes
        // units with the wrong target type get skipped without logging.
        var healedUnitId = battleService.TargetFindingMgr.DynamicByRect(startPos, endPos, rectWidth, atkTeam);
        for (int i = 0; i < healedUnitId.Count; i++)
        {
            ComputeSingleCure(healedUnitId[i], cureValue, damageRate, atkTeam, targetType, true);
        }
    }


    /// <param name="atkUnitId"></param>
    /// <param name="unitList"></param>
    /// <param name="damage"></param>
    /// <param name="damageRate"></param>
    /// <param name="atkTeam"></param>
    /// <param name="targetType"></param>
    /// <param name="skipUnitIds"></param>
    /// <param name="IsRemoteReduceDamage"></param>
    /// <returns></returns>
    private IList<int> ComputeMultiDamage(int atkUnitId, IList<int> unitList, double damage, double damageRate,
        eUnitTeam atkTeam, TargetType targetType, HashSet<int> skipUnitIds = null, bool IsRemoteReduceDamage = false)
    {
        // Drops duplicate ids and damages each unit once. skipUnitIds is created when null and
        // written to otherwise, so the ids handled here are added to the caller's set. The result
        // holds only ids for which ComputeSingleDamage returned true; an id that is missing or
        // fails the target-type check is still marked as skipped.
        IList<int> hitTargetList = new List<int>();
        for (int i = 0; i < unitList.Count; i++)
        {
            // 如果在忽略列表中
            if (skipUnitIds != null && skipUnitIds.Contains(unitList[i]))
                continue;
            // 如果在被攻击者列表中
            if (hitTargetList.Contains(unitList[i]))
                continue;

            if (skipUnitIds == null)
            {
                skipUnitIds = new HashSet<int>();
            }
            skipUnitIds.Add(unitList[i]);

            // Army id 0 turns off the counter multiplier for every area hit, and isMulti true
            // keeps target-type mismatches out of the log.
            if (ComputeSingleDamage(atkUnitId, unitList[i], 0, damage, damageRate, atkTeam, targetType, true, IsRemoteReduceDamage))
            {
                hitTargetList.Add(unitList[i]);
            }
        }

        return hitTargetList;
    }

    /// <summary>
    /// Applies defense reduction and the army counter to one target, then calls BeDamage. Returns
    /// false when the target does not exist or cannot be hit with targetType, and true once the
    /// damage has been handed over.
    /// </summary>
    public bool ComputeSingleDamage(int atkUnitId, int targetId, int atkUnitArmyId, double damage, double DamageRate, eUnitTeam atkTeam, TargetType targetType, bool isMulti = false, bool IsRemoteReduceDamage = false)
    {
        UnitBase targetUnit = battleService.GetUnit(targetId);
        if (targetUnit != null)
        {            
            if (!targetUnit.CanBeTarget(targetType))
            {
                if (!isMulti)
                {
                    ShareUtils.LogError(string.Format("ComputeSingleDamage: Hit target with wrong target type! atkUnitId: {0}, targetId: {1}, damage: {2}, targetType:{3}", atkUnitId, targetId, (int)damage, (int)targetType));
                }
                return false;
            }
            // Negative defense counts as 0, which means no reduction.
            double vini = targetUnit.Def;
            if (vini < 0)
            {
                vini = 0;
            }
            //代入公式计算
            double k_damage = damage * DamageRate;
            // Flooring effective damage at 1 keeps the denominator above zero when both defense
            // and damage are 0.
            if (k_damage < 1)
            {
                k_damage = 1;
            }
            // The reduction is def / (damage × rate + def). Defense 100 against 50 × 2 = 100 gives
            // 0.5, so base damage 50 becomes 25. Defense 400 against 100 gives 0.8, which is
            // capped to 0.75.
            double vfloat = vini / (k_damage + vini);
            //减伤是有上限的 封顶75%
            vfloat = vfloat > 0.75 ? 0.75 : vfloat;
            // Only the base damage is reduced here; DamageRate is passed to BeDamage unchanged.
            damage *= (1 - vfloat);

            // The counter step runs only when both army ids are positive. It multiplies only if
            // the attacker's config has a rate for the target's army type; otherwise damage is
            // left as it is.
            if (atkUnitArmyId > 0 && targetUnit.ArmyModelId > 0)
            {
                //计算克制 找到攻击方的克制伤害率配置
                ArmyConfig ownerArmyConfig = BattleConfigStore.Instance.GetArmyConfig(atkUnitArmyId);
                ArmyConfig targetArmyConfig = BattleConfigStore.Instance.GetArmyConfig(targetUnit.ArmyModelId);
                double hurtRate = 0;
                if (ownerArmyConfig.armyAttackDamgeRate.TryGetValue(targetArmyConfig.type, out hurtRate))
                    damage *= hurtRate;
            }

            targetUnit.BeDamage(atkUnitId, damage, DamageRate, IsRemoteReduceDamage);
            UnitBase atkUnit = battleService.GetUnit(atkUnitId);
            return true;
        }
        return false;
    }


    /// <summary>
    /// 伤害反弹
    /// </summary>
    /// <param name="atkUnitId"></param>
    /// <param name="targetId"></param>
    /// <param name="damage"></param>
    /// <param name="DamageRate"></param>
    /// <param name="atkTeam"></param>
    /// <param name="targetType"></param>
    /// <param name="isMulti"></param>
    /// <param name="IsRemoteReduceDamage"></param>
    /// <returns></returns>
    public bool ComputeReflectDamage(int atkUnitId, int targetId, double damage, double DamageRate, eUnitTeam atkTeam, TargetType targetType, bool isMulti = false, bool IsRemoteReduceDamage = false)
    {
        // Reflected damage skips defense and the counter multiplier and goes to BeReflectDamage as
        // given; return values mean the same as in ComputeSingleDamage.
        UnitBase targetUnit = battleService.GetUnit(targetId);
        if (targetUnit != null)
        {
            if (!targetUnit.CanBeTarget(targetType))
            {
                if (!isMulti)
                {
                    ShareUtils.LogError(string.Format("ComputeSingleDamage: Hit target with wrong target type! atkUnitId: {0}, targetId: {1}, damage: {2}, targetType:{3}", atkUnitId, targetId, (int)damage, (int)targetType));
                }
                return false;
            }
            targetUnit.BeReflectDamage(atkUnitId, damage, DamageRate, IsRemoteReduceDamage);
            UnitBase atkUnit = battleService.GetUnit(atkUnitId);
            return true;
        }
        return false;
    }

    public void ComputeAoeReflectDamage(int atkUnitId, Vector2F targetPos, float hitArea, double damage, double DamageRate, eUnitTeam atkTeam, TargetType targetType)
    {
        // There is no deduplication here, and isMulti stays false, so every unit found with the
        // wrong target type writes an error log.
        var damagedUnitIds = battleService.TargetFindingMgr.DynamicByCircle(targetPos, hitArea, BattleUtils.GetOppositionTeam(atkTeam));
        for (int i = 0; i < damagedUnitIds.Count; i++)
        {
            ComputeReflectDamage(atkUnitId, damagedUnitIds[i], damage, DamageRate, atkTeam, targetType);
        }
    }

    /// <summary>
    /// 治疗
    /// </summary>
    /// <param name="targetPos"></param>
    /// <param name="hitArea"></param>
    /// <param name="cureValue"></param>
    /// <param name="atkTeam"></param>
    /// <param name="targetType"></param>
    public void ComputeAoeCure(Vector2F targetPos, float hitArea, double cureValue, double damageRate, eUnitTeam atkTeam, TargetType targetType, bool isEffect = false)
    {
        // Searches the caster's own team and passes isEffect through to Cure.
        var healedUnitId = battleService.TargetFindingMgr.DynamicByCircle(targetPos, hitArea, atkTeam, false);
        for (int i = 0; i < healedUnitId.Count; i++)
        {
            ComputeSingleCure(healedUnitId[i], cureValue, damageRate, atkTeam, targetType, true, isEffect);
        }
    }

    public void ComputeSingleCure(int targetId, double cureValue, double damageRate, eUnitTeam atkTeam, TargetType targetType, bool isMulti = false, bool isEffect = false)
    {
        UnitBase targetUnit = battleService.GetUnit(targetId);
        if (targetUnit != null)
        {
            if (!targetUnit.CanBeTarget(targetType))
            {
                if (!isMulti)
                {
                    ShareUtils.LogError(string.Format("ComputeSingleCure: Hit target with wrong target type! targetId: {0}, cureValue: {1}, targetType:{2}", targetId, (int)cureValue, (int)targetType));
                }
                return;
            }
            // Heals ignore defense: the amount is just cureValue × damageRate.
            targetUnit.Cure(cureValue * damageRate, isEffect);
        }
    }


    public void AddTerritoryBuff(int belongTargetMaxNumber, int atkUnitId, BuffConfig buffConfig, int skillLevel, Vector2F targetPos, float hitArea, eUnitTeam atkTeam, double damageRate)
    {
        // Forwards the same arguments to TerritoryBuffMgr.
        battleService.TerritoryBuffMgr.AddBuff(belongTargetMaxNumber, atkUnitId, buffConfig, skillLevel, targetPos, hitArea, atkTeam, damageRate);
    }

    /// <summary>
    /// Adds the buff to units in a circle and returns how many accepted it. impactSelf selects the
    /// caster's own team, otherwise the opposing team, but the buff is always registered with
    /// atkTeam. With selfContain false, the unit whose id equals belongTargetId is left out.
    /// </summary>
    public int AddUnitBuff(BuffConfig buffConfig, int skillLevel, Vector2F targetPos, float hitArea, eUnitTeam atkTeam,
        double damageRate, int belongTargetMaxNumber, int belongTargetId, double removeBuffDamage, double removeBuffDamageRate, bool selfContain = true)
    {
        int count = 0;
        var realAtkTeam = buffConfig.impactSelf ? atkTeam : BattleUtils.GetOppositionTeam(atkTeam);
        var targetUnitIds = battleService.TargetFindingMgr.DynamicByCircle(targetPos, hitArea, realAtkTeam, false);
        for (int i = 0, count_i = targetUnitIds.Count; i < count_i; ++i)
        {
            var targetUnit = battleService.GetUnit(targetUnitIds[i]);
            // Units that fail the buff's target type are skipped without logging, unlike in
            // AddSingleUnitBuff.
            if (!targetUnit.CanBeTarget((TargetType)buffConfig.targetType, false, false))
            {
                continue;
            }
            if (!selfContain)
            {
                if (targetUnit.Id == belongTargetId)
                    continue;
            }
            if (targetUnit.BuffMgr.AddBuff(buffConfig, skillLevel, atkTeam, damageRate, belongTargetMaxNumber, belongTargetId, removeBuffDamage, removeBuffDamageRate))
            {
                ++count;
            }
        }

        return count;
    }


    public void RemoveUnitBuff(BuffConfig buffConfig, int skillLevel, Vector2F targetPos, float hitArea, eUnitTeam atkTeam, int belongTargetId)
    {
        var realAtkTeam = buffConfig.impactSelf ? atkTeam : BattleUtils.GetOppositionTeam(atkTeam);
        // Uses the same team choice and target-type filter as AddUnitBuff but has no selfContain
        // check, so the belongTargetId unit is included; RemoveIdBuff receives belongTargetId
        // along with the config.
        var targetUnitIds = battleService.TargetFindingMgr.DynamicByCircle(targetPos, hitArea, realAtkTeam, false);

        for (int i = 0, count_i = targetUnitIds.Count; i < count_i; ++i)
        {
            var targetUnit = battleService.GetUnit(targetUnitIds[i]);
            if (!targetUnit.CanBeTarget((TargetType)buffConfig.targetType, false, false))
            {
                continue;
            }
            targetUnit.BuffMgr.RemoveIdBuff(buffConfig, belongTargetId);
        }
    }

    public void AddSingleUnitBuff(BuffConfig buffConfig, int skillLevel, int tragetID, eUnitTeam atkTeam,
        double damageRate, int belongTargetMaxNumber, int belongTargetId, double removeBuffDamage, double removeBuffDamageRate)
    {
        UnitBase TargetUnit = battleService.GetUnit(tragetID);
        if (TargetUnit != null)
        {
            // A wrong target type is logged and the buff dropped; whether AddBuff succeeds is not
            // reported to the caller.
            if (!TargetUnit.CanBeTarget((TargetType)buffConfig.targetType))
            {
                ShareUtils.LogError(string.Format("AddSingleUnitBuff: Hit target with wrong target type! targetId: {0}, buffId: {1}, targetType:{2}", TargetUnit.Id, buffConfig.id, buffConfig.targetType));
                return;
            }
            TargetUnit.BuffMgr.AddBuff(buffConfig, skillLevel, atkTeam, damageRate, belongTargetMaxNumber, belongTargetId, removeBuffDamage, removeBuffDamageRate);
        }
    }

    public void AddUnitTempBuff(TerritoryBuff buff)
    {
        List<eBuffType> buffTypeList = buff.GetBuffTypeList();
        // The zone's own centre, radius and team decide the targets, and each unit found gets one
        // temp buff per type with that type's result and the zone's good/bad flag.
        var targetUnitIds = battleService.TargetFindingMgr.DynamicByCircle(buff.CenterPos, buff.Radius, buff.TargetTeam, false);
        for (int i = 0, count_i = targetUnitIds.Count; i < count_i; ++i)
        {
            var targetUnit = battleService.GetUnit(targetUnitIds[i]);
            if (targetUnit != null)
            {
                for (int j = 0; j < buffTypeList.Count; j++)
                {
                    targetUnit.BuffMgr.AddTempBuff(buffTypeList[j], buff.GetBuffResult(buffTypeList[j]), buff.IsGoodBuff());
                }
            }
        }
    }

    public void HandleObjectHitEffect(int targetId, Vector2F fromPos, int bulletConfigId)
    {
        BulletConfig bulletConfig = BattleConfigStore.Instance.GetBullectConfig(bulletConfigId);
        if (null == bulletConfig)
            return;
        UnitBase targetUnit = battleService.GetUnit(targetId);
        if (null == targetUnit)
            return;

        string hitEffect = string.Empty;
        // Variety 1 uses the body effect, and every other variety uses the armor effect.
        if (targetUnit.ArmyVariety == 1) // 6种骑兵类型 1-步兵 2-骑兵 3-弓兵 6-自走炮 
        {
            hitEffect = bulletConfig.hitBodyEffect;
        }
        else
        {
            hitEffect = bulletConfig.hitArmorEffect;
        }
        // An effect name of two characters or fewer counts as no effect, so nothing plays.
        if (hitEffect.Length <= 2)
            return;

        // 受击特效
        battleService.BattleMsgMgr.PlayUnitHitEffectMsg(targetUnit.Id, fromPos, hitEffect);
    }

    public void Dispose()
    {
        // After this, any method that reaches battleService throws NullReferenceException.
        battleService = null;
    }
}
