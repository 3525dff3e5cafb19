/*
 * Places pooled prefabs under parents, loading their package when needed. The singleton subscribes
 * to LoadComplete on construction. Add builds the instance at once when the package is present, so
 * the callback can run before Add returns. Otherwise it queues the entity and requests the load,
 * and RecvMsg builds every queued entity of the finished package. PrefabEntity.Clear calls Remove,
 * so a cleared entity is never built later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Places pooled prefabs under parents, loading their package first when needed; the callback
/// runs once the instance exists.
/// </summary>
public class PrefabManager : IMessage
{
	public static readonly PrefabManager Instance = new PrefabManager();

	private List<PrefabEntity> loadList = new List<PrefabEntity>();

	private PrefabManager()
	{
		// Subscription made once, when the static instance is created.
		Message.Instance.Add(MsgCMD.LoadComplete, this);
	}

	public PrefabEntity Add(string package, string prefab, Transform parent, Action<PrefabEntity> callBack)
	{
		PrefabEntity entity = new PrefabEntity();
		entity.package = package;
		entity.prefab = prefab;
		entity.parent = parent;
		entity.callBack = callBack;
		if (ResourceManager.Instance.HasResource(package))
		{
			entity.Create();
		}
		else
		{
			loadList.Add(entity);
			// A load is requested on every such Add, even when one is already pending for that
			// package.
			LoadManager.Instance.Load(package, null, string.Empty);
		}
		return entity;
	}

	public void Remove(PrefabEntity entity)
	{
		loadList.Remove(entity);
	}

	public void RecvMsg(int cmd, params object[] data)
	{
		// data[0] carries the loaded package name.
		string package = data[0].ToString();
		// The index advances only when nothing is removed, because RemoveAt shifts later entries
		// down.
		for (int i = 0; i < loadList.Count;)
		{
			PrefabEntity entity = loadList[i];
			if (entity.package == package)
			{
				loadList.RemoveAt(i);
				// Dequeued before Create, so an instance that fails to come back is not retried
				// and gets no callback.
				entity.Create();
			}
			else
			{
				i++;
			}
		}
	}
}
