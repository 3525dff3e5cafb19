/*
 * Holds the runtime numbers of one buff: remaining duration, a periodic execute timer, a stack
 * count and, for absorb-damage buffs, a shield pool that ReduceBuffRuntimeValue drains. OnUpdate
 * ticks the timer and the duration and calls BuffExecute and BuffEnd, which subclasses override.
 * Once IsRemove is set, updates and absorption stop.
 */
using System.Collections.Generic;

/// <summary>
/// buff基类：持续时间、间隔执行、叠加层数、吸收伤害等运行时数值。UnitBuff 和 TerritoryBuff 继承它。
/// </summary>
public class BuffBase
{
	public int buffId;
	public BuffConfig buffConfig;
	public int skillLevel;
	public eUnitTeam atkTeam;
	public float durationTime;
	public double damageRate;
	public double belongTargetMaxNumber;
	public int belongTargetId;
	public int BuffNumber = 1;
	public float checkExecuteTime;
	public float BuffwaitTime;
	public double absorbDamgeTotalNum;

	// 吸收伤害类buff的剩余值
	private Dictionary<eBuffType, double> runtimeValueDict = new Dictionary<eBuffType, double>();

	// 负面效果
	private static readonly eBuffType[] badBuffTypes = {
		eBuffType.ContinueDamage, eBuffType.Weak, eBuffType.ReduceSpeed, eBuffType.Immobilize, eBuffType.Dizziness,
		eBuffType.StrikeToFly, eBuffType.violent, eBuffType.BesSilence, eBuffType.Polymorph, eBuffType.Betray, eBuffType.ChangeToStake };

	public BuffBase(int buffId)
	{
		this.buffId = buffId;
	}

	public bool IsRemove { get; protected set; }

	public int BuffConfigId { get { return buffConfig != null ? buffConfig.id : 0; } }

	public virtual int AtkUnitId { get { return 0; } }

	/// <summary>配置时间为毫秒</summary>
	public float GetRealBuffTime(BuffConfig config, int level)
	{
		// For example, a config time of 2500 gives 2.5 seconds.
		return config.time / 1000f;
	}

	public void InitRuntimeBuffValue()
	{
		runtimeValueDict.Clear();
		absorbDamgeTotalNum = 0;
		if (IsHaveBuffType(eBuffType.AbsorbDamage))
		{
			// The shield equals the config result times belongTargetMaxNumber; for example, 0.2
			// times 5000 gives 1000. Without a config, no pool is made.
			runtimeValueDict[eBuffType.AbsorbDamage] = buffConfig.GetBuffResult(eBuffType.AbsorbDamage, skillLevel) * belongTargetMaxNumber;
		}
		if (IsHaveBuffType(eBuffType.AbsorbDamageAndExplode))
		{
			runtimeValueDict[eBuffType.AbsorbDamageAndExplode] = buffConfig.GetBuffResult(eBuffType.AbsorbDamageAndExplode, skillLevel) * belongTargetMaxNumber;
		}
	}

	/// <summary>用吸收值抵消伤害，返回剩余伤害；吸收值耗尽时buff结束</summary>
	public double ReduceBuffRuntimeValue(eBuffType buffType, double value)
	{
		double remain;
		if (IsRemove || !runtimeValueDict.TryGetValue(buffType, out remain) || remain <= 0d)
		{
			return value;
		}
		// For example, with 300 left and 500 incoming damage, 300 is absorbed and 200 is returned.
		// The pool is then empty, so the buff ends at the next OnUpdate.
		double absorb = remain < value ? remain : value;
		remain -= absorb;
		runtimeValueDict[buffType] = remain;
		absorbDamgeTotalNum += absorb;
		if (remain <= 0d)
		{
			durationTime = 0;
		}
		return value - absorb;
	}

	public bool IsHaveBuffType(eBuffType buffType)
	{
		return buffConfig != null && buffConfig.buffResultDict.ContainsKey(buffType);
	}

	public double GetBuffResult(eBuffType buffType)
	{
		if (buffConfig == null)
		{
			return 0d;
		}
		double value;
		if (runtimeValueDict.TryGetValue(buffType, out value))
		{
			return value;
		}
		// Absorb types return the remaining pool, not scaled by stacks. Other types multiply the
		// config result by BuffNumber, so 10 with 3 stacks gives 30.
		return buffConfig.GetBuffResult(buffType, skillLevel) * BuffNumber;
	}

	public bool IsGoodBuff()
	{
		// The buff counts as good only when it has none of the bad types.
		for (int i = 0; i < badBuffTypes.Length; i++)
		{
			if (IsHaveBuffType(badBuffTypes[i]))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>叠加时刷新持续时间</summary>
	public void ReLoadBuffTime(int buffConfigId)
	{
		if (BuffConfigId == buffConfigId)
		{
			// Only refreshes a buff with the same config id; other buffs keep their time.
			durationTime = GetRealBuffTime(buffConfig, skillLevel);
		}
	}

	/// <summary>同一来源的同id buff被顶掉：下次更新时正常结束</summary>
	public void CheckForceRemoveBuff(int buffConfigId, int belongTargetId)
	{
		if (BuffConfigId == buffConfigId && this.belongTargetId == belongTargetId)
		{
			durationTime = 0;
		}
	}

	public virtual void OnUpdate(float delta)
	{
		if (IsRemove)
		{
			return;
		}
		checkExecuteTime += delta;
		// At most one execute happens per update; after a large delta the surplus carries into
		// later ticks.
		if (BuffwaitTime > 0f && checkExecuteTime >= BuffwaitTime)
		{
			checkExecuteTime -= BuffwaitTime;
			BuffExecute();
		}
		// Duration is checked after the execute, so an execute due in the final tick still runs.
		durationTime -= delta;
		if (durationTime <= 0f)
		{
			BuffEnd();
		}
	}

	protected virtual void BuffExecute()
	{
	}

	protected virtual void BuffEnd()
	{
		IsRemove = true;
	}

	public virtual void Dispose()
	{
		// Also marks the buff removed, so later updates and absorbs do nothing.
		IsRemove = true;
		runtimeValueDict.Clear();
		buffConfig = null;
	}
}
