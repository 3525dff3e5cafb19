using System;
using System.Collections.Generic;
using slg.protocol;
using UnityEngine;
using Xunit;

// The world map area: the client is brought up by the host with no server behind it; answers are fed to
// ClientReceiver as the socket would hand them over.
[Collection("Engine")]
public class MapTests
{
	static string Checkout([System.Runtime.CompilerServices.CallerFilePath] string file = "")
	{
		return Host.FindCheckout(AppContext.BaseDirectory) ?? Host.FindCheckout(System.IO.Path.GetDirectoryName(file));
	}

	static void Frames(int n) { PlayerLoop.Run(n, 1f / 30); }

	static ClientReceiver Receiver { get { return Client.Instance.ClientReceiver; } }

	static byte[] Bytes(ProtoBuf.IExtensible msg) { return Packet.Serialize(msg); }

	// The client at Login with its player placed at (100,100), then the Map state entered. UIManager is bound
	// to the first UI Root of the process, so the running client is sent back to Login while that root lives.
	static void EnterMap()
	{
		if (Global.sceneFSM == null || UIManager.Instance.GetLayer(UILayer.Tip) == null || !UIManager.Instance.GetLayer(UILayer.Tip).gameObject.activeInHierarchy)
		{
			Host.Start(Checkout(), 1);
			Frames(90);
		}
		else
		{
			Global.sceneFSM.State = SceneState.Login;
			Frames(30);
		}
		DatabaseManager.MapDatabase.Clear();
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

	static Transform FindDeep(Transform t, string name)
	{
		if (t.name == name) return t;
		for (int i = 0; i < t.childCount; i++) { Transform f = FindDeep(t.GetChild(i), name); if (f != null) return f; }
		return null;
	}
}
