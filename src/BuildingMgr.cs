/*
 * Manages the building plots in the castle scene and the Building objects placed on them, and
 * moves the camera onto a chosen building or empty plot. InitGrid must run first. It collects
 * GridData components from the scene into gridDic, keyed by grid id. InitBuild and CheckBuild then
 * create or refresh one Building per BuildingData in buildingDic, under the same grid id. Other
 * systems drive the manager through Message commands, which the constructor registers and RecvMsg
 * dispatches. Focusing saves the camera distance in lookDistance and zooms in, the cancel methods
 * restore it, and nowBuild and nowGrid hold the current target.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuildingMgr : IMessage
{
    /// <summary>
    /// Camera controller used for every move, distance read and isLimitRect toggle in this class.
    /// </summary>
    private SceneController sceneCtl;
    private BuildingDatabase buildingDatabase;
    /// <summary>
    /// Filled once by InitGrid. Fea and Res plots use ids from 9101 upward and Other plots use ids
    /// from 1 upward, so they never share a key.
    /// </summary>
    private Dictionary<int, GridData> gridDic;
    /// <summary>
    /// Keyed by the grid id of the plot the building stands on, so each plot holds at most one
    /// Building.
    /// </summary>
    private Dictionary<int, Building> buildingDic;
    /// <summary>
    /// Set by LookBuild; CancelNearBuild moves the camera back to it and then clears it.
    /// </summary>
    private Building nowBuild;
    /// <summary>
    /// MoveToGrid acts only while this is set.
    /// </summary>
    private GridData nowGrid;
    /// <summary>
    /// Camera distance saved before a zoom-in. Zero means nothing needs restoring, and both cancel
    /// methods skip the camera reset in that case.
    /// </summary>
    private float lookDistance = 0;
    /// <summary>
    /// Level 1 config for the type requested by JumpToGrid. It is handed to ConstructionView and
    /// cleared by CancelLookGrid.
    /// </summary>
    private BuildingConfig jumpBuildingConfig;
    /// <summary>
    /// Copied from LookGrid and forwarded to ConstructionView by MoveToGrid.
    /// </summary>
    private bool isClickGrid;


    /// <summary>
    /// Registers for the same fourteen commands that Dispose unregisters, so a manager keeps
    /// receiving messages until it is disposed.
    /// </summary>
    public BuildingMgr(SceneController sceneCtl)
    {
        this.sceneCtl = sceneCtl;
        gridDic = new Dictionary<int, GridData>();
        buildingDic = new Dictionary<int, Building>();
        buildingDatabase = DatabaseManager.BuildingDatabase;
        Message.Instance.Add(MsgCMD.CancelLookBuild, this);
        Message.Instance.Add(MsgCMD.CancelLookGrid, this);
        Message.Instance.Add(MsgCMD.CancelNearBuild, this);
        Message.Instance.Add(MsgCMD.SetBuilding, this);
        Message.Instance.Add(MsgCMD.RemoveBuilding, this);
        Message.Instance.Add(MsgCMD.NearBuild, this);
        Message.Instance.Add(MsgCMD.JumpToBuild, this);
        Message.Instance.Add(MsgCMD.JumpToGrid, this);
        Message.Instance.Add(MsgCMD.HarvestRes, this);
        Message.Instance.Add(MsgCMD.UseSkillHarvest, this);
        Message.Instance.Add(MsgCMD.ShowBuildOperate, this);
        Message.Instance.Add(MsgCMD.BuildingUpLv, this);
        Message.Instance.Add(MsgCMD.BuildingFlyEffect, this);
        Message.Instance.Add(MsgCMD.BuildChangePosComplete, this);
    }

    /// <summary>
    /// Each payload is cast by position, so senders must match the order used here; for example,
    /// HarvestRes expects gridId, value, limit, type, donate and a double flag. A mismatched type
    /// throws InvalidCastException.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MsgCMD.NearBuild)
        {
            // Accepts either a BuildingData, which is looked up by its gridId, or a Building; any
            // other payload type is ignored.
            if (data[0] is BuildingData)
            {
                NearBuild((BuildingData)data[0]);
            }
            else if (data[0] is Building)
            {
                NearBuild((Building)data[0]);
            }
        }
        else if (cmd == MsgCMD.CancelLookBuild)
        {
            CancelLookBuild();
        }
        else if (cmd == MsgCMD.CancelLookGrid)
        {
            CancelLookGrid();
        }
        else if (cmd == MsgCMD.CancelNearBuild)
        {
            CancelNearBuild();
        }
        else if (cmd == MsgCMD.SetBuilding)
        {
            SetBuilding((BuildingData)data[0]);
        }
        else if (cmd == MsgCMD.RemoveBuilding)
        {
            RemoveBuilding((int)data[0]);
        }
        else if (cmd == MsgCMD.JumpToBuild)
        {
            // Convert.ToInt32 lets the sender pass any convertible numeric type here.
            int gridId = Convert.ToInt32(data[0]);
            // The same integer may be a building type or a grid id. Any value that is a defined
            // eBuildingType member is routed as a type, even if a grid with that id also exists.
            Boolean ret = Enum.IsDefined(typeof(eBuildingType), (eBuildingType)gridId);
            if (ret)
            {
                // On the type path data[1] means isBuild; on the id path at the next call it means
                // openUpgradeView. data[2] is isShowUpgrade and openOperate respectively.
                JumpToBuild((eBuildingType)gridId, (bool)data[1], (bool)data[2]);
            }
            else
            {
                JumpToBuild(gridId, (bool)data[1], (bool)data[2]);
            }
        }
        else if (cmd == MsgCMD.JumpToGrid)
        {
            
            int gridId = Convert.ToInt32(data[0]);
           
            // Same type-or-id split as JumpToBuild. Only the type path reads data[1].
            Boolean ret = Enum.IsDefined(typeof(eBuildingType), (eBuildingType)gridId);
            if (ret)
            {
                //we are use bulidingtype
                JumpToGrid((eBuildingType)gridId, (bool)data[1]);
            }
            else
            {
                //we are use bulidingid
                JumpToGridById(gridId);
            }
        }
        else if (cmd == MsgCMD.HarvestRes)
        {
            // Six positional items; donate and the double flag are passed straight through to the
            // harvest animation.
            HarvestRes(
                (int)data[0],
                (int)data[1],
                (int)data[2],
                (eProperty)data[3],
                (int)data[4],
                (bool)data[5]);
        }
        else if (cmd == MsgCMD.UseSkillHarvest)
        {
            UseHarvestSkill((int)data[0], (eProperty)data[1]);
        }
        else if (cmd == MsgCMD.ShowBuildOperate)
        {
            ShowBuildOperate((int)data[0]);
        }
        else if(cmd == MsgCMD.BuildingUpLv)
        {
            BuildingUpLv((int)data[0]);
        }
        else if (cmd == MsgCMD.BuildingFlyEffect)
        {
            // Converted rather than cast, so boxed numbers of other integral types are accepted.
            BuildingFlyEffect(Convert.ToInt32(data[0]), Convert.ToInt32(data[1]), Convert.ToInt32(data[2]));
        }
        else if (cmd == MsgCMD.BuildChangePosComplete)
        {
            // The first item is the moved building's data and the second is the data for the other
            // plot involved.
            ChangePosComplete((BuildingData)data[0], (BuildingData)data[1]);
        }
    }

    /// <summary>
    /// Plots whose frame is currently shown. Created in InitGrid, so the highlight methods and
    /// Dispose need InitGrid to have run.
    /// </summary>
    private List<GridData> showGridList;

    /// <summary>
    /// Builds the grid table from scene children named by a prefix plus a running number. Each run
    /// stops at the first missing name, so numbering must be consecutive: if GridPosFea9101 to 9103
    /// exist and 9104 does not, the first run registers three plots.
    /// </summary>
    public void InitGrid()
    {
        showGridList = new List<GridData>();  

        // Requires an active object named ScenePos with FeaPos, ResPos and OtherPos children.
        var ScenePos = GameObject.Find("ScenePos").transform;

        var TransForm = ScenePos.Find("FeaPos");

        GridData grid;

        // First Fea run; ids 9101, 9102 and so on.
        int index = 9101;
        Transform child = null;
        while (true)
        {
            child = TransForm.Find("GridPosFea" + index);
            if (child == null)
            {
                break;
            }
            grid = child.GetComponent<GridData>();
            grid.gridId = index;
            grid.gridType = eBuildingGrid.Fea;
            gridDic.Add(grid.gridId, grid);
            // Level plates start hidden on Fea and Res plots; Other plots keep theirs.
            HideLvPlate(child);
            index++;
        }

        // Second run under the same FeaPos parent and prefix, also typed Fea.
        index = 9201;
        while (true)
        {
            child = TransForm.Find("GridPosFea" + index);
            if (child == null)
            {
                break;
            }
            grid = child.GetComponent<GridData>();
            grid.gridId = index;
            grid.gridType = eBuildingGrid.Fea;
            gridDic.Add(grid.gridId, grid);
            HideLvPlate(child);
            index++;
        }

        TransForm = ScenePos.Find("ResPos");

        // Res plots are found under ResPos with their own prefix.
        index = 9301;
        while (true)
        {
            child = TransForm.Find("GridPosRes" + index);
            if (child == null)
            {
                break;
            }
            grid = child.GetComponent<GridData>();
            grid.gridId = index;
            grid.gridType = eBuildingGrid.Res;
            gridDic.Add(grid.gridId, grid);
            HideLvPlate(child);
            index++;
        }

        TransForm = ScenePos.Find("OtherPos");

        // Other plots are not scanned until missing. Their count comes from the database's
        // other-building list, and GridPosOther1 to GridPosOther N are expected to exist.
        int otherBuildCount = buildingDatabase.otherBuildings.Count;
        for (index = 1; index <= otherBuildCount; index++)
        {
            child = TransForm.Find("GridPosOther" + index);
            grid = child.GetComponent<GridData>();
            grid.gridId = index;
            grid.gridType = eBuildingGrid.Other;
            gridDic.Add(grid.gridId, grid);
        }

        // Registers fixed plots as guide targets. TryGetValue skips any plot absent from the
        // scene, and Dispose removes all these subtask keys.
        if (gridDic.TryGetValue(9201, out grid))
        {
            GuideManager.Instance.Add((int)SubTask.FourTask, grid.gameObject);
            GuideManager.Instance.Add((int)SubTask.FiveTask, grid.gameObject);
            GuideManager.Instance.Add((int)SubTask.TenTask, grid.gameObject);
        }
        if (gridDic.TryGetValue(9104, out grid))
        {
            GuideManager.Instance.Add((int)SubTask.FourteenTask, grid.gameObject);
        }
        if (gridDic.TryGetValue(9105, out grid))
        {
            GuideManager.Instance.Add((int)SubTask.SeventeenTask, grid.gameObject);
            GuideManager.Instance.Add((int)SubTask.EighteenTask, grid.gameObject);
        }
        if (gridDic.TryGetValue(9301, out grid))
        {
            GuideManager.Instance.Add((int)SubTask.OneTask, grid.gameObject);
            GuideManager.Instance.Add((int)SubTask.TwoTask, grid.gameObject);
        }
        if (gridDic.TryGetValue(9302, out grid))
        {
            GuideManager.Instance.Add((int)SubTask.ThreeTask, grid.gameObject);
            GuideManager.Instance.Add((int)SubTask.FoureTask, grid.gameObject);
        }
        if (gridDic.TryGetValue(9101, out grid))
        {
            GuideManager.Instance.Add((int)SubTask.Guide10, grid.gameObject);
            GuideManager.Instance.Add((int)SubTask.Guide11, grid.gameObject);
        }
        // Ids 5 and 7 can only be Other plots, because the Fea and Res runs start at 9101.
        if (gridDic.TryGetValue(5, out grid))
        {
            GuideManager.Instance.Add((int)SubTask.TwentyFourTask, grid.gameObject);
        }
        if (gridDic.TryGetValue(7, out grid))
        {
            GuideManager.Instance.Add((int)SubTask.SeventhTask, grid.gameObject);
        }
    }

    //隐藏网格的建筑等级显示
    private void HideLvPlate(Transform gridTf)
    {
        // Unity's bool conversion on Transform is false when no child named BuildingLevelPos
        // exists.
        Transform lv = gridTf.Find("BuildingLevelPos");
        if (lv)
        {
            lv.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns null for an unknown id.
    /// </summary>
    public GridData GetGrid(int gridId)
    {
        GridData ret;
        gridDic.TryGetValue(gridId, out ret);
        return ret;
    }

    /// <summary>
    /// Routes both the regular and the other building lists through SetBuilding. Entries whose plot
    /// is not in gridDic are skipped, so this must follow InitGrid.
    /// </summary>
    public void InitBuild()
    {
        var buildings = buildingDatabase.GetBuildings();
        var count = buildings.Count;
        for (int i = 0; i < count; i++)
        {
            SetBuilding(buildings[i]);
        }
        var otherBuildings = buildingDatabase.otherBuildings;
        count = otherBuildings.Count;
        for (int i = 0; i < count; i++)
        {
            SetBuilding(otherBuildings[i]);
        }
    }

    /// <summary>
    /// Reuses the Building already on the plot or creates one, then pushes the plot and data into
    /// it. Calling it again with the same gridId refreshes the existing object instead of adding a
    /// second.
    /// </summary>
    private void SetBuilding(BuildingData buildingData)
    {
        GridData gridData;
        if (gridDic.TryGetValue(buildingData.gridId, out gridData))
        {
            Building building;
            if (!buildingDic.TryGetValue(buildingData.gridId, out building))
            {
                building = Building.Create();
                buildingDic.Add(buildingData.gridId, building);
            }
            building.SetData(gridData, buildingData);
        }
    }

    /// <summary>
    /// Disposes and unregisters the building if there is one. It hides the plot's level plate even
    /// when the plot was already empty. Ids without a plot do nothing.
    /// </summary>
    private void RemoveBuilding(int gridId)
    {
        GridData gridData;
        if (gridDic.TryGetValue(gridId, out gridData))
        {
            Building building;
            if (buildingDic.TryGetValue(gridId, out building))
            {
                buildingDic.Remove(gridId);
                building.Dispose();
                building = null;
            }
            //隐藏建筑等级
            HideLvPlate(gridData.transform);
        }
    }

    /// <summary>
    /// Returns null when the plot holds no building.
    /// </summary>
    public Building GetBuilding(int gridId)
    {
        Building ret;
        buildingDic.TryGetValue(gridId, out ret);
        return ret;
    }

    /// <summary>
    /// Linear scan that returns the first match in dictionary enumeration order. With several
    /// buildings of one type, the type alone does not decide which one comes back.
    /// </summary>
    private Building GetBuilding(eBuildingType buildType)
    {
        foreach (Building build in buildingDic.Values)
        {
            if (build.buildingData.buildingType == buildType)
            {
                return build;
            }
        }
        return null;
    }

    //检查需要重新创建的建筑
    public void CheckBuild()
    {
        int i, count;
        // Copies the keys into a list so RemoveBuilding can modify the dictionary in the final
        // loop. Keys added later by SetBuilding are not in this list and are never removal
        // candidates.
        List<int> rebuildList = new List<int>(buildingDic.Keys);
        var buildings = buildingDatabase.GetBuildings();
        count = buildings.Count;
        for (i = 0; i < count; i++)
        {
            rebuildList.Remove(buildings[i].gridId);
            SetBuilding(buildings[i]);
        }
        var otherBuildings = buildingDatabase.otherBuildings;
        count = otherBuildings.Count;
        for (i = 0; i < count; i++)
        {
            rebuildList.Remove(otherBuildings[i].gridId);
            SetBuilding(otherBuildings[i]);
        }
        count = rebuildList.Count;
        for (i = 0; i < count; i++)
        {
            RemoveBuilding(rebuildList[i]);
        }
    }

    /// <summary>
    /// Unregisters the guide targets and messages set up by InitGrid and the constructor, then
    /// releases the scene references and disposes every Building.
    /// </summary>
    public void Dispose()
    {
        GuideManager.Instance.Remove((int)SubTask.OneTask);
        GuideManager.Instance.Remove((int)SubTask.TwoTask);
        GuideManager.Instance.Remove((int)SubTask.ThreeTask);
        GuideManager.Instance.Remove((int)SubTask.FoureTask);
        GuideManager.Instance.Remove((int)SubTask.FourTask);
        GuideManager.Instance.Remove((int)SubTask.FiveTask);
        GuideManager.Instance.Remove((int)SubTask.TenTask);
        GuideManager.Instance.Remove((int)SubTask.FourteenTask);
        GuideManager.Instance.Remove((int)SubTask.SeventeenTask);
        GuideManager.Instance.Remove((int)SubTask.EighteenTask);
        GuideManager.Instance.Remove((int)SubTask.Guide10);
        GuideManager.Instance.Remove((int)SubTask.Guide11);
        GuideManager.Instance.Remove((int)SubTask.TwentyFourTask);
        GuideManager.Instance.Remove((int)SubTask.SeventhTask);

        Message.Instance.Remove(MsgCMD.CancelLookBuild, this);
        Message.Instance.Remove(MsgCMD.CancelLookGrid, this);
        Message.Instance.Remove(MsgCMD.CancelNearBuild, this);
        Message.Instance.Remove(MsgCMD.SetBuilding, this);
        Message.Instance.Remove(MsgCMD.RemoveBuilding, this);
        Message.Instance.Remove(MsgCMD.NearBuild, this);
        Message.Instance.Remove(MsgCMD.JumpToBuild, this);
        Message.Instance.Remove(MsgCMD.JumpToGrid, this);
        Message.Instance.Remove(MsgCMD.HarvestRes, this);
        Message.Instance.Remove(MsgCMD.UseSkillHarvest, this);
        Message.Instance.Remove(MsgCMD.ShowBuildOperate, this);
        Message.Instance.Remove(MsgCMD.BuildingUpLv, this);
        Message.Instance.Remove(MsgCMD.BuildingFlyEffect, this);
        Message.Instance.Remove(MsgCMD.BuildChangePosComplete, this);
        sceneCtl = null;
        // Resets the shared field that ClickSound writes, before the local reference is dropped.
        buildingDatabase.soundBuilding = eBuildingType.None;
        buildingDatabase = null;

        // Hides any highlighted frames; this needs showGridList from InitGrid.
        EndFlicker();
        nowBuild = null;
        nowGrid = null;
        if (gridDic != null)
        {
            gridDic.Clear();
            gridDic = null;
        }

        if (buildingDic != null)
        {
            // Each Building is disposed before the dictionary is cleared, so their scene objects
            // are released too.
            foreach (Building building in buildingDic.Values)
            {
                building.Dispose();
            }
            buildingDic.Clear();
            buildingDic = null;
        }
        jumpBuildingConfig = null;
        // Reached through DatabaseManager because the field was nulled above; it clears the plot
        // that MoveToGrid published.
        DatabaseManager.BuildingDatabase.gridData = null;
    }

    /// <summary>
    /// Opens the operation menu anchored at the building. It does nothing on an empty plot.
    /// </summary>
    private void ShowBuildOperate(int gridId)
    {
        Building building;
        if (buildingDic.TryGetValue(gridId, out building))
        {
            UIHelper.SetBuildingOperate(building.buildingData, building.mTransform);
        }
    }

	/// <summary>
	/// Plays an upgrade particle on the building. It does nothing if the plot is empty.
	/// </summary>
	private void BuildingUpLv(int gridId)
	{
		Building building;
		if (buildingDic.TryGetValue(gridId, out building))
		{
            var data = building.buildingData;
			if (data.buildingType == eBuildingType.Castle)
			{
                // The castle effect name carries the current age; for example, age 2 gives
                // "Eft_UpgradeCastle2".
                string name = "Eft_UpgradeCastle" + AgeChangeShare.currentAge;
				ParticleManager.Instance.Add(name, name, 0, building.mTransform);
			}
			else
			{
			    ParticleManager.Instance.Add("Eft_UpgradeBuild", "Eft_UpgradeBuild", 0, building.mTransform);
			}

		}
	}

    /// <summary>
    /// Focuses the camera on a building and then decides which panel, if any, to open. The target
    /// and click sound are set before the transform check, so they apply even when the camera
    /// cannot move.
    /// </summary>
    public void LookBuild(Building building, bool isOpenUpgradeView, bool openOperate = true)
    {
        nowBuild = building;
        //播放建筑点击时的音效
        if (nowBuild.buildingData != null)
        {
            ClickSound(nowBuild.buildingData);
        }
        if (building.mTransform == null)
        {
            return;
        }
        Vector3 point = building.mTransform.position;
        //临时解决body引起的移动问题
        //把y轴设为0
        sceneCtl.isLimitRect = false;
        sceneCtl.GetIgnoreYPos(ref point);
        sceneCtl.MoveTo(point, MoveToBuild);

        BuildingData buildingData = building.buildingData;

        // Online reward buildings only get the camera move and no panel.
        if (buildingData.buildingType == eBuildingType.OnlineReward)
        {
            return;
        }

        // Upgrade path applies only to idle buildings. A training building shows the operate menu
        // only while TrainingSoldierNotDone is true; Tech shows the operate menu; Hospital with a
        // hospitalTime set opens nothing. Everything else zooms in and opens the upgrade view.
        if (isOpenUpgradeView && buildingData.state == slg.protocol.BuildingState.BUILDING_STATE_IDLE)
        {
            if (TrainShare.IsInTrainState(buildingData.id))
            {
                if (TrainShare.TrainingSoldierNotDone(buildingData.id))
                {
                    UIHelper.SetBuildingOperate(nowBuild.buildingData, nowBuild.mTransform);
                }
            }
            else if (buildingData.buildingType == eBuildingType.Tech)
            {
                UIHelper.SetBuildingOperate(nowBuild.buildingData, nowBuild.mTransform);
            }
            else
            {
                if (buildingData.buildingType == eBuildingType.Hospital)
                {
                    if (DatabaseManager.BuildingTipDatabase.hospitalTime != null)
                    {
                        return;
                    }
                }
                // Zooms in before the upgrade view opens, so CancelNearBuild later has a distance
                // to restore.
                NearBuild(building);
                UIManager.Instance.ShowLua("BuildingUpgradeView", UILayer.Default, false, new object[] { buildingData });
            }
        }
        else
        {
            // Free buildings open no menu; during a guide they get a pointer finger instead.
            if (buildingData.IsFree)
            {
                if (TaskSkipShare.isGuide)
                {
                    GuideManager.Instance.AddFinger(building.transform, true, DirectionType.LU, 0.4f, 20.0f);
                }
                return;
            }

            // A training building whose TrainingSoldierNotDone is false opens no menu here.
            if (TrainShare.IsInTrainState(buildingData.id))
            {
                if (!TrainShare.TrainingSoldierNotDone(buildingData.id))
                {
                    return;
                }
            }
            // Callers pass false to move the camera without the menu.
            if (openOperate)
            {
                GameUtils.LogWarning("Open Guide");
                UIHelper.SetBuildingOperate(nowBuild.buildingData, nowBuild.mTransform);
            }
        }
    }

    private void MoveToBuild()
    {
        sceneCtl.isLimitRect = true;
    }

    /// <summary>
    /// Ignored if the plot holds no building.
    /// </summary>
    private void NearBuild(BuildingData buildingData)
    {
        Building building;
        if (buildingDic.TryGetValue(buildingData.gridId, out building))
        {
            NearBuild(building);
        }
    }

    /// <summary>
    /// Saves the current distance, shifts the focus point toward negative z and zooms to a per-plot
    /// distance. Example: plot 9203 at z 20 becomes z 16.5 with target 49; a current distance of 80
    /// is first forced to 54, then animated to 49. A Fea id missing from the switch keeps offset 0
    /// and distance 0.
    /// </summary>
    private void NearBuild(Building building)
    {
        lookDistance = sceneCtl.CameraDistance;
        Vector3 point = building.mTransform.position;
        //临时解决body引起的移动问题
        //把y轴设为0
        sceneCtl.GetIgnoreYPos(ref point);
        GridData gridData = building.gridData;
        float distantce = 0;
        if (gridData.gridType == eBuildingGrid.Fea)
        {
            switch (gridData.gridId)
            {
                case 9101:
                    point.z -= 5;
                    distantce = 75;
                    break;
                case 9102:
                case 9103:
                    point.z -= 4.5f;
                    distantce = 55;
                    break;
                case 9104:
                    point.z -= 3;
                    distantce = 55;
                    break;
                case 9105:
                    point.z -= 3;
                    distantce = 55;
                    break;
                case 9201:
                case 9202:
                    point.z -= 4;
                    distantce = 55;
                    break;
                case 9203:
                case 9204:
                    point.z -= 3.5f;
                    distantce = 49;
                    break;
                case 9205:
                case 9206:
                case 9207:
                case 9208:
                case 9209:
                case 9210:
                case 9211:
                case 9212:
                    point.z -= 4;
                    distantce = 49;
                    break;
            }
        }
        else
        {
            point.z -= 5;
            distantce = 44;
        }
        sceneCtl.isLimitRect = false;
        sceneCtl.Point = point;
        sceneCtl.SetCameraPosition(false);
        // Caps the starting distance at target plus 5 so the zoom starts near the target; a closer
        // current distance is kept as it is.
        sceneCtl.ForceCameraDistance(lookDistance > (distantce + 5) ? (distantce + 5) : lookDistance);
        sceneCtl.MoveTo(distantce, MoveToCallBack);
        // During a guide with a guide distance set, the guide's value becomes the restore distance
        // and the guide records this target; CancelNearBuild swaps them back.
        if (GuideManager.Instance.IsGuide && GuideManager.Instance.lookDistance > 0)
        {
            lookDistance = GuideManager.Instance.lookDistance;
            GuideManager.Instance.lookDistance = distantce;
        }
    }

    private void MoveToCallBack()
    {
        sceneCtl.isLimitRect = true;
    }

    /// <summary>
    /// Shows the main view, then undoes any zoom.
    /// </summary>
    private void CancelLookBuild()
    {
        UIManager.Instance.ShowLua("MainView", UILayer.Default, false, new object[] { });
        CancelNearBuild();
    }

    /// <summary>
    /// Restores only when lookDistance is nonzero, meaning a zoom has not been undone yet. nowBuild
    /// is cleared either way.
    /// </summary>
    private void CancelNearBuild()
    {
        if (lookDistance != 0)
        {
            if (GuideManager.Instance.IsGuide && GuideManager.Instance.lookDistance > 0)
            {
                // Reverses the swap NearBuild and MoveToGrid make in guide mode, so the distance
                // restored below is the one saved before the guide swap.
                float temp = lookDistance;
                lookDistance = GuideManager.Instance.lookDistance;
                GuideManager.Instance.lookDistance = temp;
            }
            Vector3 point;
            // Returns to the focused building if there is one, otherwise keeps the camera's
            // current point.
            if (nowBuild != null)
            {
                point = nowBuild.transform.position;
                //临时解决body引起的移动问题
                //把y轴设为0
                sceneCtl.GetIgnoreYPos(ref point);
            }
            else
            {
                point = sceneCtl.Point;
            }
            sceneCtl.Point = point;
            sceneCtl.ForceCameraDistance(lookDistance);
            // Zeroed so a second cancel does not move the camera again.
            lookDistance = 0;
            // Limit is off only for this immediate placement and back on afterward.
            sceneCtl.isLimitRect = false;
            sceneCtl.SetCameraPosition(false);
            sceneCtl.isLimitRect = true;
        }
        nowBuild = null;
    }

    /// <summary>
    /// Moves to the plot; MoveToGrid then zooms in and opens ConstructionView. Any open
    /// BuildingView is hidden.
    /// </summary>
    public void LookGrid(GridData gridData, bool isClickGrid)
    {
        nowGrid = gridData;
        this.isClickGrid = isClickGrid;
        Vector3 point = nowGrid.transform.position;
        //临时解决body引起的移动问题
        //把y轴设为0
        sceneCtl.GetIgnoreYPos(ref point);
        sceneCtl.MoveTo(point, this.MoveToGrid);
        if (UIManager.Instance.IsShow("BuildingView"))
        {
            UIManager.Instance.Hide("BuildingView");
        }
    }

    /// <summary>
    /// Runs as the move callback. The zoom logic mirrors NearBuild, but several offsets differ:
    /// 9201 and 9202 shift 3.5 instead of 4, 9203 and 9204 shift 2.5, and 9205 to 9212 target 47
    /// instead of 49.
    /// </summary>
    private void MoveToGrid()
    {
        if (nowGrid != null)
        {
            lookDistance = sceneCtl.CameraDistance;
            Vector3 point = nowGrid.transform.position;
            //临时解决body引起的移动问题
            //把y轴设为0
            sceneCtl.GetIgnoreYPos(ref point);
            float distantce = 0;
            if (nowGrid.gridType == eBuildingGrid.Fea)
            {
                switch (nowGrid.gridId)
                {
                    case 9101:
                        point.z -= 5;
                        distantce = 75;
                        break;
                    case 9102:
                    case 9103:
                        point.z -= 4.5f;
                        distantce = 55;
                        break;
                    case 9104:
                        point.z -= 3;
                        distantce = 55;
                        break;
                    case 9105:
                        point.z -= 3;
                        distantce = 55;
                        break;
                    case 9201:
                    case 9202:
                        point.z -= 3.5f;
                        distantce = 55;
                        break;
                    case 9203:
                    case 9204:
                        point.z -= 2.5f;
                        distantce = 49;
                        break;
                    case 9205:
                    case 9206:
                    case 9207:
                    case 9208:
                    case 9209:
                    case 9210:
                    case 9211:
                    case 9212:
                        point.z -= 4;
                        distantce = 47;
                        break;
                }
            }
            else
            {
                point.z -= 5;
                distantce = 44;
            }

            sceneCtl.isLimitRect = false;
            sceneCtl.Point = point;
            sceneCtl.SetCameraPosition(false);
            sceneCtl.ForceCameraDistance(lookDistance > (distantce + 5) ? (distantce + 5) : lookDistance);
            sceneCtl.MoveTo(distantce, MoveToCallBack);
            if (GuideManager.Instance.IsGuide && GuideManager.Instance.lookDistance > 0)
            {
                lookDistance = GuideManager.Instance.lookDistance;
                GuideManager.Instance.lookDistance = distantce;
            }
            UIManager.Instance.Hide("MainView");
            // Published to the database so other code can read the selected plot.
            DatabaseManager.BuildingDatabase.gridData = nowGrid;
            // jumpBuildingConfig is null unless JumpToGrid set it, so a plain plot click opens the
            // view without a preset type.
            UIManager.Instance.ShowLua("ConstructionView", UILayer.Default, false, new object[] { jumpBuildingConfig, isClickGrid });
        }
    }

    /// <summary>
    /// Closes the construction panels and restores the saved distance. It does not swap the guide
    /// distance or toggle isLimitRect the way CancelNearBuild does.
    /// </summary>
    private void CancelLookGrid()
    {
        UIManager.Instance.Hide("BuildingConstructView");
        UIManager.Instance.Hide("BuildingDetailsView");
        UIManager.Instance.ShowLua("MainView", UILayer.Default, false, new object[] { });
        if (lookDistance != 0)
        {
            Vector3 point;
            if (nowGrid != null)
            {
                point = nowGrid.transform.position;
                //临时解决body引起的移动问题
                //把y轴设为0
                sceneCtl.GetIgnoreYPos(ref point);
            }
            else
            {
                point = sceneCtl.Point;
            }
            sceneCtl.Point = point;
            sceneCtl.ForceCameraDistance(lookDistance);
            lookDistance = 0;
            sceneCtl.SetCameraPosition(false);
        }
        // Cleared so the next LookGrid does not reuse a preset type.
        jumpBuildingConfig = null;
    }

    /// <summary>
    /// Resolves a building type to a grid id. If no building is found, gridId stays 0, which is
    /// never a key because plot ids start at 1, so the jump does nothing.
    /// </summary>
    private void JumpToBuild(eBuildingType buildingType, bool isBuild, bool isShowUpgrade)
    {
        int gridId = 0;
        if (isBuild)
        {
            //For Build Acceleration
            gridId = DatabaseManager.BuildQueueDatabase.GetOccupyGridId(buildingType);
        }
        else
        {
            BuildingData buildingData = buildingDatabase.GetSuperLevelBuilding(buildingType);
            if (buildingData == null)
            {
                // Falls back to the other-building list when the regular list has none of this
                // type.
                buildingData = buildingDatabase.GetOtherBuilding(buildingType);
            }
            if (buildingData != null)
            {
                gridId = buildingData.gridId;
            }
        }
        // This path always allows the operate menu.
        JumpToBuild(gridId, isShowUpgrade, true);
    }

    /// <summary>
    /// Cancels any current focus first, which also shows MainView and restores the camera, then
    /// focuses the new building. Unknown ids do nothing.
    /// </summary>
    private void JumpToBuild(int gridId, bool openUpgradeView = true, bool openOperate = true)
    {
        Building building;
        if (buildingDic.TryGetValue(gridId, out building))
        {
            CancelLookBuild();
            LookBuild(building, openUpgradeView, openOperate);
        }
    }

    private void JumpToGrid(eBuildingType buildingType, bool isFinger)
    {
        jumpBuildingConfig = buildingDatabase.GetBuildConfig(buildingType, 1);
        // The config's land value is narrowed to byte before the enum cast.
        eBuildingGrid buildingGrid = (eBuildingGrid)(byte)jumpBuildingConfig.land;
        // Takes the first plot in dictionary order that matches the land type, is empty and is
        // unlocked.
        foreach (GridData grid in gridDic.Values)
        {
            if (grid.gridType == buildingGrid
                && !buildingDatabase.HasBuilding(grid.gridId)
                && DatabaseManager.GridUnlockDatabase.IsUnlockGrid(grid.gridId))
            {
                CancelLookBuild();
                LookGrid(grid, false);
                return;
            }
        }
        // No plot matched, so a tip shows the building's localized name in the "JumpGridIll"
        // format.
        string str = LanguageManager.Instance.GetLanguage(jumpBuildingConfig.name.ToString());
        UIHelper.Tip(string.Format(LanguageManager.Instance.GetLanguage("JumpGridIll"), str));
    }

    /// <summary>
    /// Sets nowGrid directly and moves the camera. Unlike LookGrid, it keeps the previous
    /// isClickGrid and does not hide BuildingView. Unknown ids only log an error.
    /// </summary>
    private void JumpToGridById(int gridId)
    {
        GridData grid = null;
        if (gridDic.TryGetValue(gridId, out grid))
        {
            CancelLookBuild();
            nowGrid = grid;
            Vector3 point = grid.transform.position;
            //临时解决body引起的移动问题
            //把y轴设为0
            sceneCtl.GetIgnoreYPos(ref point);
            sceneCtl.MoveTo(point, MoveToGrid);
        }
        else
        {
            GameUtils.LogError("Gird id error" + gridId);
        }
    }


    /// <summary>
    /// Plays the harvest animation from the building's position; nothing happens if the plot is
    /// empty.
    /// </summary>
    private void HarvestRes(int gridId, int value, int limit, eProperty type, int donate, bool isDobule)
    {
        Building building;
        if (buildingDic.TryGetValue(gridId, out building))
        {
            ResourceHarvestManager.Instance.Play(type, building.mTransform, value, limit, donate, isDobule);
        }
    }

    /// <summary>
    /// Computes the amount a harvest skill yields and animates it. Example: base 100 plus a Lua
    /// bonus of 20, times harvestHour 2.5, gives 300, which is passed as both value and limit.
    /// </summary>
    private void UseHarvestSkill(int gridId, eProperty type)
    {
        Building building;
        if (buildingDic.TryGetValue(gridId, out building))
        {
            float harvestHour = DatabaseManager.BuildingResDatabase.harvestHour;
            // 建筑的基础资源加成
            BuildingData tempBD = buildingDatabase.GetBuildingByGid(gridId);
            if(tempBD != null)
            {
            	int value = tempBD.config.parameter[0][1];
            	// 加上建筑产出属性带来的资源增幅
            	object[] retAdd =  LuaUtils.CallFunction("PropertyAddManager","GetResOutputAdd",tempBD);
            	value += Convert.ToInt32(retAdd[0]);
            	// 生产资源加成计算
            	value = (int)(value * harvestHour);
            	ResourceHarvestManager.Instance.Play(type, building.mTransform, value, value, 0, false);
            }
        }
    }

    private bool IsGuide()
    {
        return GuideManager.Instance.IsGuide;
    }

    /// <summary>
    /// 建筑飞粒子特效播放
    /// </summary>
    private void BuildingFlyEffect(int effectType, int gridId, int type)
    {
        // Looks up by grid id first, then by type when that plot is empty.
        Building building = GetBuilding(gridId);
        //兼容大本播放粒子特效
        if (building == null)
        {
            building = GetBuilding((eBuildingType)type);
        }
        // Plays only while MainView is shown in the Castle scene state. Effect types other than
        // FightPower and Exp are ignored.
        if (building != null && UIManager.Instance.IsShow("MainView") && Global.sceneFSM.State == SceneState.Castle)
        {
            if (effectType == FlyEffectType.FightPower)
            {
                FlyEffectManager.Instance.PlayPos(effectType, building.mTransform.position, FightPowerFlyCallBack);
            }
            else if (effectType == FlyEffectType.Exp)
            {
                FlyEffectManager.Instance.PlayPos(effectType, building.mTransform.position, ExpFlyCallBack);
            }
        }

    }

    private void FightPowerFlyCallBack(Transform transform)
    {
        // The callback sends the fight power change message.
        Message.Instance.Send(MsgCMD.FightPowerChange);
    }

    private void ExpFlyCallBack(Transform transform)
    {
        Message.Instance.Send(MsgCMD.ExpChange);
    }

    /// <summary>
    /// Records the clicked type in the database, then plays that type's sound. Types not listed are
    /// still recorded but play nothing.
    /// </summary>
    private void ClickSound(BuildingData buildingData)
    {
        buildingDatabase.soundBuilding = buildingData.buildingType; 
        switch (buildingData.buildingType)
        {
            case eBuildingType.Castle:
                SoundManager.Instance.PlaySound(341);
                break;
            //兵营加全部兵种
            case eBuildingType.BarracksInfantry:
            case eBuildingType.BarracksBow:
            case eBuildingType.BarracksCavalry:
            case eBuildingType.BarracksArtillery:
            case eBuildingType.BarracksTank:
                SoundManager.Instance.PlaySound(342);
                break;
            case eBuildingType.Wigwam:
                SoundManager.Instance.PlaySound(356);
                break;
            case eBuildingType.GoldOre:
                SoundManager.Instance.PlaySound(354);
                break;
            case eBuildingType.Sawmill:
                SoundManager.Instance.PlaySound(355);
                break;
            case eBuildingType.Warehouse:
                SoundManager.Instance.PlaySound(344);
                break;
            case eBuildingType.Hospital:
                SoundManager.Instance.PlaySound(346);
                break;
            case eBuildingType.DrillGround:
                SoundManager.Instance.PlaySound(374);
                break;
            case eBuildingType.Watchtower:
                SoundManager.Instance.PlaySound(352);
                break;
            //由实验室加全部科技建筑
            case eBuildingType.Tech:
                SoundManager.Instance.PlaySound(347);
                break;
            case eBuildingType.Arsenal:
                SoundManager.Instance.PlaySound(350);
                break;
            case eBuildingType.Market:
                SoundManager.Instance.PlaySound(348);
                break;
            case eBuildingType.Altar:
                SoundManager.Instance.PlaySound(348);
                break;
            case eBuildingType.Tower:
                SoundManager.Instance.PlaySound(353);
                break;
            case eBuildingType.Quarry:
                SoundManager.Instance.PlaySound(357);
                break;
            case eBuildingType.IronOre:
                SoundManager.Instance.PlaySound(358);
                break;
            case eBuildingType.Wall:
                SoundManager.Instance.PlaySound(359);
                break;

        }
    }
    /// <summary>
    /// 选中建筑
    /// </summary>
    /// <param name="id">grid id</param>
    public void SelectBuild(int id)
    {
        // Selects the plot under the building, not the Building object; ids without a building are
        // ignored.
        if(buildingDic.ContainsKey(id))
            buildingDic[id].gridData.SelectThisGrid(true);
    }

    public void SelectGrid(int id, bool isSelect=true)
    {
        // isSelect false deselects; unknown ids are ignored.
        if (gridDic.ContainsKey(id))
            gridDic[id].SelectThisGrid(isSelect);
    }

    /// <summary>
    /// Clears previous highlights, then frames every occupied plot except Other plots and tracks
    /// them for EndFlicker.
    /// </summary>
    public void HasBuildGridShow()
    {
        EndFlicker();
        foreach (Building building in buildingDic.Values)
        {
            if (building.gridData.gridType != eBuildingGrid.Other)
            {
                building.gridData.ShowFrame();
                showGridList.Add(building.gridData);
            }
        }
    }

    /// <summary>
    /// Clears previous highlights, then frames only the unlocked plots of the given type.
    /// </summary>
    public void GridShowByType(eBuildingGrid type)
    {
        EndFlicker();
        foreach(GridData grid  in gridDic.Values)
        {
            if (grid.gridType == type && DatabaseManager.GridUnlockDatabase.IsUnlockGrid(grid.gridId))
            {
                grid.ShowFrame();
                showGridList.Add(grid);
            }
        }  
    }

    /// <summary>
    /// Hides every tracked frame and empties the list, so repeated calls are harmless.
    /// </summary>
    public void EndFlicker()
    {
        for (int i = 0; i < showGridList.Count; i++)
        {
            showGridList[i].HideFrame();
        }
        showGridList.Clear();
    }

    /// <summary>
    /// Rebuilds the plots involved after a position change. Removing first makes SetBuilding create
    /// fresh Building objects instead of updating the existing ones.
    /// </summary>
    public void ChangePosComplete(BuildingData from, BuildingData target)
    {
        // A target level above zero means both entries hold buildings, so both are removed and
        // recreated.
        if(target.level > 0)
        {
            RemoveBuilding(from.gridId);
            RemoveBuilding(target.gridId);
            SetBuilding(from);
            SetBuilding(target);
        }
        else
        {
            // Otherwise only the first entry is placed, after the building on the target's grid id
            // is removed.
            RemoveBuilding(target.gridId);
            SetBuilding(from);
        }
    }
}
