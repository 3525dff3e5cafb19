/*
 * Runs the alliance-building placement mode. A MapAllianceBuild message supplies the cell, the
 * type and the level. SetData then switches the shared MapDatabase mode to AllianceBuild, fills
 * the temp cell and territory lists, spawns a preview model and shows the build view. Pressing on
 * the preview cell starts a drag, and each move updates the cell and refreshes the lists;
 * releasing reopens the view, and a Click event ends the mode through Clear. If the model resource
 * is not loaded yet, the object subscribes to LoadComplete and builds the model when its resId
 * arrives. Dispose unregisters both messages.
 */
using UnityEngine;

/// <summary>
/// 放置联盟建筑：拖动建筑到目标格子，显示可放置的格子和建成后的领地范围，再打开建造界面。
/// </summary>
public class MapAllianceBuild : IMessage
{
	private Camera mCamera;
	private SceneController sceneCtl;
	private Transform container;
	private MapTerritoryRangeMgr territoryRangeMgr;
	private MapDatabase mapDatabase;
	private string resId = string.Empty;
	private Transform buildTf;
	private int posX;
	private int posY;
	private int buildType;
	private int buildLevel;
	private bool isDragMove;
	private Vector3 downPoint;

	public MapAllianceBuild(Camera mCamera, SceneController sceneCtl, Transform container, MapTerritoryRangeMgr territoryRangeMgr)
	{
		this.mCamera = mCamera;
		this.sceneCtl = sceneCtl;
		this.container = container;
		this.territoryRangeMgr = territoryRangeMgr;
		mapDatabase = DatabaseManager.MapDatabase;
		Message.Instance.Add(MsgCMD.MapAllianceBuild, this);
	}

	public void RecvMsg(int cmd, params object[] data)
	{
		if (cmd == MsgCMD.MapAllianceBuild)
		{
			// Payload order is cell x, cell y, building type, level; Convert.ToInt32 accepts any
			// boxed numeric type.
			SetData(System.Convert.ToInt32(data[0]), System.Convert.ToInt32(data[1]), System.Convert.ToInt32(data[2]), System.Convert.ToInt32(data[3]));
		}
		else if (cmd == MsgCMD.LoadComplete && resId.Equals(data[0]))
		{
			// Unsubscribe first, so later loads of other resources no longer reach this object;
			// CreateBuild then finds the resource present and builds the model.
			Message.Instance.Remove(MsgCMD.LoadComplete, this);
			CreateBuild();
		}
	}

	public void Update()
	{
	}

	public void MouseEventHandler(SceneController.MouseEvent type, bool isUI)
	{
		if (type == SceneController.MouseEvent.Down)
		{
			// Every press starts as a normal camera press; only a press on the current preview
			// cell turns into a drag, which also turns camera zoom off.
			isDragMove = false;
			sceneCtl.isScale = true;
			if (!isUI)
			{
				downPoint = sceneCtl.Point;
				Vector3 pos;
				if (GameUtils.GetClickPosition(mCamera, Input.mousePosition, out pos, "TouchCollider", 100f, LayerMask.GetMask("Touch")))
				{
					int x, y;
					HexUtils.WorldToGrid(pos.x, pos.z, out x, out y);
					// SetGridList keeps exactly one cell in tempPosList, so a drag can only begin
					// on the building itself.
					if (mapDatabase.tempPosList.IndexOf(MapUtils.P2V(x, y)) > -1)
					{
						isDragMove = true;
						sceneCtl.isScale = false;
						UIManager.Instance.Hide("MapAllianceBuildView");
					}
				}
			}
		}
		else if (type == SceneController.MouseEvent.Move)
		{
			if (isDragMove)
			{
				sceneCtl.StopMove(true);
				Vector3 pos;
				if (GameUtils.GetClickPosition(mCamera, Input.mousePosition, out pos, "TouchCollider", 100f, LayerMask.GetMask("Touch")))
				{
					// The cell is written straight into posX/posY, so when the ray misses the
					// Touch layer the building stays on the last cell it hit.
					HexUtils.WorldToGrid(pos.x, pos.z, out posX, out posY);
					SetGridList();
				}
			}
		}
		else if (type == SceneController.MouseEvent.Up)
		{
			// The map is re-queried only if the camera point moved more than one world unit since
			// the press, that is, when the press panned the map.
			if (!isUI && (sceneCtl.Point - downPoint).magnitude > 1f)
			{
				mapDatabase.MapQueryRequest(sceneCtl.Point.x, sceneCtl.Point.z);
			}
			isDragMove = false;
			sceneCtl.isScale = true;
			// The view reopens on every Up, plain taps included, with whatever cell the drag ended
			// on.
			ShowView();
		}
		else if (type == SceneController.MouseEvent.Click)
		{
			Clear();
		}
	}

