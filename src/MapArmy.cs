/*
 * Wraps one pooled army GameObject per march. SetData places it at the position MarchDatabase
 * gives and turns it to face along the start-to-end line. Clear hands the object back to the
 * MapArmyMgr pool, after which this wrapper is dropped, while Dispose destroys the object
 * outright.
 */
using UnityEngine;

/// <summary>地图上行军中的部队模型：位置按行军时间插值，朝向终点</summary>
public class MapArmy
{
	public MarchData marchData;
	public Transform mTransform;
	private GameObject mGameObject;
	private MapArmyMgr mapArmyMgr;

	public static MapArmy Create(GameObject obj, MapArmyMgr mapArmyMgr)
	{
		MapArmy army = new MapArmy();
		army.mGameObject = obj;
		army.mTransform = obj.transform;
		army.mapArmyMgr = mapArmyMgr;
		return army;
	}

	public void SetData(MarchData marchData, Transform cameraTf)
	{
		this.marchData = marchData;
		// The position is computed once per SetData; MapArmyMgr.CheckArmy recomputes it on each
		// call so the camera can follow.
		mTransform.position = DatabaseManager.MarchDatabase.GetArmyPos(marchData);
		Vector3 dir = marchData.armyEndPos - marchData.armyStartPos;
		dir.y = 0f;
		// When start and end match on the ground plane, the direction is near zero and
		// LookRotation needs a non-zero vector, so the previous rotation is kept.
		if (dir.sqrMagnitude > 0.0001f)
		{
			mTransform.rotation = Quaternion.LookRotation(dir.normalized, Vector3.up);
		}
		mGameObject.SetActive(true);
	}

	public void Clear()
	{
		marchData = null;
		if (mapArmyMgr != null && mGameObject != null)
		{
			mapArmyMgr.AddToPool(mGameObject);
		}
	}

	public void Dispose()
	{
		marchData = null;
		mapArmyMgr = null;
		mTransform = null;
		if (mGameObject != null)
		{
			Object.DestroyImmediate(mGameObject);
			mGameObject = null;
		}
	}
}
