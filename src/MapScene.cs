/*
 * Runs the world-map scene. Init creates the camera controller and one manager per map layer from
 * the child containers, registers for twelve message commands and jumps to the stored or player
 * position. Each LateUpdate then ticks the operation-mode helpers and the managers, moves the
 * camera when CheckArmy rewrites scenePos, and syncs the drawn march lines and armies with
 * MarchDatabase. Messages and SceneController touch events are routed to the matching manager, and
 * any of the four special operation modes takes all touch input. Init must run before LateUpdate
 * or RecvMsg, and Dispose undoes the registrations, disposes the managers and clears both
 * databases.
 */
using UnityEngine;
using System.Collections.Generic;
using slg.protocol;

public class MapScene : MonoBehaviour,IMessage
{
	private Camera mCamera;
	private GameObject floorContainer;
	private GameObject gridContainer;
	private GameObject lineContainer;
	private GameObject armyContainer;
	private GameObject obstacleContainer;
	private GameObject decorateContainer;
	private GameObject territoryRangeContainer;
	private GameObject nuclearsiloPointContainer;	
	private MapGridMgr mapGridMgr;
	private MapLineMgr mapLineMgr;
	private MapArmyMgr mapArmyMgr;
	private MapAttackEffectMgr mapAttackEftMgr;
	private MapFloorMgr mapFloorMgr;
	private MapObstacleMgr mapObstacleMgr;
	private MapDecorateMgr mapDecorateMgr;
	private MapNuclearsiloPointMgr nuclearsiloPointMgr;
	private MapCastleArrow mapCastleArrow;
	private MapGridSelect mapGridSelect;
	private SceneController sceneCtrl;
	private MapMoveCity mapMoveCity;
	private MapAllianceBuild mapAllianceBuild;
	private MapPutDownBoss mapPutDownBoss;
	private MapNuclearsiloLaunch mapNuclearsiloLaunch;
	private MapTerritoryRangeMgr mapTerritoryRangeMgr;

	private MapDatabase mapDatabase;
	private MarchDatabase marchDatabase;

	/// <summary>
	/// Camera point at the last touch-down on the map, compared at touch-up to tell a tap from a
	/// drag.
	/// </summary>
	private Vector3 downPoint;
	/// <summary>
	/// Target camera point shared by the jump methods, army tracking (CheckArmy may rewrite it
	/// through ref) and SetScenePos.
	/// </summary>
	private Vector3 scenePos;
	/// <summary>
	/// Set when a touch-down lands on the map, so the following Up still queries map data even if
	/// it ends over UI.
	/// </summary>
	private bool isRequestMapData;
	/// <summary>
	/// Camera point and distance saved by EnterAllianceBuildView and restored by
	/// LeaveAllianceBuildView.
	/// </summary>
	private Vector3 tempPos;
	private float tempDis;

	/// <summary>
	/// Every manager is dereferenced without a null check apart from the nuclear silo one, so this
	/// only works between Init and Dispose.
	/// </summary>
	void LateUpdate()
	{
		mapMoveCity.Update();
		mapAllianceBuild.Update();
		mapPutDownBoss.Update();
		mapNuclearsiloLaunch.Update();
		mapGridMgr.Update();
		// When CheckArmy rewrites scenePos the camera follows it, and passing true limits the grid
		// rebuild to one frame in 60.
		if (mapArmyMgr.CheckArmy(ref scenePos)) {
			SetScenePos(true);
		}
		// Runs every frame, so lines and armies track march data and the current view rectangle
		// continuously.
		SetArmyLine();
		mapCastleArrow.Update();
		mapGridSelect.Update();
		mapAttackEftMgr.Update();
		if (nuclearsiloPointMgr != null) {
			nuclearsiloPointMgr.Update();
		}
	}

