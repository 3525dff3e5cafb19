using System;
using System.Collections.Generic;
using System.Linq;
using slg.protocol;
using UnityEngine;
using Xunit;
using static TestHost;

// The world map area: the client is brought up by the host with no server behind it; answers are fed to
// ClientReceiver as the socket would hand them over.
[Collection("Engine")]
public class MapTests
{
	static ClientReceiver Receiver { get { return Client.Instance.ClientReceiver; } }

	static byte[] Bytes(ProtoBuf.IExtensible msg) { return Packet.Serialize(msg); }

	// The client started afresh (no server on port 1) with its player placed at (100,100), then the Map state entered.
	static void EnterMap()
	{
		StartOffline();
		DatabaseManager.MapDatabase.Clear();
		// No jump left over from elsewhere: the map opens on the castle.
		DatabaseManager.MapDatabase.mapPosX = DatabaseManager.MapDatabase.mapPosY = -1;
		DatabaseManager.MarchDatabase.Clear();
		Player me = DatabaseManager.PlayerDatabase.Player;
		me.pid = 7; me.posX = 100; me.posY = 100;
		Global.sceneFSM.State = SceneState.Map;
		Frames(40);
	}

	static MapGridDTO Castle(int x, int y, long pid, string name)
	{
		return new MapGridDTO { location = new PositionDTO { x = x, y = y }, type = MapGridType.MAP_GRID_TYPE_PLAYER, objId = pid,
			player = new MapPlayerGridDTO { player = new MapPlayerProfileDTO { playerId = pid, nickName = name, age = 1, castleLevel = 3 } } };
	}

	static MapGridDTO Field(int x, int y, int resType)
	{
		return new MapGridDTO { location = new PositionDTO { x = x, y = y }, type = MapGridType.MAP_GRID_TYPE_RESOURCE, objId = 900 + x,
			resource = new MapResourceGridDTO { type = resType, level = 1, remain = 2000 } };
	}

	static void PushGrids(params MapGridDTO[] grids)
	{
		var push = new MapGridListPush();
		push.mapGrids.AddRange(grids);
		byte[] b = Bytes(push);
		Receiver.MapGridListPush(ref b);
	}

	static MarchInfoDTO March(long id, MarchState state, int fromX, int fromY, int toX, int toY, long start, long end, long owner = 7)
	{
		return new MarchInfoDTO { marchId = id, state = state, detail = new MarchDetailDTO { type = MarchType.MARCH_RESOURCE,
			startPos = new PositionDTO { x = fromX, y = fromY }, endPos = new PositionDTO { x = toX, y = toY }, startTime = start, endTime = end,
			attacker = new TroopPlayerDTO { id = owner } } };
	}

	static void PushMarches(params MarchInfoDTO[] infos)
	{
		var push = new MarchInfoPush();
		push.infos.AddRange(infos);
		byte[] b = Bytes(push);
		Receiver.MarchInfoPush(ref b);
	}

	static Transform Container(string name) { return GameObject.Find("Main").transform.Find(name); }

	[Fact]
	public void TheMapBuildsGridsFloorsAndObstaclesAroundTheCameraAndAClickSelectsACell()
	{
		EnterMap();
		Assert.Equal(SceneState.Map, Global.sceneFSM.State);
		Assert.Equal("Map", PlayerLoop.ActiveScene);
		MapScene scene = GameObject.Find("Main").GetComponent<MapScene>();
		Assert.NotNull(scene);
		// The camera sits on the player's castle cell.
		int gx, gy;
		HexUtils.WorldToGrid(Global.sceneCtrl.Point.x, Global.sceneCtrl.Point.z, out gx, out gy);
		Assert.Equal((100, 100), (gx, gy));
		Assert.Equal((100, 100), (DatabaseManager.MapDatabase.mapCenterPosX, DatabaseManager.MapDatabase.mapCenterPosY));

		PushGrids(Castle(100, 100, 7, "me"), Field(102, 99, 1000301), Castle(300, 300, 8, "far"));
		Frames(20);
		Transform grids = Container("GridContainer");
		Transform castle = grids.Find("Grid_100_100");
		Assert.NotNull(castle);
		Assert.True(castle.gameObject.activeSelf);
		Assert.NotNull(FindDeep(castle, "Building"));
		Assert.NotNull(grids.Find("Grid_102_99"));
		// Far away cells stay in the database but are not built.
		Assert.NotNull(DatabaseManager.MapDatabase.GetMapData(300, 300));
		Assert.Null(grids.Find("Grid_300_300"));
		// The floors under the view and the obstacle of floor (10,10) with its extra cells.
		Assert.True(Container("FloorContainer").childCount > 0);
		Assert.True(DatabaseManager.MapDatabase.IsObstacle(104, 103));
		Assert.True(DatabaseManager.MapDatabase.IsObstacle(105, 103));
		Assert.False(DatabaseManager.MapDatabase.IsObstacle(100, 100));

		// A removal push takes the cell away.
		byte[] b = Bytes(new MapGridRemovePush { position = new PositionDTO { x = 102, y = 99 } });
		Receiver.MapGridRemovePush(ref b);
		Frames(2);
		Assert.Null(DatabaseManager.MapDatabase.GetMapData(102, 99));
		Assert.True(grids.Find("Grid_102_99") == null || !grids.Find("Grid_102_99").gameObject.activeSelf);

		// A jump elsewhere moves the camera and builds the grids there.
		PushGrids(Castle(300, 300, 8, "far"));
		DatabaseManager.MapDatabase.mapPosX = 300;
		DatabaseManager.MapDatabase.mapPosY = 300;
		Message.Instance.Send(MsgCMD.MapJumpPos);
		Frames(20);
		Assert.Equal((300, 300), (DatabaseManager.MapDatabase.mapCenterPosX, DatabaseManager.MapDatabase.mapCenterPosY));
		Assert.NotNull(grids.Find("Grid_300_300"));

		// Selecting a cell marks it as the operated one.
		Message.Instance.Send(MsgCMD.GuideClickGrid, 300, 300);
		Assert.True(DatabaseManager.MapDatabase.IsOperatePos(300, 300));
		Assert.False(DatabaseManager.MapDatabase.IsOperatePos(100, 100));
	}

