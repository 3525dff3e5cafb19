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
		}
		SetLevel();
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
			GameObject.Destroy(mTransform.gameObject);
			mTransform = null;
		}
	}

	public void Dispose()
	{
		DestroyModel();
		gridData = null;
		buildingData = null;
		resId = string.Empty;
	}
}