	private void SetData(int posX, int posY, int type, int level)
	{
		this.posX = posX;
		this.posY = posY;
		buildType = type;
		buildLevel = level;
		AllianceBuildingConfig config = AllianceBuildShare.GetAlliBuildConfig(type, level);
		// With no config, resId stays empty, so CreateBuild draws no model, but the grid highlight
		// and the view still appear.
		resId = config != null ? config.res : string.Empty;
		// The mode is set before MapGrid is sent, so listeners redraw the grid already in
		// AllianceBuild mode.
		MapDatabase.operationMode = eMapOperationMode.AllianceBuild;
		Message.Instance.Send(MsgCMD.MapGrid);
		SetGridList();
		CreateBuild();
		ShowView();
	}

	private void ShowView()
	{
		UIManager.Instance.ShowLua("MapAllianceBuildView", UILayer.Default, false, posX, posY, buildType, buildLevel);
	}

	private void CreateBuild()
	{
		if (string.IsNullOrEmpty(resId)) return;
		if (!ResourceManager.Instance.HasResource(resId))
		{
			// Load and wait: RecvMsg calls CreateBuild again when LoadComplete reports this resId.
			LoadManager.Instance.Load(resId, null);
			Message.Instance.Add(MsgCMD.LoadComplete, this);
			return;
		}
		// The model is made once and reused across drags and later SetData calls; after that only
		// its position changes.
		if (buildTf == null)
		{
			GameObject go = ResourceManager.Instance.GetResourceGO(resId, resId);
			GameUtils.ResetShader(go);
			buildTf = go.transform;
			buildTf.parent = container;
		}
		SetPosition();
	}

	private void SetPosition()
	{
		if (buildTf != null)
		{
			Vector3 pos = Vector3.zero;
			// GridToWorld fills only x and z, so the model sits at y = 0.
			HexUtils.GridToWorld(posX, posY, out pos.x, out pos.z);
			buildTf.position = pos;
		}
	}

	/// <summary>建筑占的格子和建成后的领地；旗帜要放在自己的领地里，基地不能放在黑土地</summary>
	private void SetGridList()
	{
		mapDatabase.tempPosList.Clear();
		mapDatabase.tempPosList.Add(MapUtils.P2V(posX, posY));
		mapDatabase.tempTerritoryRangeList.Clear();
		// Types other than base and flag add nothing, so the territory preview stays empty for
		// them.
		MapDatabase.GetTerritoryRange(buildType, posX, posY, mapDatabase.tempTerritoryRangeList);
		SetPosition();
		bool isBase = buildType == AllianceBuildType.AllianceBuildingBase;
		Message.Instance.Send(MsgCMD.MapOperateGrid, true, !isBase);
		territoryRangeMgr.isDraw = true;
		territoryRangeMgr.SetData();
	}

	public void Clear()
	{
		isDragMove = false;
		mapDatabase.tempPosList.Clear();
		mapDatabase.tempTerritoryRangeList.Clear();
		MapDatabase.operationMode = eMapOperationMode.None;
		sceneCtl.isScale = true;
		// Dropping LoadComplete here stops a pending load from re-creating the preview after the
		// mode has ended.
		Message.Instance.Remove(MsgCMD.LoadComplete, this);
		Message.Instance.Send(MsgCMD.MapGrid);
		Message.Instance.Send(MsgCMD.MapOperateGrid, false, false);
		territoryRangeMgr.isDraw = true;
		territoryRangeMgr.SetData();
		if (buildTf != null)
		{
			Object.DestroyImmediate(buildTf.gameObject);
			buildTf = null;
		}
		UIManager.Instance.Hide("MapAllianceBuildView");
	}

	public void Dispose()
	{
		// Clear runs only while the shared static mode is still AllianceBuild, so disposing does
		// not reset a mode that another placement has since set.
		if (MapDatabase.operationMode == eMapOperationMode.AllianceBuild)
		{
			Clear();
		}
		Message.Instance.Remove(MsgCMD.MapAllianceBuild, this);
		Message.Instance.Remove(MsgCMD.LoadComplete, this);
		mCamera = null;
		sceneCtl = null;
		container = null;
		territoryRangeMgr = null;
		mapDatabase = null;
	}
}
