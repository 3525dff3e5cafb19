using System;
using UnityEngine;

/// <summary>
/// A pooled prefab instance placed under a parent by PrefabManager. gameObject stays null until
/// the package is loaded; Clear returns it to the pool.
/// </summary>
public class PrefabEntity
{
	public string package;
	public string prefab;
	public Transform parent;
	public GameObject gameObject;
	public Action<PrefabEntity> callBack;

	public void Create()
	{
		gameObject = PoolManager.Instance.GetAtPool(package, prefab, parent);
		if (gameObject != null && callBack != null)
			callBack(this);
	}

	public void Clear()
	{
		PrefabManager.Instance.Remove(this);
		if (gameObject != null)
			PoolManager.Instance.AddToPool(prefab, gameObject);
		gameObject = null;
		parent = null;
		callBack = null;
	}
}
