/*
 * A reusable map decoration. SetData loads the prefab only when none is held or the resource id
 * changes; otherwise it just moves and shows the existing one. Clear hides the object for reuse
 * and Dispose destroys it.
 */
using UnityEngine;

/// <summary>地图装饰物(树、门)，世界地图和联盟战共用</summary>
public class AllianceWarMapDecorate
{
	public string resId;
	public int posKey;
	private GameObject mGameObject;

	public AllianceWarMapDecorate()
	{
	}

	public void SetData(string resId, Transform container, ref Vector3 pos, int posKey)
	{
		this.posKey = posKey;
		if (mGameObject == null || this.resId != resId)
		{
			// The object of the previous resource is destroyed before the new one is loaded.
			Dispose();
			this.resId = resId;
			mGameObject = ResourceManager.Instance.GetResourceGO(resId, resId);
			GameUtils.ResetShader(mGameObject);
		}
		Transform tf = mGameObject.transform;
		// The object is re-parented and moved on every call, even when it is reused.
		tf.parent = container;
		tf.position = pos;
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
			Object.DestroyImmediate(mGameObject);
			mGameObject = null;
		}
	}
}