	[Fact]
	public void MarchesDrawTheirLineAndArmyAlongTheWayAndGoOnSpeedUpAndRemoval()
	{
		EnterMap();
		DatabaseManager.SetSysTime(1000000000L);
		long now = (long)DatabaseManager.SysTimeMS;
		// Mine, 10 s from my castle to (104,100); someone else's far away.
		PushMarches(March(11, MarchState.MARCH_STATE_FORWARD, 100, 100, 104, 100, now, now + 10), March(12, MarchState.MARCH_STATE_FORWARD, 300, 300, 304, 300, now, now + 10, 8));
		Frames(150);
		MarchData mine = DatabaseManager.MarchDatabase.GetMarchData(11);
		Assert.True(mine.isMy);
		Assert.Single(DatabaseManager.MarchDatabase.GetQueues());
		Assert.Equal(2, DatabaseManager.MarchDatabase.GetMarchList().Count);
		// Only the march crossing the view gets a line and an army, half way after 5 s.
		Transform army = Container("ArmyContainer").Find("11");
		Assert.NotNull(army);
		Assert.Null(Container("ArmyContainer").Find("12"));
		Assert.NotNull(Container("LineContainer").Find("Line_100_100-104_100"));
		Vector3 half = (mine.startPos + mine.endPos) * 0.5f;
		Assert.True((army.position - half).magnitude < 0.1f, army.position + " vs " + half);

		// Speed up from the view: no item, so the diamond button is shown with the uses left.
		UIManager.Instance.Show("MarchSpeedUpView", mine);
		Frames(2);
		Assert.True(UIManager.Instance.IsShow("MarchSpeedUpView"));
		// The server halves the time left: the army jumps ahead.
		byte[] b = Bytes(new MarchTimerPush { marchId = 11, timer = new MarchTimerDTO { startTime = now, endTime = now + 7 } });
		Receiver.MarchTimerPush(ref b);
		b = Bytes(new MarchSpeedUpResponse { marchId = 11 });
		Receiver.MarchSpeedUpResponse(ref b);
		Frames(1);
		Assert.Equal(7, mine.originalTime);
		Assert.True(army.position.x > half.x + 0.5f);

		// Arrived and removed: the army and line go, the queue is empty.
		b = Bytes(new MarchRemovePush { marchId = 11 });
		Receiver.MarchRemovePush(ref b);
		Frames(2);
		Assert.Null(DatabaseManager.MarchDatabase.GetMarchData(11));
		Assert.Empty(DatabaseManager.MarchDatabase.GetQueues());
		Assert.False(army.gameObject.activeSelf);
		Assert.False(UIManager.Instance.IsShow("MarchSpeedUpView"));
	}