	/// <summary>
	/// Payloads are cast directly, so each command relies on its sender's argument types: a bool
	/// for FullScreenView and MapTerritoryRange, a MarchData for MapArmyPos, a long and an int for
	/// MapAddAttackEffect, an int for MapRemoveAttackEffect. A mismatch throws
	/// InvalidCastException.
	/// </summary>
	public void RecvMsg(int cmd, params object[] data)
	{
		if(cmd == MsgCMD.CameraChange)
		{
			CameraChange();
		}
		else if(cmd == MsgCMD.MapGrid)
		{
			mapFloorMgr.SetFloor();
		}
		else if(cmd == MsgCMD.FullScreenView)
		{
			FullScreenView((bool)data[0]);
		}
		else if (cmd == MsgCMD.MapJumpPos)
		{
			SetMapPos();
		}
		else if(cmd == MsgCMD.MapArmyPos)
		{
			MapArmyPos((MarchData)data[0]);
		}
		else if(cmd == MsgCMD.CancelMapOperate)
		{
			CancelMapOperate();
		}
		else if(cmd == MsgCMD.ReConnectLogin)
		{
			UIManager.Instance.ShowLua("MainView",UILayer.Default,false);
			// After reconnecting, map data is requested again for the current camera point.
			mapDatabase.MapQueryRequest(sceneCtrl.Point.x, sceneCtrl.Point.z);
		}
		else if(cmd == MsgCMD.MapAddAttackEffect)
		{
			mapAttackEftMgr.AddAttackEffect((long)data[0],(int)data[1]);
			mapGridMgr.UnderAtkEffect((int)data[1]);
		}
		else if(cmd == MsgCMD.MapRemoveAttackEffect)
		{
			mapGridMgr.RemoveAtkEffect((int)data[0]);
		}
		else if(cmd == MsgCMD.MapTerritoryRange)
		{
			// Drawing is always re-enabled, but the territory data is rebuilt only when the sender
			// passes true.
			mapTerritoryRangeMgr.isDraw = true;
			bool needrefresh = (bool)data[0];
			if(needrefresh)
			{
				mapTerritoryRangeMgr.SetData();
			}
		}
		else if (cmd == MsgCMD.MapOperateEnterAllianceBuildView)
		{
			EnterAllianceBuildView(data);
		}
		else if (cmd == MsgCMD.MapOperateLeaveAlliBuildView)
		{
			LeaveAllianceBuildView();
		}
	}
	
