/*
 * Wraps one floor tile loaded from the "MapFloor" package under either the world or the alliance
 * war prefab name. The instance is reused while the prefab name stays the same and rebuilt when it
 * changes. SetData places it by floor column and row, Clear hides it and Dispose destroys it.
 */
using UnityEngine;

/// <summary>一块地板(10x10格)，世界地图和联盟战地图共用</summary>
public class MapFloor
{
	private GameObject mGameObject;
	private Transform mTransform;
	private string resId;

	public MapFloor()
	{
	}

	public void SetData(int gx, int gy, Transform parent)
	{
		SetData("MapFloor", gx, gy, parent);
	}

	public void SetAllianceWarData(int gx, int gy, Transform parent)
	{
		SetData("MapAllianceWarFloor", gx, gy, parent);
	}

	private void SetData(string res, int gx, int gy, Transform parent)
	{
		// Switching between the world and alliance war floor destroys the old instance before
		// loading the other prefab.
		if (mGameObject == null || resId != res)
		{
			Dispose();
			resId = res;
			mGameObject = ResourceManager.Instance.GetResourceGO("MapFloor", res);
			mTransform = mGameObject.transform;
		}
		mTransform.parent = parent;
		mTransform.localScale = Vector3.one;
		Vector3 pos = Vector3.zero;
		// Column and row are turned into a world position with the floor size, then shifted; x
		// adds its offset and z subtracts it.
		MapUtils.RectGridToWorld(gx, gy, out pos.x, out pos.z, MapUtils.floorWidth, MapUtils.floorHeight);
		pos.x += MapUtils.floorOffsetX;
		pos.z -= MapUtils.floorOffsetY;
		mTransform.localPosition = pos;
		mGameObject.SetActive(true);
	}

	public void Clear()
	{
		if (mGameObject != null) mGameObject.SetActive(false);
	}

	public void Dispose()
	{
		if (mGameObject != null)
		{
			// Destroyed at once rather than at frame end, and references are dropped so a later
			// SetData reloads.
			Object.DestroyImmediate(mGameObject);
			mGameObject = null;
		}
		mTransform = null;
	}
}