	[Fact]
	public void TheMiniMapShowsMarkersFromItsResponseAndAClickOnOneJumpsBackToTheMap()
	{
		EnterMap();
		Global.sceneFSM.State = SceneState.MiniMap;
		Frames(30);
		Assert.Equal("MiniMap", PlayerLoop.ActiveScene);
		Assert.NotNull(GameObject.Find("Main").GetComponent<MiniMapScene>());
		// My own castle gets no marker; two other players do.
		var resp = new MiniMapResponse();
		foreach (var p in new[] { (100, 100), (120, 130), (300, 310) })
			resp.maps.Add(new MiniMapDTO { location = new PositionDTO { x = p.Item1, y = p.Item2 }, type = MapGridType.MAP_GRID_TYPE_PLAYER });
		byte[] b = Bytes(resp);
		Receiver.MiniMapResponse(ref b);
		// The markers live on the scene UI layer, named after their cells.
		Transform markers = UIManager.Instance.GetLayer(UILayer.Scene);
		Assert.NotNull(markers.Find("120_130"));
		Transform marker = markers.Find("300_310");
		Assert.NotNull(marker);

		UICamera.Click(marker.Find("Object").gameObject);
		for (int i = 0; i < 200 && GameObject.Find("Main")?.GetComponent<MapScene>() == null; i++) Frames(1);
		Frames(5);
		Assert.Equal(SceneState.Map, Global.sceneFSM.State);
		Assert.Equal((300, 310), (DatabaseManager.MapDatabase.mapCenterPosX, DatabaseManager.MapDatabase.mapCenterPosY));
	}

	[Fact]
	public void MovingTheCityTakesTheOldCastleAwayAndCentresTheMapOnTheNewCell()
	{
		EnterMap();
		PushGrids(Castle(100, 100, 7, "me"));
		Frames(20);
		byte[] b = Bytes(new MapPlayerMigrateResponse { target = new PositionDTO { x = 130, y = 120 } });
		Receiver.MapPlayerMigrateResponse(ref b);
		PushGrids(Castle(130, 120, 7, "me"));
		Frames(20);
		Player me = DatabaseManager.PlayerDatabase.Player;
		Assert.Equal((130, 120), (me.posX, me.posY));
		Assert.Null(DatabaseManager.MapDatabase.GetMapData(100, 100));
		Assert.Equal((130, 120), (DatabaseManager.MapDatabase.mapCenterPosX, DatabaseManager.MapDatabase.mapCenterPosY));
		Assert.NotNull(Container("GridContainer").Find("Grid_130_120"));
	}

	[Fact]
	public void GridAndWorldPositionsConvertBothWaysAndCellKeysUnpack()
	{
		HexUtils.SetSize(0.77f);
		foreach (var (x, y) in new[] { (0, 0), (1, 0), (100, 100), (101, 57), (599, 598) })
		{
			float wx, wz;
			HexUtils.GridToWorld(x, y, out wx, out wz);
			int gx, gy;
			HexUtils.WorldToGrid(wx, wz, out gx, out gy);
			Assert.Equal((x, y), (gx, gy));
			// A point a little off the centre still lands in the same cell.
			HexUtils.WorldToGrid(wx + 0.2f, wz - 0.2f, out gx, out gy);
			Assert.Equal((x, y), (gx, gy));
			MapUtils.V2P(MapUtils.P2V(x, y), out gx, out gy);
			Assert.Equal((x, y), (gx, gy));
		}
		float ax, az, bx, bz;
		HexUtils.GridToWorld(100, 100, out ax, out az);
		HexUtils.GridToWorld(101, 100, out bx, out bz);
		Assert.True(bx > ax);
	}

	[Fact]
	public void AnArmyMovesAlongItsLineWithTimeAndAMarchPushedTwiceIsQueuedOnce()
	{
		DatabaseManager.MarchDatabase.Clear();
		DatabaseManager.PlayerDatabase.Player.pid = 7;
		long now = 2000000;
		DatabaseManager.SetSysTime(now * 1000L);
		MarchDatabase db = DatabaseManager.MarchDatabase;
		db.MarchInfoPush(new List<MarchInfoDTO> { March(21, MarchState.MARCH_STATE_FORWARD, 10, 10, 20, 10, now - 2, now + 6) });
		db.MarchInfoPush(new List<MarchInfoDTO> { March(21, MarchState.MARCH_STATE_FORWARD, 10, 10, 20, 10, now - 2, now + 6) });
		Assert.Single(db.GetQueues());
		MarchData m = db.GetMarchData(21);
		// 2 of 8 seconds gone: a quarter of the way; past the end it stays at the end.
		Assert.True((db.GetArmyPos(m) - Vector3.Lerp(m.startPos, m.endPos, 0.25f)).magnitude < 0.01f);
		DatabaseManager.SetSysTime((now + 10) * 1000L);
		Assert.True((db.GetArmyPos(m) - m.endPos).magnitude < 0.01f);
		// Only two queues: a third own march makes IsMarch false; other players' marches don't count.
		Assert.True(db.IsMarch());
		db.MarchInfoPush(new List<MarchInfoDTO> { March(22, MarchState.MARCH_STATE_FORWARD, 10, 10, 12, 10, now, now + 60), March(23, MarchState.MARCH_STATE_FORWARD, 1, 1, 2, 2, now, now + 60, 8) });
		Assert.False(db.IsMarch());
		Assert.Equal(new long[] { 21, 22 }, db.GetQueues().ConvertAll(q => q.id));
		// Another player's arrived march is dropped a little after its end; mine stays.
		db.MarchInfoPush(new List<MarchInfoDTO> { March(24, MarchState.MARCH_STATE_FORWARD, 1, 1, 2, 2, now - 20, now - 5, 8) });
		db.AutoRemoveOtherPlayerMarchData();
		Assert.Null(db.GetMarchData(24));
		Assert.NotNull(db.GetMarchData(23));
		Assert.NotNull(db.GetMarchData(21));
	}

