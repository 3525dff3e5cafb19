/*
 * Models a static battlefield building: either a wall whose life is set by SetWall, or a tower
 * that fires a fixed skill while it has ammo. Buildings have no config, so their stats are plain
 * fields or constants. Life is stored squared: MaxLife is OneObjectHp squared, and UnitRemainLife
 * takes the square root back. InitBuilding must set the type before IntiFSM runs, because only
 * towers get states.
 */
using System;
using UnityEngine;
using FixedMath;
public class BuildingUnit : UnitBase
{
    public int BuildingId { get; private set; }
    public int AmmoCount { get; private set; }
    public eBuildingUnitType buildingType;

    public override int ConfigId { get { return 0; } }
    private double hp;
    public double damage;
    public int TowerSkillId = 40000;
    public int TowerAoeSkillId = 40006;
    private double wallHpAddition;
    public int minX = -65;
    public int maxX = 65;

    /// <summary>
    /// wallHpAddition is a fraction. Example: hp 1000 with 0.2 gives 1200, so MaxLife is 1,440,000
    /// and a CurrentLife of 360,000 shows 600 remaining.
    /// </summary>
    public override double OneObjectHp { get { return hp * (1 + wallHpAddition); } }
    public override double MaxLife { get { return OneObjectHp * OneObjectHp; } }
    public override int UnitRemainLife
    {
        get
        {
            // Values below one round up, so any positive life shows at least 1.
            var ul = System.Math.Sqrt(CurrentLife);
            if (ul < 1)
            {
                return (int)System.Math.Ceiling(ul);
            }
            return (int)System.Math.Round(ul);
        }
    }
    public override double Atk { get { return damage; } }
    public override double DamageRate { get { return 1; } }
    public override double Def { get { return 0; } }
    public override float Radius { get { return 3f; } }
    public override float Speed { get { return 0; } }
    public override float MuzzleHeight { get { return 6; } }
    public override float MuzzleZOffet { get { return 0; } }
    public override float MuzzleXOffet { get { return 0; } }
    public override string PrefabRes { get { return string.Empty; } }
    public override string[] OtherRes { get { return null; } }
    public override float AnimStandMoveSpeed { get { return 1f; } }
    public override bool IsDeath { get { return CurrentLife <= 0; } }

    public override eUnitType GetUnitType() { return eUnitType.Building; }

    public FixedMath.Vector2F GetWallPos(float unitPosX)
    {
        // Clamps x to the range minX to maxX and keeps the building's own y; x = -80 gives -65.
        unitPosX = unitPosX < minX ? minX : unitPosX > maxX ? maxX : unitPosX;
        return new Vector2F((Fix32)unitPosX, Position.y);
    }

    public void InitBuilding(eBuildingUnitType buildingType)
    {
        this.buildingType = buildingType;
    }

    protected override void IntiFSM()
    {
        unitFSM = new FSM(this);

        // Idle and AtkAdjust share TowerAtkAdjustState, and buildings that are not towers get an
        // FSM with no states.
        if (buildingType == eBuildingUnitType.Tower)
        {
            unitFSM.Add(UnitState.Idle, typeof(TowerAtkAdjustState));
            unitFSM.Add(UnitState.AtkAdjust, typeof(TowerAtkAdjustState));
            unitFSM.Add(UnitState.Attack, typeof(UnitAttackStateBase));
        }
    }

    public void SetWall(double hp, double wallHpAddition)
    {
        this.hp = hp;
        this.wallHpAddition = wallHpAddition;
        // MaxLife reads hp and wallHpAddition, so both must be stored first.
        CurrentLife = MaxLife;
    }

    /// <summary>
    /// Left empty, so this step changes nothing for buildings.
    /// </summary>
    public override void SetCurrentLifeAfterHandleHeroPassiveSkill(){}

    public void SetTower(int buildingId, int ammoCount, double damage, bool aoe)
    {
        BuildingId = buildingId;
        AmmoCount = ammoCount;
        this.damage = damage;
        // AOE towers use TowerAoeSkillId and other towers use TowerSkillId; both are public fields
        // that can be changed.
        int skillId = aoe == true ? TowerAoeSkillId : TowerSkillId;
        SkillMgr.SetBuildingSkill(skillId, eSkillType.NormalAtk); 
    }

    public bool CheckReleaseSkill()
    {
        // Each release spends one round and records it against BuildingId. At zero the call
        // returns false, so the count never goes negative.
        if (AmmoCount > 0)
        {
            AmmoCount--;
            battleService.StatisticsData.StatisticsTowerExpend(BuildingId);
            return true;
        }
        else
        {
            return false;
        }
    }
}
