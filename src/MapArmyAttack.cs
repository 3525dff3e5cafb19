/*
 * Shows one pooled attack object. Play puts it on the attacker's cell facing the defender's cell
 * and starts a timer of AttackTime seconds. When the timer fires, OnEnd runs, and by default that
 * calls Dispose, which gives the object back through the recycle callback. Dispose cancels a
 * pending timer and clears every reference, so a second Dispose does nothing more.
 */
using System;
using UnityEngine;

/// <summary>部队攻击动画：在攻击方格子上朝向防守方播放一段时间后回收</summary>
public class MapArmyAttack
{
	protected const float AttackTime = 2f;
	protected GameObject mGameObject;
	protected Transform mTransform;
	private Action<GameObject> recycle;
	private int timeId = -1;

	public MapArmyAttack(GameObject obj, Action<GameObject> recycle)
	{
		mGameObject = obj;
		mTransform = obj.transform;
		this.recycle = recycle;
	}

	protected void Play(int fromX, int fromY, int toX, int toY)
	{
		Vector3 from = Vector3.zero, to = Vector3.zero;
		HexUtils.GridToWorld(fromX, fromY, out from.x, out from.z);
		HexUtils.GridToWorld(toX, toY, out to.x, out to.z);
		mTransform.position = from;
		Vector3 dir = to - from;
		if (dir.sqrMagnitude > 0.0001f)
		{
			mTransform.rotation = Quaternion.LookRotation(dir.normalized, Vector3.up);
		}
		mGameObject.SetActive(true);
		timeId = TimerManager.Instance.Add(OnTimeEnd, AttackTime, 1, false);
	}

	private void OnTimeEnd(int value)
	{
		// The id is reset before OnEnd, so Dispose does not try to remove the timer that has just
		// fired.
		timeId = -1;
		OnEnd();
	}

	/// <summary>
	/// Subclasses may override this to add steps; the base only recycles. Play is protected, so
	/// only subclasses start the animation.
	/// </summary>
	protected virtual void OnEnd()
	{
		Dispose();
	}

	public void Dispose()
	{
		if (timeId != -1)
		{
			TimerManager.Instance.Remove(ref timeId);
		}
		if (mGameObject != null && recycle != null)
		{
			recycle(mGameObject);
		}
		mGameObject = null;
		mTransform = null;
		recycle = null;
	}
}
