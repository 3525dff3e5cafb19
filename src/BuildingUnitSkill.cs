/*
 * A skill for building units whose stats are read straight from an AtkSkillConfig looked up by id.
 * Init loads the config and must run before any getter, because the getters dereference it.
 * ReleaseSkill shoots one bullet built from those stats, but only when the config names a bullet
 * and the owner, as a BuildingUnit, agrees to fire. Dispose drops the config.
 */
using FixedMath;


public class BuildingUnitSkill : UnitSkillBase
{ 
	AtkSkillConfig skillConfig;

    /// <summary>
    /// The cooldown maximum uses cooldown_2, while Init seeds the current cooldown from cooldown_1.
    /// </summary>
    public override float CooldownMax
    {
        get
        {
            return  skillConfig.cooldown_2;
        }
    }


	public BuildingUnitSkill (UnitBase owner) : base(owner)
	{
	}

	/// <summary>
	/// If no config exists for skillId, nothing is set and skillConfig stays null.
	/// </summary>
	public void Init (int skillId,eSkillType skillType)
	{
		skillConfig = BattleConfigStore.Instance.GetSkillConfig (skillId);
		if (skillConfig != null) {
			cooldown = skillConfig.cooldown_1;
		    SkillType = skillType;
            TriggerType = (eSkillTriggerType)skillConfig.triggerType;
		}
	}

	public override int skillId {
		get {
			return skillConfig.skillId;
		}
	}

	/// <summary>
	/// Priority is simply the skill id.
	/// </summary>
	public override int CheckPriority{
		get {
			return skillId;
		}
	}

	public override double Damage {
		get {
			// Attack squared times param: Atk 20 and param 0.5 give 20*20*0.5 = 200.
			return owner.Atk * owner.Atk * skillConfig.param;
		}
	}

	public override double DamageRate {
		get {
			return owner.DamageRate;
		}
	}

	public override float MinRange {
		get {
			return skillConfig.minRange;
		}
	}

	public override float MaxRange {
		get {
			return skillConfig.maxRange;
		}
	}

	public override float Area {
		get {
			return skillConfig.area;
		}
	}

	public override float Front {
		get {
			return skillConfig.front;
		}
	}

	public override float MultAttackWaitTime {
		get {
			return skillConfig.wait;
		}
	}

	public override int AttackCount {
		get {
			return skillConfig.times;
		}
	}

	public override float Back {
		get {
			return skillConfig.back;
		}
	}

	public override int SkillAnim {
		get {
            // Animation index is 0 for a normal attack and 1 for any other skill type.
            return SkillType == eSkillType.NormalAtk ? 0 : 1;
		}
	}

	public override TargetType TargetType {
		get {
			return (TargetType)skillConfig.targetType;
		}
	}

	public override int BulletId {
		get {
			return skillConfig.bullet;
		}
	}

	public override double BuffRate{ get; protected set;}

	//最终技能流程处理 ------Start---------
	public override void ReleaseSkill (int multiCount)
	{
		// A bullet id of 0 or less means no bullet. An owner that is not a BuildingUnit, or whose
		// CheckReleaseSkill returns false, also fires nothing.
		if (skillConfig.bullet > 0) {
			BuildingUnit buildingUnit = owner as BuildingUnit;

			if (buildingUnit != null && buildingUnit.CheckReleaseSkill()) {
				BulletAttribute bulletAtt = new BulletAttribute (){ 
					bulletConfigId = skillConfig.bullet,
					damage = Damage,
					DamageRate = DamageRate,
					hitArea = Area,
					targetId = targetUnitId,
					targetPos = targetPos,
					targetType = (TargetType)skillConfig.targetType,
					startPos = owner.Position,
					multiCountNumTag = 1
				};
				owner.ShootBullet(bulletAtt);
			}
		}
	}



	public override void Dispose ()
	{
		base.Dispose ();
		skillConfig = null;
	}
}
