/*
 * Each LateUpdate, places this object on the UI camera's z-zero plane over the screen point of the
 * target, or of position when no target is set.
 */
using UnityEngine;

public class FollowPosition : MonoBehaviour 
{
	public Vector3 position;//世界坐标
	public Transform target;//目标物体

	Transform mTransform;

	Vector3 mPos;

	void Awake()
	{
		mTransform = transform;
	}

	void LateUpdate()
	{
		SetPosition();
	}

	public void SetPosition()
	{
		mPos = Global.MainCamera.WorldToScreenPoint(target != null ? target.position : position);
		mPos = UIManager.UICamera.ScreenToWorldPoint(mPos);
		mPos.z = 0;

		mTransform.position = mPos;
	}
}
