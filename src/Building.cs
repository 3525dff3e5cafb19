using UnityEngine;

/// <summary>
/// A building of the castle on its grid: the model of the building type for the current age,
/// placed under the grid, and the level plate of the grid.
/// </summary>
public class Building
{
	public GridData gridData;
	public BuildingData buildingData;
	public Transform mTransform;
	private string resId = string.Empty;
	private BuildingTimeMgr timeMgr;
	private BuildingPaoMgr paoMgr;
	private int timerId = -1;

	public static Building Create()
	{
		return new Building();
	}

	public Transform transform
	{
		get { return mTransform; }
	}

	public void SetData(GridData gridData, BuildingData buildingData)
	{
		this.gridData = gridData;
		this.buildingData = buildingData;
		string res = buildingData.prefab.Length > 0 ? buildingData.prefab : DatabaseManager.BuildingDatabase.GetBuildingAgeRes(buildingData.buildingType);
		if (mTransform == null || res != resId)
		{
			DestroyModel();
			resId = res;
			GameObject go = string.IsNullOrEmpty(res) ? null : ResourceManager.Instance.GetResourceGO(res, res);
			if (go == null)
			{
				// Without a model the building still needs a transform at the grid for views and effects.
				go = new GameObject("Building");
			}
			GameUtils.Reset(go.transform, gridData.transform);
			GameUtils.ResetShader(go);
			mTransform = go.transform;
			timeMgr = new BuildingTimeMgr(mTransform);
			paoMgr = new BuildingPaoMgr(mTransform);
		}
		SetLevel();
		timeMgr.buildingData = buildingData;
		paoMgr.buildingData = buildingData;
		Check(0);
		// The countdown runs and a building fills or becomes free as time goes on.
		TimerManager.Instance.Add(ref timerId, Check, 1f, int.MaxValue);
	}

	// The countdown over the building and the bubbles of its type and state.
	private void Check(int n)
	{
		bool isBuilding = timeMgr.CheckBuilding();
		paoMgr.CheckFree();
		paoMgr.CheckAllianceHelp();
		switch (buildingData.buildingType)
		{
		case eBuildingType.GoldOre:
		case eBuildingType.Sawmill:
		case eBuildingType.Quarry:
		case eBuildingType.IronOre:
			paoMgr.CheckHarvest();
			break;
		case eBuildingType.Hospital:
			timeMgr.CheckHospital(isBuilding);
			paoMgr.CheckHospital();
			break;
		case eBuildingType.Tech:
			timeMgr.CheckTech();
			break;
		case eBuildingType.BarracksInfantry:
		case eBuildingType.BarracksBow:
		case eBuildingType.BarracksCavalry:
		case eBuildingType.BarracksArtillery:
		case eBuildingType.BarracksTank:
			timeMgr.CheckTraining(buildingData.id);
			paoMgr.CheckBarracks();
			break;
		case eBuildingType.Market:
			timeMgr.CheckMarket();
			paoMgr.CheckBusinessTimes();
			break;
		case eBuildingType.OnlineReward:
			timeMgr.CheckOnlineReward();
			paoMgr.CheckOnlineReward();
			break;
		case eBuildingType.Altar:
			paoMgr.CheckFreePray();
			break;
		case eBuildingType.Arsenal:
			paoMgr.CheckArsenal();
			break;
		case eBuildingType.Watchtower:
			paoMgr.CheckWatchTower();
			break;
		case eBuildingType.Castle:
			// Its height follows the castle's age.
			paoMgr.CheckActivity();
			break;
		}
	}

	private void SetLevel()
	{
		Transform lv = gridData.transform.Find("BuildingLevelPos");
		if (lv == null) return;
		lv.gameObject.SetActive(buildingData.level > 0);
		UILabel label = lv.GetComponentInChildren<UILabel>();
		if (label != null) label.text = buildingData.level.ToString();
	}

	private void DestroyModel()
	{
		if (mTransform != null)
		{
			timeMgr.Dispose();
			paoMgr.Dispose();
			timeMgr = null;
			paoMgr = null;
			GameObject.Destroy(mTransform.gameObject);
			mTransform = null;
		}
	}

	public void Dispose()
	{
		TimerManager.Instance.Remove(ref timerId);
		DestroyModel();
		gridData = null;
		buildingData = null;
		resId = string.Empty;
	}
}
