/*
 * A circular area buff placed on the ground. SetData must run after construction, since it loads
 * the config, centre, radius and the team it affects, and spawns the scene effect. Types other
 * than continuous damage and cure are kept in buffTypeList as temporary stats for units inside the
 * area. BuffExecute applies area damage or cure scaled by the owner's number.
 */
using System.Collections.Generic;
using FixedMath;

/// <summary>
/// 领地buff：放在地面上的圆形区域，区域内单位每帧获得临时属性，并按间隔受到伤害或治疗。
/// </summary>
public class TerritoryBuff : BuffBase
{
	private BattleService battleService;
	private int atkUnitId;
	private List<eBuffType> buffTypeList = new List<eBuffType>();

	public TerritoryBuff(int buffId) : base(buffId)
	{
	}

	public Vector2F CenterPos { get; private set; }
	public float Radius { get; private set; }
	/// <summary>受影响的队伍</summary>
	public eUnitTeam TargetTeam { get; private set; }

	public override int AtkUnitId { get { return atkUnitId; } }

	public void SetData(BattleService battleService, int belongTargetMaxNumber, int atkUnitId, BuffConfig buffConfig, int skillLevel, Vector2F centerPos, float radius, eUnitTeam atkTeam, double damageRate)
	{
		this.battleService = battleService;
		this.atkUnitId = atkUnitId;
		this.buffConfig = buffConfig;
		this.skillLevel = skillLevel;
		this.atkTeam = atkTeam;
		this.damageRate = damageRate;
		// Stores the square root, so 16 becomes 4, which then multiplies every tick of damage or
		// cure.
		this.belongTargetMaxNumber = System.Math.Sqrt(belongTargetMaxNumber);
		this.belongTargetId = atkUnitId;
		this.durationTime = GetRealBuffTime(buffConfig, skillLevel);
		// The config wait is in milliseconds; 500 becomes 0.5 seconds.
		this.BuffwaitTime = buffConfig.wait / 1000f;
		this.checkExecuteTime = 0;
		CenterPos = centerPos;
		Radius = radius;
		// An impactSelf buff affects the caster's own team, any other buff the opposing one.
		TargetTeam = buffConfig.impactSelf ? atkTeam : BattleUtils.GetOppositionTeam(atkTeam);

		// 持续伤害和治疗按间隔执行，其余类型作为临时属性加到区域内单位上
		buffTypeList.Clear();
		foreach (eBuffType type in buffConfig.buffResultDict.Keys)
		{
			if (type != eBuffType.ContinueDamage && type != eBuffType.Cure)
			{
				buffTypeList.Add(type);
			}
		}
		InitRuntimeBuffValue();

		// Only an effect name longer than two characters spawns a scene effect, sized to the
		// radius and lasting the whole buff.
		if (buffConfig.effect.Length > 2)
		{
			battleService.BattleMsgMgr.AddEffectToSceneMsg(buffConfig.effect, centerPos, durationTime, radius);
		}
	}

	public List<eBuffType> GetBuffTypeList()
	{
		return buffTypeList;
	}

	protected override void BuffExecute()
	{
		// Damage wins: when it is positive the method returns, and cure is not applied in the same
		// tick.
		double damage = buffConfig.GetBuffResult(eBuffType.ContinueDamage, skillLevel) * belongTargetMaxNumber;
		if (damage > 0d)
		{
			// Damage is computed from the attacker's team, while cure below uses TargetTeam.
			battleService.DamageCalcLogic.ComputeAoeDamage(atkUnitId, CenterPos, Radius, damage, damageRate, atkTeam, (TargetType)buffConfig.targetType, null);
			return;
		}
		double cure = buffConfig.GetBuffResult(eBuffType.Cure, skillLevel) * belongTargetMaxNumber;
		if (cure > 0d)
		{
			battleService.DamageCalcLogic.ComputeAoeCure(CenterPos, Radius, cure, damageRate, TargetTeam, (TargetType)buffConfig.targetType);
		}
	}

	public override void Dispose()
	{
		battleService = null;
		buffTypeList.Clear();
		base.Dispose();
	}
}