	[Fact]
	public void TerritoryObstacleAndMapAreaChecks()
	{
		MapDatabase db = DatabaseManager.MapDatabase;
		db.Clear();
		DatabaseManager.PlayerDatabase.Player.allianceId = 55;
		MapGridDTO Base(int x, int y, long alliance, int effectLevel) => new MapGridDTO { location = new PositionDTO { x = x, y = y }, type = MapGridType.MAP_GRID_TYPE_ALLIANCE, objId = x,
			alliance = new MapAllianceBuildDTO { allianceId = alliance, buildType = AllianceBuildType.AllianceBuildingBase, level = 1, effectLevel = effectLevel } };
		// My alliance's built base at (50,50), another alliance's at (80,80), an unbuilt one of mine at (20,20).
		db.SetMapData(new List<MapGridDTO> { Base(50, 50, 55, 1), Base(80, 80, 66, 1), Base(20, 20, 55, 0) });
		Assert.True(db.IsInTerritoryRange(50, 50));
		Assert.True(db.IsInTerritoryRange(52, 51));
		Assert.False(db.IsInTerritoryRange(56, 50));
		Assert.False(db.IsInTerritoryRange(80, 80));
		Assert.True(db.GridTerritoryRange.ContainsKey(MapUtils.P2V(80, 80)));
		Assert.False(db.IsInTerritoryRange(20, 20));
		db.RemoveMapData(50, 50, false);
		Assert.False(db.IsInTerritoryRange(50, 50));

		// Cells outside 0..599 are off the map; the floor of row 10, column 11 is black land.
		Assert.True(db.IsMapArea(0, 599));
		Assert.False(db.IsMapArea(-1, 5));
		Assert.False(db.IsMapArea(600, 5));
		Assert.True(db.IsBlackLand(115, 105));
		Assert.False(db.IsBlackLand(105, 105));
		// An obstacle covers its own cell and the extra cells of its row parity.
		db.SetMapObstacle(MapUtils.P2V(30, 30), db.GetMapObstacleConfig(1));
		Assert.True(db.IsObstacle(30, 30) && db.IsObstacle(31, 30) && db.IsObstacle(30, 31));
		Assert.False(db.IsObstacle(29, 30));
	}

	static MapGridDTO Monster(int x, int y, int configId)
	{
		return new MapGridDTO { location = new PositionDTO { x = x, y = y }, type = MapGridType.MAP_GRID_TYPE_MONSTER, objId = 800 + x,
			boss = new MapBossGridDTO { configId = configId } };
	}

	[Fact]
	public void AMapMonsterStopsWhenAttackedDiesWithItsSkinAndOtherwiseWanders()
	{
		EnterMap();
		// One to fight and six to wander meanwhile.
		var others = new[] { (98, 100), (98, 101), (99, 98), (101, 102), (97, 99), (103, 101) };
		PushGrids(others.Select(c => Monster(c.Item1, c.Item2, 3)).Append(Monster(102, 100, 3)).ToArray());
		Frames(10);
		Transform grid = Container("GridContainer").Find("Grid_102_100");
		MapNpcHoplite skin = grid.GetComponentInChildren<MapNpcHoplite>();
		// The skin on the monster's model drives it; no second driver is added.
		Assert.NotNull(skin);
		Assert.Single(skin.GetComponents<MonsterBase>());
		Assert.Equal(Vector3.one * 0.25f, skin.transform.localScale);

		// A battle march arriving on it holds it still for 10 s.
		DatabaseManager.SetSysTime(1000000000L);
		PushMarches(March(31, MarchState.MARCH_STATE_BATTLE, 100, 100, 102, 100, 1000000 - 5, 1000000 + 5));
		Vector3 held = grid.position;
		PlayerLoop.Run(40, 0.1f);
		Assert.Equal(held, grid.position);
		Assert.False(skin.isDie);

		// Killed: the script marks it dead, the battle effect ends, it plays its death and goes back to the pool.
		Message.Instance.Send(MsgCMD.AddDieMonster, 102, 100);
		DatabaseManager.MarchDatabase.RemoveMarchAttackEffect(31);
		Assert.True(skin.isDie);
		Transform idle = FindDeep(skin.transform, "Tex_Shadow"), dead = FindDeep(skin.transform, "Tex_Shadow_dead");
		Assert.True(idle.gameObject.activeSelf);
		PlayerLoop.Run(8, 0.1f);
		Assert.True(dead.gameObject.activeSelf && !idle.gameObject.activeSelf);
		PlayerLoop.Run(15, 0.1f);
		Assert.False(grid.gameObject.activeSelf);

		// The others idle 3-5 s or walk a few seconds, picked at random: by now some have walked off their cell centres.
		bool Moved((int, int) c)
		{
			float x, z;
			HexUtils.GridToWorld(c.Item1, c.Item2, out x, out z);
			Vector3 p = Container("GridContainer").Find("Grid_" + c.Item1 + "_" + c.Item2).position;
			return Mathf.Abs(p.x - x) + Mathf.Abs(p.z - z) > 0.01f;
		}
		Assert.Contains(others, Moved);
	}