	public void Init()
	{
		// Hex size must be set before any GridToWorld or WorldToGrid call below, including the one
		// inside SetMapPos.
		HexUtils.SetSize(0.77f);
		UIManager.Instance.SetLayerData(UILayer.Scene, LayerMask.NameToLayer("Build"), Global.MainCameraTF.localRotation);
		UIManager.Instance.SetLayerData(UILayer.MapUI, LayerMask.NameToLayer("MapUI"), Global.MainCameraTF.localRotation);
		mCamera = Global.MainCamera;
		Transform touchContainer = transform.Find("TouchCollider");
		
		// The controller is created first because most managers take it in their constructors, and
		// Global exposes it until Dispose.
		sceneCtrl = gameObject.AddComponent<SceneController>();
		Global.sceneCtrl = sceneCtrl;
		sceneCtrl.SetCamera(mCamera, touchContainer, MouseEventHandler, 5, 11, LayerMask.GetMask("Touch"), 100, MapUtils.GetSceneBound());
		sceneCtrl.CameraDistanceDelta = 0.01f;
		sceneCtrl.CameraSpringBackDistance = 1f;
		
		Transform container = transform.Find("GridContainer");
		mapGridSelect = new MapGridSelect(container);
		mapGridMgr = new MapGridMgr(sceneCtrl, mapGridSelect, container);
		gridContainer = container.gameObject;
		container = transform.Find("LineContainer");
		mapLineMgr = new MapLineMgr(container);
		lineContainer = container.gameObject;
		container = transform.Find("ArmyContainer");
		mapArmyMgr = new MapArmyMgr(container);
		armyContainer = container.gameObject;
		mapAttackEftMgr = new MapAttackEffectMgr();
		container = transform.Find("ObstacleContainer");
		mapObstacleMgr = new MapObstacleMgr(sceneCtrl ,container);
		obstacleContainer = container.gameObject;
		container = transform.Find("DecorateContainer");
		mapDecorateMgr = new MapDecorateMgr(container);
		decorateContainer = container.gameObject;
		container = transform.Find("FloorContainer");
		mapFloorMgr = new MapFloorMgr(container, mapObstacleMgr, mapDecorateMgr);
		floorContainer = container.gameObject;
		container = transform.Find("NuclearsiloPointContainer");
		nuclearsiloPointMgr = new MapNuclearsiloPointMgr(sceneCtrl, container);
		nuclearsiloPointContainer = container.gameObject;	

		container = transform.Find("TerritoryRangeContainer");
		mapTerritoryRangeMgr = new MapTerritoryRangeMgr(container);
		territoryRangeContainer = container.gameObject;	

		// At this point container still holds TerritoryRangeContainer, and these four operation
		// helpers receive it.
		mapMoveCity = new MapMoveCity(mCamera, sceneCtrl, container);
		mapAllianceBuild = new MapAllianceBuild(mCamera, sceneCtrl, container, mapTerritoryRangeMgr);
		mapPutDownBoss = new MapPutDownBoss(mCamera, sceneCtrl, container);
		mapNuclearsiloLaunch = new MapNuclearsiloLaunch(mCamera, sceneCtrl, container);
		mapCastleArrow = new MapCastleArrow(sceneCtrl);

		mapDatabase = DatabaseManager.MapDatabase;
		marchDatabase = DatabaseManager.MarchDatabase;

		// message
		Message.Instance.Add(MsgCMD.CameraChange, this);
		Message.Instance.Add(MsgCMD.FullScreenView, this);
		Message.Instance.Add(MsgCMD.MapJumpPos, this);
		Message.Instance.Add(MsgCMD.MapArmyPos, this);
		Message.Instance.Add(MsgCMD.CancelMapOperate, this);
		Message.Instance.Add(MsgCMD.ReConnectLogin, this);
		Message.Instance.Add(MsgCMD.MapAddAttackEffect, this);
		Message.Instance.Add(MsgCMD.MapRemoveAttackEffect, this);
		Message.Instance.Add(MsgCMD.MapGrid, this);
		Message.Instance.Add(MsgCMD.MapTerritoryRange, this);
		Message.Instance.Add(MsgCMD.MapOperateEnterAllianceBuildView, this);
		Message.Instance.Add(MsgCMD.MapOperateLeaveAlliBuildView, this);

		// The stored target is read before SetMapPos, which resets mapPosX and mapPosY to -1.
		int x = mapDatabase.mapPosX;
		int y = mapDatabase.mapPosY;
		SetMapPos();
		// The camera is placed 6 units farther than its current distance, then MoveTo is called
		// with the original distance.
		float distance = sceneCtrl.CameraDistance;
		sceneCtrl.SetCameraDistance(distance + 6f, false);
		sceneCtrl.MoveTo(distance, null, 4f);
		// The flag is cleared after sending message 2123 with the stored coordinates, so it fires
		// once per request.
		if (mapDatabase.selectSearchGrid) {
			Message.Instance.Send (2123, x, y);
			mapDatabase.selectSearchGrid = false;
		}
	}

