/*
 * Keeps one battle particle per cell key. AddAttackEffect does nothing for a cell that already has
 * an entry. Update polls MarchDatabase each frame and removes entries for cells where
 * HasAttackEffect no longer holds. marchId is not used for the key, so all marches fighting on one
 * cell share one effect.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>地图格子上的战斗特效：行军进入战斗时加上，格子上没有战斗的行军后移除</summary>
public class MapAttackEffectMgr
{
	private const string EffectRes = "Eft_MapBattle";
	private Dictionary<int, ParticleEntity> effectDic = new Dictionary<int, ParticleEntity>();

	public MapAttackEffectMgr()
	{
	}

	public void AddAttackEffect(long marchId, int posKey)
	{
		if (effectDic.ContainsKey(posKey))
		{
			return;
		}
		ParticleEntity particle = ParticleManager.Instance.Add(EffectRes, EffectRes, 0f, null, false, false);
		if (particle != null)
		{
			int x, y;
			Vector3 pos = Vector3.zero;
			MapUtils.V2P(posKey, out x, out y);
			HexUtils.GridToWorld(x, y, out pos.x, out pos.z);
			particle.SetPosition(pos);
		}
		// The entry is stored even when ParticleManager returned null, so the cell is not retried
		// until Update drops it.
		effectDic[posKey] = particle;
	}

	public void Update()
	{
		// Keys are gathered first because removing from the dictionary while enumerating its Keys
		// throws.
		List<int> removeKeys = null;
		foreach (int key in effectDic.Keys)
		{
			if (!DatabaseManager.MarchDatabase.HasAttackEffect(key))
			{
				// The list is made lazily, so frames with nothing to remove allocate nothing.
				if (removeKeys == null) removeKeys = new List<int>();
				removeKeys.Add(key);
			}
		}
		if (removeKeys == null) return;
		for (int i = 0; i < removeKeys.Count; i++)
		{
			Remove(removeKeys[i]);
		}
	}

	private void Remove(int posKey)
	{
		ParticleEntity particle;
		if (effectDic.TryGetValue(posKey, out particle))
		{
			effectDic.Remove(posKey);
			if (particle != null) ParticleManager.Instance.Remove(particle);
		}
	}

	public void Dispose()
	{
		foreach (ParticleEntity particle in effectDic.Values)
		{
			if (particle != null) ParticleManager.Instance.Remove(particle);
		}
		effectDic.Clear();
	}
}