	// The active child of a scene container standing on the cell.
	static Transform On(string container, int x, int y)
	{
		float wx, wz;
		HexUtils.GridToWorld(x, y, out wx, out wz);
		foreach (Transform t in Container(container))
			if (t.gameObject.activeInHierarchy && Mathf.Abs(t.position.x - wx) < 0.01f && Mathf.Abs(t.position.z - wz) < 0.01f) return t;
		return null;
	}

	[Fact]
	public void TheSiloLaunchMarkerMovesToItsTargetTheStrikeFallsAndABossIsPlacedAndPutAway()
	{
		EnterMap();
		// Launch mode: the marker stands on the chosen cell; a second start while it is on changes nothing.
		Message.Instance.Send(MsgCMD.MapNuclearsiloLaunch, 101, 101);
		Frames(5);
		Assert.Equal(eMapOperationMode.NuclearsiloLaunch, MapDatabase.operationMode);
		Assert.NotNull(On("TerritoryRangeContainer", 101, 101));
		Message.Instance.Send(MsgCMD.MapNuclearsiloLaunch, 103, 99);
		Frames(2);
		Assert.NotNull(On("TerritoryRangeContainer", 101, 101));
		Assert.Null(On("TerritoryRangeContainer", 103, 99));
		// Fired: the mode ends, the marker goes and the map centres on the target.
		Message.Instance.Send(MsgCMD.MapNuclearsiloLaunchSucceed, 101, 101);
		Frames(20);
		Assert.Equal(eMapOperationMode.None, MapDatabase.operationMode);
		Assert.Null(On("TerritoryRangeContainer", 101, 101));
		Assert.Equal(MapUtils.P2V(101, 101), DatabaseManager.MapDatabase.rocketLaunchPosKey);

		// The strike point is marked, then hit: the rocket falls and the crater shows when it lands.
		var push = new MapGridListPush();
		push.shotPoints.Add(new MapShotPointDTO { id = 5, postion = new PositionDTO { x = 101, y = 101 }, state = MapShotPointState.MAP_GRID_STATE_SPOTTED });
		byte[] b = Bytes(push);
		Receiver.MapGridListPush(ref b);
		Frames(2);
		Transform point = On("NuclearsiloPointContainer", 101, 101);
		Assert.True(point.Find("Eft_hedanfanwei").gameObject.activeSelf);
		Assert.False(point.Find("Eft_hedanfushe").gameObject.activeSelf);
		push.shotPoints[0].state = MapShotPointState.MAP_GRID_STATE_CRATER;
		b = Bytes(push);
		Receiver.MapGridListPush(ref b);
		Frames(1);
		Transform rocket = FindDeep(point, "Eft_hedantuowei").parent;
		Assert.True(rocket.position.y > 10 && rocket.Find("Eft_hedantuowei").gameObject.activeSelf);
		Assert.False(point.Find("Eft_hedanfushe").gameObject.activeSelf);
		Frames(60);
		Assert.True(point.Find("Eft_hedanfushe").gameObject.activeSelf);
		Assert.False(point.Find("Eft_hedanfanwei").gameObject.activeSelf);

		// Boss placement: the summoned boss stands on the chosen cell, the only one marked; any other message puts it away.
		Message.Instance.Send(2127, 99, 102, 1060001);
		Frames(5);
		Assert.Equal(eMapOperationMode.BossPutDown, MapDatabase.operationMode);
		Assert.Equal(new List<int> { MapUtils.P2V(99, 102) }, DatabaseManager.MapDatabase.tempPosList);
		Transform boss = On("TerritoryRangeContainer", 99, 102);
		Assert.Equal(Vector3.one * 1.5f, boss.GetComponentInChildren<MapNpcHoplite>().transform.Find("Model").localScale);
		Message.Instance.Send(2127);
		Frames(2);
		Assert.Equal(eMapOperationMode.None, MapDatabase.operationMode);
		Assert.Empty(DatabaseManager.MapDatabase.tempPosList);
		Assert.Null(On("TerritoryRangeContainer", 99, 102));
	}