	public void Dispose()
	{
		// Scene-layer UI goes back to the UI layer with an identity rotation, undoing the map
		// setup done in Init.
		UIManager.Instance.SetLayerData(UILayer.Scene, LayerMask.NameToLayer("UI"), Quaternion.identity);
		Global.sceneCtrl = null;
		// Removes the same twelve commands registered in Init, so no message reaches a disposed
		// scene.
		Message.Instance.Remove(MsgCMD.CameraChange, this);
		Message.Instance.Remove(MsgCMD.FullScreenView, this);
		Message.Instance.Remove(MsgCMD.MapJumpPos, this);
		Message.Instance.Remove(MsgCMD.MapArmyPos, this);
		Message.Instance.Remove(MsgCMD.CancelMapOperate, this);
		Message.Instance.Remove(MsgCMD.ReConnectLogin, this);
		Message.Instance.Remove(MsgCMD.MapAddAttackEffect, this);
		Message.Instance.Remove(MsgCMD.MapRemoveAttackEffect, this);
		Message.Instance.Remove(MsgCMD.MapGrid, this);
		Message.Instance.Remove(MsgCMD.MapTerritoryRange, this);
		Message.Instance.Remove(MsgCMD.MapOperateEnterAllianceBuildView, this);
		Message.Instance.Remove(MsgCMD.MapOperateLeaveAlliBuildView, this);
		mCamera = null;
		// Each manager is disposed once and nulled, so a second Dispose call skips them.
		if (mapGridMgr != null) { mapGridMgr.Dispose(); mapGridMgr = null;}
		if (mapLineMgr != null) { mapLineMgr.Dispose(); mapLineMgr = null;}
		if (mapArmyMgr != null) { mapArmyMgr.Dispose(); mapArmyMgr = null;}
		if (mapAttackEftMgr != null) { mapAttackEftMgr.Dispose(); mapAttackEftMgr = null;}
		if (mapFloorMgr != null) { mapFloorMgr.Dispose(); mapFloorMgr = null;}
		if (mapObstacleMgr != null) { mapObstacleMgr.Dispose(); mapObstacleMgr = null;}
		if (mapDecorateMgr != null) { mapDecorateMgr.Dispose(); mapDecorateMgr = null;}
		if (nuclearsiloPointMgr != null) { nuclearsiloPointMgr.Dispose(); nuclearsiloPointMgr = null; }
		if (mapCastleArrow != null) { mapCastleArrow.Dispose(); mapCastleArrow = null; }
		if (mapGridSelect != null) { mapGridSelect.Dispose(); mapGridSelect = null; }
		if (mapMoveCity != null) { mapMoveCity.Dispose(); mapMoveCity = null; }
		if (mapPutDownBoss != null) { mapPutDownBoss.Dispose(); mapPutDownBoss = null; }
		if (mapAllianceBuild != null) { mapAllianceBuild.Dispose(); mapAllianceBuild = null; }
		if (mapNuclearsiloLaunch != null) { mapNuclearsiloLaunch.Dispose(); mapNuclearsiloLaunch = null; }
		if (mapTerritoryRangeMgr != null) { mapTerritoryRangeMgr.Dispose();mapTerritoryRangeMgr = null; }
		// The scene controller goes last among the view objects because several managers were
		// built on it.
		if (sceneCtrl != null) { sceneCtrl.Dispose(); sceneCtrl = null; }
		if (mapDatabase != null) { mapDatabase.Clear(); mapDatabase = null; }
		if (marchDatabase != null) { marchDatabase.Clear(true); marchDatabase = null; }

		MapGridSprite.Clear();

		floorContainer = null;
		gridContainer = null;
		lineContainer = null;
		armyContainer = null;
		obstacleContainer = null;
		decorateContainer = null;
		territoryRangeContainer = null;
		nuclearsiloPointContainer = null;
		// Deactivating the GameObject stops LateUpdate, which would otherwise dereference the
		// nulled managers.
		gameObject.SetActive(false);
		GameUtils.GC(true);

		// Reached through DatabaseManager because the local mapDatabase reference was nulled
		// above.
		DatabaseManager.MapDatabase.rocketLaunchPosKey = -1;
	}
	
	/// <summary>
	/// The view rectangle is recomputed first because the grid, floor and territory refreshes read
	/// it.
	/// </summary>
	private void CameraChange()
	{
		SetCameraViewPoint();
		mapGridMgr.SetBlackGrid();
		mapFloorMgr.SetFloor();
		mapTerritoryRangeMgr.isDraw = true;
		mapTerritoryRangeMgr.SetClash(false);
	}

