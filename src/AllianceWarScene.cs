/*
 * MonoBehaviour at the root of the alliance-war scene. Start sets the hex size, the camera
 * controller and the floor, decoration and army managers, subscribes to four messages and centres
 * the camera on the player's grid. Camera moves and grid pushes rebuild the view rect, the floor
 * and the grid objects, and each LateUpdate syncs the army objects with the database's march list.
 * Clicks either select an army or open the operate panel for a grid. Dispose unsubscribes and
 * tears the managers down in reverse order of creation.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 联盟战场景根：地板、装饰、战场格子和行军部队，镜头拖动和点击格子、部队。
/// </summary>
public class AllianceWarScene : MonoBehaviour, IMessage
{
	private Camera mCamera;
	private SceneController sceneCtrl;
	private Transform gridContainer;
	private AllianceWarDecorateMgr decorateMgr;
	private AllianceWarFloorMgr floorMgr;
	private AllianceWarArmyMgr armyMgr;
	private AllianceWarDatabase database;
	private Dictionary<int, AllianceWarGrid> gridDic = new Dictionary<int, AllianceWarGrid>();
	private Vector3 scenePos;

	void Start()
	{
		// Must run before any GridToWorld or WorldToGrid call, including the one in JumpToMyPos
		// below.
		HexUtils.SetSize(0.77f);
		mCamera = Global.MainCamera;
		database = DatabaseManager.AllianceWarDatabase;
		sceneCtrl = gameObject.AddComponent<SceneController>();
		Global.sceneCtrl = sceneCtrl;
		// 战场 15x22 格
		Vector4 bound = new Vector4(-3f, 3f, 14 * 1.155f + 3f, -(21 * 1.3337f + 3f));
		sceneCtrl.SetCamera(mCamera, transform.Find("TouchCollider"), MouseEventHandler, 5, 11, LayerMask.GetMask("Touch"), 100, bound);
		sceneCtrl.CameraDistanceDelta = 0.01f;
		sceneCtrl.CameraSpringBackDistance = 1f;

		gridContainer = transform.Find("GridContainer");
		decorateMgr = new AllianceWarDecorateMgr(transform.Find("DecorateContainer"));
		floorMgr = new AllianceWarFloorMgr(transform.Find("FloorContainer"), decorateMgr);
		armyMgr = new AllianceWarArmyMgr(transform.Find("ArmyContainer"));

		Message.Instance.Add(MsgCMD.CameraChange, this);
		Message.Instance.Add(MsgCMD.AllianceWarEnter, this);
		Message.Instance.Add(MsgCMD.WarMapGrid, this);
		Message.Instance.Add(MsgCMD.WarMapJumpPos, this);
		// Uses the default grid if the enter response has not arrived yet; AllianceWarEnter jumps
		// again once it does.
		JumpToMyPos();
	}

	public void RecvMsg(int cmd, params object[] data)
	{
		if (cmd == MsgCMD.CameraChange)
		{
			// The view rect in MapUtils is refreshed first, then the floor and grids are rebuilt.
			SetCameraViewPoint();
			floorMgr.SetFloor();
			SetGrid();
		}
		else if (cmd == MsgCMD.AllianceWarEnter)
		{
			JumpToMyPos();
		}
		else if (cmd == MsgCMD.WarMapGrid)
		{
			SetGrid();
		}
		else if (cmd == MsgCMD.WarMapJumpPos)
		{
			// The payload's first two items are grid x and y; Convert.ToInt32 accepts any boxed
			// numeric type.
			JumpPos(System.Convert.ToInt32(data[0]), System.Convert.ToInt32(data[1]));
		}
	}

	void LateUpdate()
	{
		if (armyMgr == null) return;
		// When CheckArmy returns true it has written a point into scenePos, and the camera is
		// moved there on the ground plane.
		if (armyMgr.CheckArmy(ref scenePos))
		{
			scenePos.y = 0f;
			sceneCtrl.Point = scenePos;
			sceneCtrl.SetCameraPosition(false);
		}
		// Each id still in the database is struck off and refreshed; whatever ids remain have no
		// march any more and are removed.
		List<long> removeArmy = armyMgr.GetArmys();
		List<WarMarchData> marches = database.GetMarchList();
		for (int i = 0; i < marches.Count; i++)
		{
			removeArmy.Remove(marches[i].marchId);
			armyMgr.SetArmy(marches[i]);
		}
		for (int i = 0; i < removeArmy.Count; i++)
		{
			armyMgr.RemoveArmy(removeArmy[i]);
		}
	}

	private void JumpToMyPos()
	{
		// Without a known own grid, the camera goes to grid 7,10.
		int x = database.myPosX >= 0 ? database.myPosX : 7;
		int y = database.myPosY >= 0 ? database.myPosY : 10;
		JumpPos(x, y);
	}

	private void JumpPos(int posX, int posY)
	{
		// scenePos is shared with LateUpdate, which also writes it when following an army.
		HexUtils.GridToWorld(posX, posY, out scenePos.x, out scenePos.z);
		scenePos.y = 0f;
		sceneCtrl.Point = scenePos;
		sceneCtrl.SetCameraPosition(false);
		SetCameraViewPoint();
		floorMgr.SetFloor();
		SetGrid();
	}

	private void SetCameraViewPoint()
	{
		Vector3 point = Vector3.zero;
		// Two view points, taken at (0,1) and (1,0), are each widened by 3 units to give the rect
		// stored in MapUtils.
		GameUtils.GetCameraViewPoint(ref point, mCamera, 0, 1, sceneCtrl.CameraDistance);
		MapUtils.rectLeftTopX = point.x - 3f;
		MapUtils.rectLeftTopY = point.z + 3f;
		GameUtils.GetCameraViewPoint(ref point, mCamera, 1, 0, sceneCtrl.CameraDistance);
		MapUtils.rectRightBottomX = point.x + 3f;
		MapUtils.rectRightBottomY = point.z - 3f;
	}

	/// <summary>战场格子：新的创建，没了的销毁</summary>
	private void SetGrid()
	{
		// Starts with all existing keys, strikes off each key that still has data, and destroys
		// the grids left over.
		List<int> removeKeys = new List<int>(gridDic.Keys);
		List<WarMapData> list = database.GetMapDataList();
		for (int i = 0; i < list.Count; i++)
		{
			WarMapData data = list[i];
			int key = MapUtils.P2V(data.posX, data.posY);
			AllianceWarGrid grid;
			if (gridDic.TryGetValue(key, out grid))
			{
				removeKeys.Remove(key);
			}
			else
			{
				grid = AllianceWarGrid.Create();
				grid.name = "Grid_" + data.posX + "_" + data.posY;
				// The resource and type are chosen once, at creation; later updates only call
				// SetData.
				grid.Init(GetGridRes(data), data.type, gridContainer, sceneCtrl.CameraTransform);
				gridDic.Add(key, grid);
			}
			grid.SetData(data);
		}
		for (int i = 0; i < removeKeys.Count; i++)
		{
			gridDic[removeKeys[i]].Dispose();
			gridDic.Remove(removeKeys[i]);
		}
	}

	private string GetGridRes(WarMapData data)
	{
		switch (data.type)
		{
			// The castle look follows the current age.
			case AllianceWarGridType.PLAYER: return DatabaseManager.MapDatabase.GetCastleRes(AgeChangeShare.currentAge);
			case AllianceWarGridType.GATE: return "MapAllianceWarGate";
			case AllianceWarGridType.BASE: return "MapAllianceWarBase";
			default: return "MapAllianceWarWall";
		}
	}

	private void MouseEventHandler(SceneController.MouseEvent type, bool isUI, bool isStop)
	{
		// Only plain clicks that are not on UI are handled.
		if (type != SceneController.MouseEvent.Click || isUI)
		{
			return;
		}
		sceneCtrl.StopMove(true);
		RaycastHit hit;
		// Armies are tested first. Any hit on the Army layer ends handling, even if its parent
		// name is not a number, so the grid below is not picked.
		if (GameUtils.GetClickInfo(mCamera, Input.mousePosition, out hit, 100f, LayerMask.GetMask("Army")))
		{
			if (hit.transform != null && hit.transform.parent != null)
			{
				long marchId;
				// The hit object's parent is expected to be named by its march id.
				if (long.TryParse(hit.transform.parent.name, out marchId))
				{
					armyMgr.SelectArmy(marchId);
				}
			}
			return;
		}
		Vector3 pos;
		if (GameUtils.GetClickPosition(mCamera, Input.mousePosition, out pos, "TouchCollider", 100f, LayerMask.GetMask("Touch")))
		{
			int gx, gy;
			HexUtils.WorldToGrid(pos.x, pos.z, out gx, out gy);
			// Clicking ground deselects any army.
			armyMgr.SetSelectArmy(null);
			database.SetOperatePos(gx, gy);
			WarMapData data = database.GetMapData(gx, gy);
			if (data != null)
			{
				// Grids with data open the grid panel; empty ground opens the ground panel with
				// its coordinates.
				UIHelper.SetAllianceWarOperate("SetGrid", data);
			}
			else
			{
				UIHelper.SetAllianceWarOperate("SetGround", gx, gy);
			}
		}
	}

	public void Dispose()
	{
		Global.sceneCtrl = null;
		Message.Instance.Remove(MsgCMD.CameraChange, this);
		Message.Instance.Remove(MsgCMD.AllianceWarEnter, this);
		Message.Instance.Remove(MsgCMD.WarMapGrid, this);
		Message.Instance.Remove(MsgCMD.WarMapJumpPos, this);
		foreach (AllianceWarGrid grid in gridDic.Values) grid.Dispose();
		gridDic.Clear();
		if (armyMgr != null) { armyMgr.Dispose(); armyMgr = null; }
		if (floorMgr != null) { floorMgr.Dispose(); floorMgr = null; }
		if (decorateMgr != null) { decorateMgr.Dispose(); decorateMgr = null; }
		if (sceneCtrl != null) { sceneCtrl.Dispose(); sceneCtrl = null; }
		database = null;
		mCamera = null;
		gameObject.SetActive(false);
		// Only this component is destroyed; the GameObject is just deactivated.
		Destroy(this);
	}
}
