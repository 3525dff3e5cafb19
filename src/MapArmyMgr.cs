/*
 * Keeps a dictionary from march id to MapArmy plus a stack pool of army GameObjects parented under
 * container. SetArmy creates or refreshes an entry, RemoveArmy sends its object back to the pool
 * through MapArmy.Clear, and SelectArmy sets operateArmy, which CheckArmy reports so the camera
 * follows it. Dispose destroys both the live objects and the pooled ones.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>地图上的行军部队：按行军id创建、复用和选中</summary>
public class MapArmyMgr
{
	private Transform container;
	private Dictionary<long, MapArmy> armyDic;
	private Stack<GameObject> armyPool;
	private long selectId;
	private MapArmy operateArmy;

	public MapArmyMgr(Transform container)
	{
		this.container = container;
		armyDic = new Dictionary<long, MapArmy>();
		armyPool = new Stack<GameObject>();
	}

	public void SetArmy(MarchData marchData)
	{
		MapArmy army;
		// A new march id takes a pooled object or a new one; a known id is only refreshed.
		if (!armyDic.TryGetValue(marchData.id, out army))
		{
			GameObject obj = GetAtPool();
			obj.name = marchData.id.ToString();
			army = MapArmy.Create(obj, this);
			armyDic.Add(marchData.id, army);
		}
		army.SetData(marchData, Global.MainCameraTF);
	}

	public void RemoveArmy(long marchId)
	{
		MapArmy army;
		if (armyDic.TryGetValue(marchId, out army))
		{
			armyDic.Remove(marchId);
			// The selection is dropped before Clear, so the camera stops following an object that
			// is going back to the pool.
			if (operateArmy == army)
			{
				SetSelectArmy(null);
			}
			army.Clear();
		}
		// selectId is reset even when the march was not in the dictionary.
		if (selectId == marchId)
		{
			selectId = 0;
		}
	}

	public MapArmy GetArmy(long marchId)
	{
		MapArmy army;
		armyDic.TryGetValue(marchId, out army);
		return army;
	}

	public List<long> GetArmys()
	{
		return new List<long>(armyDic.Keys);
	}

	public void SelectArmy(long marchId)
	{
		selectId = marchId;
		// An id of 0 or less skips the lookup and leaves operateArmy as it was; an unknown
		// positive id sets selectId to 0 and clears operateArmy, because army is null.
		if (selectId > 0)
		{
			MapArmy army;
			if (!armyDic.TryGetValue(marchId, out army))
			{
				selectId = 0;
			}
			SetSelectArmy(army);
		}
	}

	public void SetSelectArmy(MapArmy mapArmy)
	{
		operateArmy = mapArmy;
		// Only a selection that has march data updates the operate UI; null just clears the field.
		if (operateArmy != null && operateArmy.marchData != null)
		{
			UIHelper.SetMapOperate("SetArmy", operateArmy.marchData, operateArmy.mTransform);
		}
	}

	/// <summary>有选中的部队时镜头跟随它</summary>
	public bool CheckArmy(ref Vector3 position)
	{
		if (operateArmy != null && operateArmy.marchData != null)
		{
			position = DatabaseManager.MarchDatabase.GetArmyPos(operateArmy.marchData);
			position.y = 0f;
			return true;
		}
		return false;
	}

	public void Dispose()
	{
		operateArmy = null;
		if (armyDic != null)
		{
			foreach (MapArmy army in armyDic.Values)
			{
				army.Dispose();
			}
			armyDic.Clear();
			armyDic = null;
		}
		if (armyPool != null)
		{
			while (armyPool.Count > 0)
			{
				// Pooled objects are destroyed here; live ones were already destroyed by
				// MapArmy.Dispose above.
				Object.DestroyImmediate(armyPool.Pop());
			}
			armyPool = null;
		}
		container = null;
	}

	public void AddToPool(GameObject obj)
	{
		// Deactivated while pooled; GetAtPool activates it again.
		obj.SetActive(false);
		armyPool.Push(obj);
	}

	public GameObject GetAtPool()
	{
		GameObject obj;
		if (armyPool.Count > 0)
		{
			obj = armyPool.Pop();
		}
		else
		{
			obj = ResourceManager.Instance.GetResourceGO("MapArmy", "MapArmy");
			// Only new objects need parenting; pooled ones are already under container.
			obj.transform.parent = container;
		}
		obj.SetActive(true);
		return obj;
	}
}
