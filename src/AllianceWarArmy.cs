/*
 * Wraps one pooled army object on the alliance-war map. Create binds the object and its manager,
 * SetData places and turns it for a march and shows it, Clear hands the object back to the
 * manager's pool, and Dispose destroys it. SetData sets the position only once, so the army does
 * not move by itself.
 */
using UnityEngine;

/// <summary>联盟战中行军的部队模型</summary>
public class AllianceWarArmy
{
	public WarMarchData marchData;
	public Transform mTransform;
	private GameObject mGameObject;
	private AllianceWarArmyMgr mgr;

	public static AllianceWarArmy Create(GameObject obj, AllianceWarArmyMgr mgr)
	{
		AllianceWarArmy army = new AllianceWarArmy();
		army.mGameObject = obj;
		army.mTransform = obj.transform;
		army.mgr = mgr;
		return army;
	}

	public void SetData(WarMarchData marchData, Transform cameraTf)
	{
		this.marchData = marchData;
		// The position is interpolated by time between the march's start and end grids, or is the
		// end grid for a battling or stationed march.
		mTransform.position = DatabaseManager.AllianceWarDatabase.GetArmyPos(marchData);
		Vector3 start = Vector3.zero, end = Vector3.zero;
		HexUtils.GridToWorld(marchData.startX, marchData.startY, out start.x, out start.z);
		HexUtils.GridToWorld(marchData.endX, marchData.endY, out end.x, out end.z);
		Vector3 dir = end - start;
		// When start and end are the same world point there is no direction, because LookRotation
		// of a zero vector is undefined, so the object keeps its previous rotation.
		if (dir.sqrMagnitude > 0.0001f)
		{
			mTransform.rotation = Quaternion.LookRotation(dir.normalized, Vector3.up);
		}
		mGameObject.SetActive(true);
	}

	public void Clear()
	{
		marchData = null;
		if (mgr != null && mGameObject != null)
		{
			// The object goes back to the pool, but the wrapper still keeps its reference to it.
			mgr.AddToPool(mGameObject);
		}
	}

	public void Dispose()
	{
		marchData = null;
		mgr = null;
		mTransform = null;
		if (mGameObject != null)
		{
			Object.DestroyImmediate(mGameObject);
			mGameObject = null;
		}
	}
}
