using UnityEngine;

/// <summary>
/// Castle scene root on "Main": camera control, the grids and buildings, the walking armies and
/// birds, clicks on buildings and grids, and the age-up animation.
/// </summary>
public class CastleScene : MonoBehaviour
{
	private Camera mCamera;
	private SceneController sceneCtrl;
	private BuildingMgr buildingMgr;
	private CastleArmyMgr castleArmyMgr;
	private CastleBirdMgr castleBirdMgr;
	private System.Action ageUpCallback;
	private int ageUpTimer = -1;

	public void Init()
	{
		mCamera = Global.MainCamera;
		sceneCtrl = gameObject.AddComponent<SceneController>();
		Global.sceneCtrl = sceneCtrl;
		sceneCtrl.SetCamera(mCamera, transform.Find("TouchCollider"), MouseEventHandler, 60, 130, LayerMask.GetMask("Touch"), 500, new Vector4(-40, 48, 95, -78));

		buildingMgr = new BuildingMgr(sceneCtrl);
		buildingMgr.InitGrid();
		buildingMgr.InitBuild();
		castleArmyMgr = new CastleArmyMgr(Child("RoleContainer"), Child("ArmyContainer"));
		castleBirdMgr = new CastleBirdMgr(Child("BirdContainer"));
	}

	private Transform Child(string name)
	{
		Transform tf = transform.Find(name);
		if (tf == null)
		{
			tf = new GameObject(name).transform;
			GameUtils.Reset(tf, transform);
		}
		return tf;
	}

	private void MouseEventHandler(SceneController.MouseEvent type, bool isUI, bool isStop)
	{
		if (type != SceneController.MouseEvent.Click || isUI || buildingMgr == null) return;
		RaycastHit hit;
		if (!GameUtils.GetClickInfo(mCamera, Input.mousePosition, out hit, 500, LayerMask.GetMask("Build")))
			return;
		// The collider may sit on a child of the grid, so the grid is looked up the parent chain.
		for (Transform tf = hit.transform; tf != null; tf = tf.parent)
		{
			GridData grid = tf.GetComponent<GridData>();
			if (grid != null)
			{
				Building building = buildingMgr.GetBuilding(grid.gridId);
				if (building != null)
					buildingMgr.LookBuild(building, false);
				else
					buildingMgr.LookGrid(grid, true);
				return;
			}
		}
	}

	/// <summary>Age 1 has no harbour yet, so the war ship is hidden.</summary>
	public void HideWarShipInCastle1()
	{
		Transform ship = transform.Find("WarShip");
		if (ship != null)
			ship.gameObject.SetActive(false);
	}

	/// <summary>Plays the age-up effect on the castle, then calls callback.</summary>
	public void StartAgeUpAni(System.Action callback)
	{
		ageUpCallback = callback;
		ParticleManager.Instance.Add("Eft_AgeUp", "Eft_AgeUp", 3f, transform);
		TimerManager.Instance.Add(ref ageUpTimer, AgeUpEnd, 3f, 1);
	}

	private void AgeUpEnd(int n)
	{
		ageUpTimer = -1;
		System.Action callback = ageUpCallback;
		ageUpCallback = null;
		if (callback != null)
			callback();
	}

	public void Dispose()
	{
		TimerManager.Instance.Remove(ref ageUpTimer);
		ageUpCallback = null;
		if (buildingMgr != null) buildingMgr.Dispose();
		if (castleArmyMgr != null) castleArmyMgr.Dispose();
		if (castleBirdMgr != null) castleBirdMgr.Disponse();
		buildingMgr = null;
		castleArmyMgr = null;
		castleBirdMgr = null;
		if (Global.sceneCtrl == sceneCtrl)
			Global.sceneCtrl = null;
		if (sceneCtrl != null)
			Destroy(sceneCtrl);
		sceneCtrl = null;
		Destroy(this);
	}
}