	/// <summary>
	/// Turns two viewport corners into a world-space rectangle in MapUtils that SetArmyLine and the
	/// managers use for culling. Left, right and bottom get a 3-unit margin and the top gets 8. For
	/// example, a top-left hit at x 10, z 20 gives rectLeftTopX 7 and rectLeftTopY 28.
	/// </summary>
	private void SetCameraViewPoint()
	{
		if (mCamera == null)
		{
			GameUtils.LogError("mCamera is null");
			return;
		}
		Vector3 point = Vector3.zero;
		// Viewport corner (0,1) is read as the top-left and (1,0) below as the bottom-right.
		GameUtils.GetCameraViewPoint(ref point, mCamera, 0, 1, sceneCtrl.CameraDistance);

		MapUtils.rectLeftTopX = point.x-3f;
		MapUtils.rectLeftTopY = point.z+8f;//原是3，为了提前加载之后显示出来的地陷情况（加载到新中心就有地陷显示），要多加载上方一些

		GameUtils.GetCameraViewPoint(ref point, mCamera, 1, 0, sceneCtrl.CameraDistance);

		MapUtils.rectRightBottomX = point.x+3f;
		MapUtils.rectRightBottomY = point.z-3f;
	}

	/// <summary>
	/// Moves to the stored target, or to the player's own grid when either coordinate is -1.
	/// </summary>
	private void SetMapPos()
	{
		CancelMapOperate();

		if (MarketShare.traderData != null)
		{
			JumpTraderPos();
			return;
		}

		int posx = mapDatabase.mapPosX;
		int posy = mapDatabase.mapPosY;
		if (posx == -1 || posy == -1) {
			Player player = DatabaseManager.PlayerDatabase.Player;
			posx = player.posX;
			posy = player.posY;
		}
		MapJumpPos (posx, posy);
		// Resetting to -1 makes the next call without a new target fall back to the player's
		// position.
		mapDatabase.mapPosX = -1;
		mapDatabase.mapPosY = -1;
		mapDatabase.MapQueryRequest(posx, posy);
		mapCastleArrow.SetMyPos();

		// update map mode
		if (MapDatabase.operationMode == eMapOperationMode.AllianceBuild) {
			AllianceBuildShare.CheckMapAllianceBuild();
		} else if (MapDatabase.operationMode == eMapOperationMode.BossPutDown) {
			DatabaseManager.ItemDatabase.CheckMapBossPutDown();
		}
	}

	private void JumpTraderPos()
	{
	}

	/// <summary>
	/// Mark-and-sweep over march visuals. Every currently shown line and army id starts as a
	/// removal candidate. Marches still drawn are struck off, and the remaining ids are removed
	/// after both loops.
	/// </summary>
	private void SetArmyLine()
	{
		marchDatabase.AutoRemoveOtherPlayerMarchData();
		MarchData data;
		int i, count;
		List<MarchData> dataList = marchDatabase.GetMarchList();
		count = dataList.Count;
		List<long> removeLine = mapLineMgr.GetLines();
		List<long> removeArmy = mapArmyMgr.GetArmys();

		for (i = 0; i < count; i++) {
			data = dataList[i];
			// Standby, following and state-0 marches are never drawn.
			if (data.state == MarchState.MARCH_STATE_STANDBY || data.state == 0 || data.state == MarchState.MARCH_STATE_FOLLOWING)
				continue;
			// 不显示左上增起点已结束的（资源税，集结系列）
			if ((!data.playClientAttackAnim || data.AttackEndHide()) && marchDatabase.IsPlayAttackEffect(data)){
				continue;
			}
			//这个判断是只刷新屏幕内看的到的(如果起点或终点在边界内)
			if (MapUtils.IsLineIntersectRect(data.startPos.x, data.startPos.z, data.endPos.x, data.endPos.z, 
			                                MapUtils.rectLeftTopX, MapUtils.rectLeftTopY, MapUtils.rectRightBottomX,MapUtils.rectRightBottomY)) {
				if (!data.playClientAttackAnim) {
					removeLine.Remove(data.id);
					mapLineMgr.SetLine(data);
				}
				removeArmy.Remove(data.id);
				mapArmyMgr.SetArmy(data);
			}
		}

		// Client-shown attack marches keep their army even when they are not in the march list or
		// outside the view.
		List<MarchData> showAttackList = marchDatabase.GetClientShowAttackMarch();
		for (i = 0; i < showAttackList.Count; i++) {
			data = showAttackList[i];
			if (data.playClientAttackAnim) {
				removeArmy.Remove(data.id);
				mapArmyMgr.SetArmy(data);
			}
		}

		count = removeLine.Count;
		for (i = 0; i < count; i++) {
			mapLineMgr.RemoveLine(removeLine[i]);
		}
		count = removeArmy.Count;
		for (i = 0; i < count; i++) {
			mapArmyMgr.RemoveArmy(removeArmy[i]);
		}
	}

