/*
 * Builds an empty GameObject named MapFloorBlack and keeps it inactive.
 */
using UnityEngine;

/// <summary>地图外的黑色地板(旧版地板)</summary>
public class MapFloorBlack
{
	private GameObject mGameObject;

	public MapFloorBlack()
	{
		mGameObject = new GameObject("MapFloorBlack");
		mGameObject.SetActive(false);
	}
}