	// Logged in on the server stand-in with the Map state entered; the server's player.
	static GameServer.Player EnterMapOn(GameServer.Server server)
	{
		GameServer.Player p = TestHost.LogIn(server);
		Global.sceneFSM.State = SceneState.Map;
		Assert.True(TestHost.RunUntil(() => PlayerLoop.ActiveScene == "Map" && !ChangeSceneManager.instance.isChange));
		return p;
	}

	[Fact]
	public void ConfirmingTheMoveCityViewMovesTheCastleThereWithTheItemHeld()
	{
		var server = new GameServer.Server();
		try
		{
			GameServer.Player p = EnterMapOn(server);
			int x = Enumerable.Range(p.X + 2, 30).First(i => server.World.IsFree(i, p.Y));
			Message.Instance.Send(MsgCMD.MapMoveCity, x, p.Y);
			Click(View("MapMoveCityView", UILayer.Secondary), "Center/Btn_Ok");
			Assert.True(TestHost.RunUntil(() => DatabaseManager.PlayerDatabase.Player.posX == x && MapDatabase.operationMode == eMapOperationMode.None));
			Assert.Equal(x, p.X);
			Assert.Equal(0, DatabaseManager.ItemDatabase.GetItemNum(ItemId.AdvancedMoveCity));
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void ConfirmingTheBossPutDownViewSummonsTheBossThere()
	{
		var server = new GameServer.Server();
		try
		{
			GameServer.Player p = EnterMapOn(server);
			p.Items[1060001] = 1;
			int x = Enumerable.Range(p.X + 2, 30).First(i => server.World.IsFree(i, p.Y));
			Message.Instance.Send(MsgCMD.BossPutDown, x, p.Y, 1060001);
			Click(View("MapBossPutDownView", UILayer.Secondary), "Center/Btn_Ok");
			Assert.Equal(eMapOperationMode.None, MapDatabase.operationMode);
			// The boss stands there with its ring effect; the item is spent.
			Transform Grid() => Container("GridContainer").Find("Grid_" + x + "_" + p.Y);
			Assert.True(TestHost.RunUntil(() => Grid()?.GetComponentInChildren<MapNpcHoplite>() != null && FindDeep(Grid(), "Eft_yingxiong guangquan_Map(Clone)") != null));
			Assert.False(p.Items.ContainsKey(1060001));
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void TheSiloLaunchViewCancelsOrConfirmsTheLaunchCell()
	{
		EnterMap();
		Message.Instance.Send(MsgCMD.MapNuclearsiloLaunch, 101, 101);
		Click(View("MapNuclearsiloLaunchView", UILayer.Secondary), "Center/Btn_Cancel");
		Assert.Equal(eMapOperationMode.None, MapDatabase.operationMode);
		Message.Instance.Send(MsgCMD.MapNuclearsiloLaunch, 102, 101);
		Click(View("MapNuclearsiloLaunchView", UILayer.Secondary), "Center/Btn_Ok");
		Assert.Equal(eMapOperationMode.None, MapDatabase.operationMode);
		Assert.Equal(MapUtils.P2V(102, 101), DatabaseManager.MapDatabase.rocketLaunchPosKey);
	}

	[Fact]
	public void AnAllianceSiloWithItsResearchDoneIsDrawnWithTheRocketOnItsPadAndOneResearchingShowsItsCountdown()
	{
		EnterMap();
		int now = DatabaseManager.SysTime;
		MapGridDTO Silo(int x, int state) => new MapGridDTO { location = new PositionDTO { x = x, y = 101 }, type = MapGridType.MAP_GRID_TYPE_ALLIANCE, objId = x,
			alliance = new MapAllianceBuildDTO { allianceId = 55, buildType = AllianceBuildType.AllianceBuildingNuclearSilo, level = 1, effectLevel = 1, siloState = state,
				siloStartTime = now - 25, siloEndTime = now + 75 } };
		var errors = new List<string>();
		Application.LogCallback cb = (c, st, t) => { if (t == LogType.Exception) errors.Add(c); };
		Application.logMessageReceived += cb;
		try { PushGrids(Silo(101, 2), Silo(103, 1)); Frames(20); }
		finally { Application.logMessageReceived -= cb; }
		Assert.Empty(errors);
		Transform silo = Container("GridContainer").Find("Grid_101_101");
		Assert.NotNull(FindDeep(silo, "Map_AllianceNuclearsilo"));
		Assert.NotNull(FindDeep(FindDeep(silo, "RocketPos"), "Eft_hedantuowei"));
		// The researching one: a quarter done, 1 min 15 s left (less the seconds the frames took), the item over its countdown point.
		Transform timer = View("NuclearsiloTimerItem(Clone)", UILayer.Scene);
		Assert.InRange(timer.Find("ProgressBg").GetComponent<UISlider>().value, 0.25f, 0.3f);
		Assert.StartsWith("Researching 00:01:", Text(timer, "ProgressBg/Time"));
		Assert.Equal(FindDeep(Container("GridContainer").Find("Grid_103_101"), "CountdownPos").position, timer.position);
	}

	static Dragon.WarPlayer Warrior(long uid, int x, int y) { return new Dragon.WarPlayer { uid = uid, icon = 1, nickname = System.Text.Encoding.UTF8.GetBytes("p" + uid), pos = new Dragon.Position { x = x, y = y } }; }

	[Fact]
	public void ADamagedAllianceBuildingRaisesAnAlertItsItemShowsTheRepairAndItGoesWhenRepairedAndAnAttackOnMeSoundsTheAlarm()
	{
		EnterMap();
		DatabaseManager.SetSysTime(1000000000L);
		int now = DatabaseManager.SysTime;
		MilitaryDatabase db = DatabaseManager.MilitaryDatabase;
		// A half-repaired fortress (8000 hp) attacked by two players, and a building at full hp: only the first is an alert.
		var hurt = new Dragon.BuildSituationInfo { gfbID = new byte[] { 1 }, sBuildKey = new byte[] { 9 }, iBuildID = 1160201, iX = 120, iY = 130, sAllianceName = "Wolves",
			iBuildStatus = 0, iIsHave = 1, iIsRange = 1, iHpNow = 4000, iBeginTime = now - 100, iEndTime = now + 400 };
		hurt.attacker.Add(Warrior(41, 118, 131));
		hurt.attacker.Add(Warrior(42, 121, 128));
		var whole = new Dragon.BuildSituationInfo { gfbID = new byte[] { 2 }, iBuildID = 1160300, iBuildStatus = 0, iIsHave = 1, iIsRange = 1, iHpNow = 6000 };
		db.WarSituation(null, new List<Dragon.BuildSituationInfo> { hurt, whole });
		Assert.Single(db.MilitaryDic);
		Assert.Equal(1, TrackPointManager.Instance.GetPoint(230));
		Assert.Equal(0, TrackPointManager.Instance.GetPoint(231));
		Dragon.MilitaryData alert = new List<Dragon.MilitaryData>(db.MilitaryDic.Values)[0];
		Assert.Equal(eMilitaryType.AllianceBuild, alert.type);

		// Its item: the two attackers' heads, the plus on the next free place, hp climbing at 8 a second and the time left.
		GameObject go = PoolManager.Instance.GetAtPool("View", "MilitaryAlliBuildItem", UIManager.Instance.GetLayer(UILayer.Pupop));
		go.GetComponent<MilitaryAlliBuildItem>().SetData(ScrollData.Create("MilitaryAlliBuildItem", 600, alert.dataHeight, alert, 0));
		Transform item = go.transform;
		Assert.Equal("(Wolves) AllianceBuild_1160200", item.Find("Top/Label_gname").GetComponent<UILabel>().text);
		Assert.Equal("(120,130)", item.Find("Top/Label_buildPos").GetComponent<UILabel>().text);
		Assert.Equal(new[] { true, true, false, false, false }, new[] { 1, 2, 3, 4, 5 }.Select(i => item.Find("Top/users/user" + i).gameObject.activeSelf));
		Assert.NotNull(item.Find("Top/users/user2/CommonHeadItem"));
		Assert.Equal(item.Find("Top/users/user3").position, item.Find("Top/Btn_Plus").position);
		Assert.Equal(4800f / 8000f, item.Find("Bottom/Spr_ProgressBg").GetComponent<UISlider>().value, 3);
		Assert.StartsWith("Repairing", item.Find("Bottom/Label_Time").GetComponent<UILabel>().text);
		// Six attackers: the five places take the first five heads.
		for (int i = 0; i < 4; i++) hurt.attacker.Add(Warrior(44 + i, 118, 131));
		go.GetComponent<MilitaryAlliBuildItem>().SetData(ScrollData.Create("MilitaryAlliBuildItem", 600, alert.dataHeight, alert, 0));
		Assert.All(new[] { 1, 2, 3, 4, 5 }, i => Assert.True(item.Find("Top/users/user" + i).gameObject.activeSelf));

		// An attack on my castle sounds the alarm; a situation without attacker is skipped.
		var onMe = new Dragon.WarSituationInfo { gfbID = new byte[] { 3 }, last = 60, all = 120 };
		onMe.attacker.Add(Warrior(43, 90, 90));
		onMe.defencer.Add(Warrior(7, 100, 100));
		var broken = new Dragon.WarSituationInfo { gfbID = new byte[] { 4 }, last = 60, all = 120 };
		broken.defencer.Add(Warrior(7, 100, 100));
		db.WarSituationPush(new List<Dragon.WarSituationInfo> { broken, onMe }, null);
		Assert.True(SoundManager.Instance.IsPlaying("sfx_alarm"));

		// Repaired past its full hp: the item drops the alert and the red dot goes.
		DatabaseManager.SetSysTime((now + 401) * 1000L);
		Frames(31);
		Assert.Empty(db.MilitaryDic);
		Assert.Equal(0, TrackPointManager.Instance.GetPoint(230));
		PoolManager.Instance.AddToPool("MilitaryAlliBuildItem", go);
	}

	// A press and release of the mouse on the object, as the scene's camera sees it.
	static void ClickOn(Transform tf)
	{
		Input.mousePosition = Global.MainCamera.WorldToScreenPoint(tf.position);
		Input.SetMouseButton(0, true);
		PlayerLoop.RunFrame(0.1f);
		Input.SetMouseButton(0, false);
		PlayerLoop.RunFrame(0.1f);
	}

	[Fact]
	public void TheServerGlobePagesTheServersInTheWorldMapDrawsTheirCastlesAndChangingServerRestarts()
	{
		var server = new GameServer.Server();
		try
		{
			TestHost.LogIn(server);
			ServerListDatabase db = DatabaseManager.ServerListDatabase;
			Global.sceneFSM.State = SceneState.ServerList;
			Assert.True(TestHost.RunUntil(() => PlayerLoop.ActiveScene == "ServerList" && db.GetServerData(3) != null));
			Assert.Equal(3, db.serverCount);
			Assert.True(db.GetServerData(1).IsOwnPlayer);
			Assert.Equal("Rex", db.GetServerData(2).kingName);
			Assert.Equal(ServerState.FULL, db.GetServerData(3).serverState);
			// A marker for each server on the globe, named with its king where it has one.
			TestHost.RunUntil(() => false, 0.1f, 5);
			Transform dots = GameObject.Find("Main").transform.Find("SceneLand/DotPosition");
			Assert.All(new[] { 1, 2, 3 }, i => Assert.True(dots.Find("serverId_" + i).gameObject.activeInHierarchy));
			var tags = UIManager.Instance.GetLayer(UILayer.Scene).GetComponentsInChildren<UILabel>().Select(l => l.text).ToList();
			Assert.Contains("Kingdom #1", tags);
			Assert.Contains("Rex#2", tags);
			// A click on a full server where I have no character is refused with a tip, a click on its neighbour is not.
			ClickOn(dots.Find("serverId_2"));
			Assert.False(UIManager.Instance.IsShow("TipView"));
			ClickOn(dots.Find("serverId_3"));
			Assert.Equal("This kingdom is full.", GameObject.Find("TipView").transform.Find("Center/Label").GetComponent<UILabel>().text);
			// Leaving the globe clears the list; with a page fetched again on the map, the world map draws a castle per server.
			Global.sceneFSM.State = SceneState.Map;
			Assert.True(TestHost.RunUntil(() => PlayerLoop.ActiveScene == "Map" && !ChangeSceneManager.instance.isChange));
			Assert.Null(db.GetServerData(1));
			db.PlayerQueryServerRequest(1);
			Assert.True(TestHost.RunUntil(() => db.GetServerData(3) != null));
			Global.sceneFSM.State = SceneState.WorldMap;
			Assert.True(TestHost.RunUntil(() => PlayerLoop.ActiveScene == "WorldMap" && !ChangeSceneManager.instance.isChange));
			Assert.Equal(new[] { 1, 2, 3 }, GameObject.Find("Main").GetComponentsInChildren<WorldMapGrid>().Select(g => g.serverData.id).OrderBy(i => i));
			// My own server changes nothing; another one restarts the game to log in there.
			db.ChangeServer(1);
			Assert.NotEqual(0, DatabaseManager.PlayerDatabase.Player.pid);
			// A click on my own server's castle goes home.
			ClickOn(GameObject.Find("Main").GetComponentsInChildren<WorldMapGrid>().Single(g => g.serverData.id == 1).transform);
			Assert.True(TestHost.RunUntil(() => PlayerLoop.ActiveScene.StartsWith("Castle") && !ChangeSceneManager.instance.isChange));
			db.ChangeServer(2);
			Assert.True(TestHost.RunUntil(() => Global.sceneFSM.State == SceneState.Login || PlayerLoop.ActiveScene == "Login"));
		}
		finally { server.Stop(); }
	}
}