	/// <summary>
	/// Converts hex grid coordinates to a world point on the ground plane and forces a full
	/// refresh, including the grid.
	/// </summary>
	private void MapJumpPos(int posX, int posY)
	{
		float x,y;
		HexUtils.GridToWorld(posX, posY, out x, out y);
		scenePos.x = x;
		scenePos.y = 0;
		scenePos.z = y;
		SetScenePos(false);
	}

	/// <summary>
	/// Selects the march's army and centres the camera on its current position from MarchDatabase,
	/// then requests map data there.
	/// </summary>
	private void MapArmyPos(MarchData battleData)
	{
		// 定位到行军也中间位置
		if(battleData.startTime + 31536000.0 < battleData.endTime)
		{
			GameUtils.LogError("队列时间有误，不跳转");				
			return;
		}
		// Marches with a client attack animation are not jumped to.
		if(battleData.playClientAttackAnim)
		{
			return;
		}
		mapArmyMgr.SelectArmy(battleData.id);
		scenePos = marchDatabase.GetArmyPos(battleData);
		scenePos.y = 0;
		SetScenePos(false);
		mapDatabase.MapQueryRequest(scenePos.x, scenePos.z);
	}

	/// <summary>
	/// The floor is refreshed on every call. With update true the grid is rebuilt only when the
	/// frame count is a multiple of 60, so frame 120 rebuilds and frame 121 does not.
	/// </summary>
	private void SetScenePos(bool update = false)
	{
		sceneCtrl.Point = scenePos;
		sceneCtrl.SetCameraPosition(false);
		mapFloorMgr.SetFloor();
		// 如果是更新地图，只每60帧刷新一次格子
		if(!update || Time.frameCount % 60 == 0)
		{
			mapGridMgr.SetGrid();
		}
	}

	/// <summary>
	/// Does nothing while GuideManager reports a guide, so neither the view nor the army selection
	/// changes then.
	/// </summary>
	private void CancelMapOperate()
	{
		if(!GuideManager.Instance.IsGuide)
		{
			if(UIManager.Instance.IsShow("MapOperateView"))
			{
				UIManager.Instance.Hide("MapOperateView");
			}
			mapArmyMgr.SetSelectArmy(null);
		}
	}


	// 全屏河马讯的时候隐藏
	private void FullScreenView(bool state)
	{		
		// Inverted so that true hides the layers. Only floorContainer is null-checked because Init
		// and Dispose set all these containers together. The grid and territory containers stay
		// visible.
		state = !state;
		if(floorContainer != null)
		{
			floorContainer.SetActive(state);
			lineContainer.SetActive(state);
			armyContainer.SetActive(state);
			obstacleContainer.SetActive(state);
			decorateContainer.SetActive(state);
			nuclearsiloPointContainer.SetActive(state);
		}
	}
	
