/*
 * Owns the active territory buffs of one battle and creates them with ids from the battle service.
 * Each OnUpdate removes and disposes finished buffs and updates the others. Buffs still active
 * after their update go to DamageCalcLogic as temporary unit buffs.
 */
using System.Collections.Generic;
using FixedMath;

/// <summary>
/// 领地buff管理：每帧更新所有领地buff，并把它们的临时属性加到区域内的单位上。
/// </summary>
public class TerritoryBuffMgr
{
	private BattleService battleService;
	private List<TerritoryBuff> buffList;

	public TerritoryBuffMgr(BattleService battleService)
	{
		this.battleService = battleService;
		buffList = new List<TerritoryBuff>();
	}

	public void AddBuff(int belongTargetMaxNumber, int atkUnitId, BuffConfig buffConfig, int skillLevel, Vector2F targetPos, float hitArea, eUnitTeam atkTeam, double damageRate)
	{
		TerritoryBuff buff = new TerritoryBuff(battleService.SingleBattleUtils.GetBuffId());
		buff.SetData(battleService, belongTargetMaxNumber, atkUnitId, buffConfig, skillLevel, targetPos, hitArea, atkTeam, damageRate);
		buffList.Add(buff);
	}

	public void OnUpdate(float delta)
	{
		// The index advances only when no buff was removed at i.
		for (int i = 0; i < buffList.Count;)
		{
			TerritoryBuff buff = buffList[i];
			if (buff.IsRemove)
			{
				buffList.RemoveAt(i);
				buff.Dispose();
				continue;
			}
			buff.OnUpdate(delta);
			// Checked again because a buff can expire during its own update.
			if (!buff.IsRemove)
			{
				battleService.DamageCalcLogic.AddUnitTempBuff(buff);
			}
			i++;
		}
	}

	public void Dispose()
	{
		if (buffList != null)
		{
			for (int i = 0; i < buffList.Count; i++)
			{
				buffList[i].Dispose();
			}
			buffList.Clear();
			// The list is null afterwards, so AddBuff and OnUpdate must not be called after
			// Dispose.
			buffList = null;
		}
		battleService = null;
	}
}
