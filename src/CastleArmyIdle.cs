/*
 * Represents one standing soldier sprite: a pooled CastleArmy prefab placed at a formation offset
 * and showing the first stand frame of its army animation. SetData builds the object only when
 * none exists. Clear returns the object to the pool, while Dispose destroys it.
 */
using UnityEngine;

/// <summary>
/// 城堡部队待机
/// </summary>
public class CastleArmyIdle : IClear, IDispose {

	private GameObject mGameObject;
	private Transform mTransform;
	private SpriteRenderer mSprite;
	
	private ArmyResConfig config;
    public CastleArmyIdle()
    {

    }

	public void SetData(
	    ArmyResConfig config,
		Vector3 position,
		Transform parent)
	{
		this.config = config;
		// While the object exists, later calls only replace config and keep the old position.
		if(mGameObject == null)
		{
			mGameObject = PoolManager.Instance.GetAtPool("Prefabs/CastleArmy", parent);
			mTransform = mGameObject.transform;
			mSprite = mTransform.GetComponent<SpriteRenderer>();

            // Rotates the offset by -45 degrees about Y; e.g. (1,0,0) becomes about
            // (0.707,0,0.707).
            position = Quaternion.Euler(0f, -45f, 0f) * position.normalized * position.magnitude;
			mTransform.localPosition = position;
			mTransform.localScale = Vector3.one * config.scale * 6f;
			
			SetArmyRes();
		}
	}

	//设置部队资源
	public void SetArmyRes()
	{
		AnimationCache cache = AnimationManager.Instance.GetAnimationCache(config.armyType);
		if(cache != null)
		{
			// Eight-direction resources use direction 8, all others use direction 15, and only the
			// first frame is shown.
			SpriteData[] datas = cache.GetSpriteDatas(ActionType.Stand, config.dirNum == 8 ? 8 : 15);
			if(datas != null)
            {
				SpriteData data = datas[0];
				if(data != null)
                {
					mSprite.sortingLayerName = config.armyType;
					mSprite.sprite = data.sprite;
					mSprite.flipX = true;
					
					// The sprite first faces the camera, then its local yaw is zeroed, keeping
					// only the tilt relative to the parent.
					mTransform.forward = Global.MainCameraTF.forward;
					Quaternion rotation = mTransform.localRotation;
					Vector3 euler = rotation.eulerAngles;
					euler.y = 0f;
					rotation.eulerAngles = euler;
					mTransform.localRotation = rotation;
				}
			}
		}
	}
	
	public void Clear()
	{
		mTransform = null;
		mSprite = null;
        config = null;
        if (mGameObject != null)
        {
            PoolManager.Instance.AddToPool("Prefabs/CastleArmy", mGameObject);
            mGameObject = null;
        }
    }
	
	public void Dispose()
	{
		mTransform = null;
		mSprite = null;
        config = null;
        if (mGameObject != null)
        {
			GameObject.DestroyImmediate(mGameObject);
			mGameObject = null;
		}
	}
}