	/// <summary>
	/// While MoveCity, AllianceBuild, NuclearsiloLaunch or BossPutDown mode is active, that helper
	/// receives every event and normal handling is skipped.
	/// </summary>
	private void MouseEventHandler(SceneController.MouseEvent type, bool isUI, bool isStop)
	{
		if (MapDatabase.operationMode == eMapOperationMode.MoveCity) {
			mapMoveCity.MouseEventHandler(type, isUI);
			return;
		} else if (MapDatabase.operationMode == eMapOperationMode.AllianceBuild) {
			mapAllianceBuild.MouseEventHandler(type, isUI);
			return;
		} else if (MapDatabase.operationMode == eMapOperationMode.NuclearsiloLaunch) {
			mapNuclearsiloLaunch.MouseEventHandler(type, isUI);
			return;
		} else if (MapDatabase.operationMode == eMapOperationMode.BossPutDown) {
			mapPutDownBoss.MouseEventHandler(type, isUI);
			return;
		}
		
		if(type == SceneController.MouseEvent.Down)
		{
			if(!isUI)
			{
				isRequestMapData = true;
				downPoint = sceneCtrl.Point;
				CancelMapOperate();
			}
		}
		else if(type == SceneController.MouseEvent.Up)
		{
			// Handles the release of a touch that started on the map even when it ends over UI.
			if(!isUI || isRequestMapData)
			{
				isRequestMapData = false;				
				Vector3 v = sceneCtrl.Point;
				// A move over 0.5 world units between down and up counts as a drag.
				bool isDrag = (v - downPoint).magnitude > 0.5f;
				// 点击
				if(isStop || isStop == isDrag)
				{
					mapDatabase.MapQueryRequest(v.x, v.z);
				}
			}
		}
		else if(type == SceneController.MouseEvent.Click)
		{
			sceneCtrl.StopMove(true);

			RaycastHit hit;
			// Armies are hit-tested first. The hit object's parent name is parsed as the march id,
			// so it must be numeric or long.Parse throws. Any army hit ends the click.
			if (GameUtils.GetClickInfo(mCamera, Input.mousePosition, out hit, 100f, LayerMask.GetMask("Army")))
			{
				if(hit.transform != null && hit.transform.parent != null)
				{
					MapArmy army = mapArmyMgr.GetArmy(long.Parse(hit.transform.parent.name));
					mapArmyMgr.SetSelectArmy(army);
				}
				return;
			}
			Vector3 pos;
			// Otherwise the touch-collider hit is turned into a grid cell, which is clicked while
			// the army selection is cleared.
			if(GameUtils.GetClickPosition(mCamera, Input.mousePosition, out pos, "TouchCollider", 100f, LayerMask.GetMask("Touch")))
			{
				int gx,gy;
				HexUtils.WorldToGrid(pos.x, pos.z, out gx, out gy);
				mapGridMgr.ClickGrid(gx, gy, false);
				mapArmyMgr.SetSelectArmy(null);
			}
		}
	}

	/// <summary>
	/// Zooms to a distance based on screen shape and places grid (data[0], data[1]) under the
	/// UI-camera world point (data[2..4]). The distance is 5 plus 5 times how far height/width
	/// exceeds 1.2: 2340 by 1080 gives about 9.83, while 1920 by 1080 gives 5. The previous
	/// distance and point are saved for LeaveAllianceBuildView.
	/// </summary>
	private void EnterAllianceBuildView(params object[] data)
	{
		float dis = 5f + Mathf.Max(0, Global.deviceHeight/(float)Global.deviceWidth - 1.2f) * 5f;
		sceneCtrl.ForceCameraDistance(dis, out tempDis, out tempPos);
		Vector3 worldPos = new Vector3((float)System.Convert.ToDouble(data[2]), (float)System.Convert.ToDouble(data[3]), (float)System.Convert.ToDouble(data[4]));
		worldPos = UIManager.UICamera.WorldToScreenPoint(worldPos);
		Vector3 pos;
		if (GameUtils.GetClickPosition(mCamera, worldPos, out pos, "TouchCollider", 100f, LayerMask.GetMask("Touch"))) {
			Vector3 toPos = Vector3.zero;
			HexUtils.GridToWorld(System.Convert.ToInt32(data[0]), System.Convert.ToInt32(data[1]), out toPos.x, out toPos.z);
			// The offset between the grid's world position and the map point under the UI anchor
			// shifts the saved point, so the grid lands under that anchor.
			Vector3 off = toPos - pos;
			sceneCtrl.Point = tempPos + off;
			sceneCtrl.SetCameraPosition(false);
		}
		// 隐藏军队和线
		armyContainer.SetActive(false);
		lineContainer.SetActive(false);
	}

	/// <summary>
	/// Restores what EnterAllianceBuildView saved, so it expects that method to have run first.
	/// </summary>
	private void LeaveAllianceBuildView()
	{
		sceneCtrl.ForceCameraDistance(tempDis);
		sceneCtrl.Point = tempPos;
		sceneCtrl.SetCameraPosition(false);
		// 显示军队和线
		armyContainer.SetActive(true);
		lineContainer.SetActive(true);
	}
}
