using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Dragon;
using slg.protocol;
using UnityEngine;
using Xunit;
using static TestHost;

// The alliance buildings (the older, Dragon-protocol version), the alliance war map and the war fog, against the
// game server stand-in.
[Collection("Engine")]
public class AllianceTests : IDisposable
{
	readonly GameServer.Server server = new GameServer.Server();

	public void Dispose()
	{
		ConnectServerManager.Instance.ClearData();
		server.Stop();
	}

	GameServer.Player LogIn()
	{
		TestHost.LogIn(server);
		PlayerLoop.RunFrame(0.01f);
		DatabaseManager.AllianceBuildDatabase.Clear();
		Player me = DatabaseManager.PlayerDatabase.Player;
		me.allianceId = 5; me.allianceName = "Wolves";
		return server.World.Players().Single();
	}

	static byte[] Key(string s) => Encoding.UTF8.GetBytes(s);
	static FinanceInfo Res(int type, int value) => new FinanceInfo { type = type, value = value };

	static MarchUser User(long uid, params int[] soldiers)
	{
		var u = new MarchUser { uid = uid, nickname = Key("p" + uid) };
		u.soldier.AddRange(soldiers.Select(n => new BattleSoldier { armyID = 101, armyNum = n }));
		return u;
	}

	[Fact]
	public void TheBuildingDetailComesFromTheServerWithItsTroopsAndRepairHpAndOnlyLeadersDemolish()
	{
		LogIn();
		int now = DatabaseManager.SysTime;
		// A level 1 flag (config id 1160201, 8000 hp) being repaired from 4000 hp over 100 s, 10 s ago.
		var flag = new AllianceBuildInfoAck { sBuildKey = Key("flag1"), iBuildID = 1160201, sAllianceName = "Wolves", iBuildStatus = 0, iIsHave = 1,
			iIsRange = 1, iHpNow = 4000, iBeginTime = now - 10, iEndTime = now + 90, iVolumeNow = 3, iVolumelimit = 10, iCaptainUID = 11, position = 3 };
		flag.marchuserList.AddRange(new[] { User(12, 50, 25), User(11, 100) });
		server.AllianceBuilds["flag1"] = flag;
		Client.Instance.ClientSender.AllianceBuildInfoReq(Key("flag1"));
		Assert.True(TestHost.RunUntil(() => UIManager.Instance.IsShow("AllianceBuildDestailView")));

		AllianceBuildDesData d = DatabaseManager.AllianceBuildDatabase.buildDesData;
		Assert.Equal(eAlliBuildState.Repering, d.state);
		Assert.Equal(8000, d.maxHp);
		Assert.Equal(40f, d.speed);
		// The captain is picked out by uid wherever he stands; everyone's soldiers count.
		Assert.Equal(11, d.captainUser.uid);
		Assert.Equal(12, d.userList.Single().uid);
		Assert.Equal(175, d.armyNum);
		Assert.Equal(3, DatabaseManager.PlayerDatabase.Player.alliancePos);
		Transform view = View("AllianceBuildDestailView", UILayer.Default);
		Assert.StartsWith("Repairing", Text(view, "Top/BuildDesGroup/Label_state"));
		Assert.Equal("Level:1", Text(view, "Top/BuildDesGroup/BuildLevel/Lab_Level"));
		// 4000 + 10 s x 40 of 8000.
		Assert.InRange(view.Find("Top/BuildDesGroup/Spr_ProgressBg").GetComponent<UISlider>().value, 0.55f, 0.56f);

		// Not a leader: the destroy button only tips.
		UICamera.Click(view.Find("Bottom/Btn_Destroy").gameObject);
		Assert.True(UIManager.Instance.IsShow("TipView"));
		Assert.False(UIManager.Instance.IsShow("DialogView"));
		// A leader confirms, the demolish request goes and the view closes.
		DatabaseManager.PlayerDatabase.Player.alliancePos = 1;
		flag.position = 1;
		Client.Instance.ClientSender.AllianceBuildInfoReq(Key("flag1"));
		TestHost.RunUntil(() => false, 0.1f, 5);
		UICamera.Click(view.Find("Bottom/Btn_Destroy").gameObject);
		UICamera.Click(View("DialogView", UILayer.Pupop).Find("Center/Btn0").gameObject);
		Assert.False(UIManager.Instance.IsShow("AllianceBuildDestailView"));
		Assert.True(TestHost.RunUntil(() => !server.AllianceBuilds.ContainsKey("flag1")));

		// An answer for a building without a config opens nothing.
		UIManager.Instance.HideAll();
		byte[] b = Packet.Serialize(new AllianceBuildInfoAck { sBuildKey = Key("x"), iBuildID = 999 });
		Client.Instance.ClientReceiver.AllianceBuildInfoAck(ref b);
		Assert.False(UIManager.Instance.IsShow("AllianceBuildDestailView"));
	}

	[Fact]
	public void BuildingStateAndHpRules()
	{
		LogIn();
		AllianceBuildDatabase db = new AllianceBuildDatabase();
		int now = DatabaseManager.SysTime;
		Assert.Equal(eAlliBuildState.Destroying, db.GetBuildState(-1, 2, 0, 0, 10, 10));
		Assert.Equal(eAlliBuildState.Constructioning, db.GetBuildState(1, 2, 0, 0, 10, 10));
		Assert.Equal(eAlliBuildState.LevelUping, db.GetBuildState(1, 2, 0, 1, 10, 10));
		// Unowned: judged by hp; owned: by the end time.
		Assert.Equal(eAlliBuildState.Complete, db.GetBuildState(0, 0, now + 50, 1, 10, 10));
		Assert.Equal(eAlliBuildState.Repairing, db.GetBuildState(0, 0, 0, 1, 5, 10));
		Assert.Equal(eAlliBuildState.Complete, db.GetBuildState(1, 0, now - 1, 1, 5, 10));
		Assert.Equal(eAlliBuildState.None, db.GetBuildState(1, 1, 0, 1, 5, 10));
		// Rising toward the limit, falling to 0 while destroyed, both clamped; no times: as it is.
		Assert.Equal(550, db.GetCurrentHp(1, 0, 100, 100, 1000, 50));
		Assert.Equal(1000, db.GetCurrentHp(1, 0, 100, 100, 1000, 500));
		Assert.Equal(300, db.GetCurrentHp(-1, 0, 100, 600, 1000, 50));
		Assert.Equal(0, db.GetCurrentHp(-1, 0, 100, 600, 1000, 200));
		Assert.Equal(70, db.GetCurrentHp(1, 0, 0, 70, 1000, 50));
		// The max hp of the config id for status 0/1; none for a level-up in progress.
		Assert.Equal(8000, db.GetMaxHp(1160201, 0));
		Assert.Equal(0, db.GetMaxHp(1160201, 2));

		// The map's list: flags by key, the others one per type; unknown ids are skipped.
		db.SetData(new List<AllianceBuildList> { new AllianceBuildList { sBuildKey = Key("f1"), iBuildID = 1160201 }, new AllianceBuildList { sBuildKey = Key("f2"), iBuildID = 1160200 },
			new AllianceBuildList { sBuildKey = Key("r1"), iBuildID = 1160300 }, new AllianceBuildList { sBuildKey = Key("?"), iBuildID = 42 } });
		Assert.Equal(2, db.GetBuildCount(1160200));
		Assert.Equal(1, db.GetBuildCount(1160300));
		Assert.Equal(0, db.GetBuildCount(1160700));
		Assert.True(db.HasResBuild());
		Assert.Equal(1, db.GetSuperBuid(1160200).config.level);
		Assert.Null(db.IsReConstruct(1160200));
		db.SetData(null);
		Assert.Equal(0, db.GetBuildCount(1160200));
		Assert.False(db.HasResBuild());
		// The warehouse total leaves out negative amounts.
		Assert.Equal(30, db.GetResAllNum(new List<FinanceInfo> { Res(1, 10), Res(2, -5), Res(3, 20) }));
	}

	[Fact]
	public void ConstructFunctionExplainAndWarehouseScreens()
	{
		LogIn();
		AllianceBuildDatabase db = DatabaseManager.AllianceBuildDatabase;
		// The picker offers the entry (level 0) config of each type the parameter lists.
		Assert.Equal(new[] { 1160200, 1160300, 1160700 }, db.firstConfigDict.Keys.OrderBy(k => k));
		UIManager.Instance.Show("AllianceConstructView", db.GetBuildConfig(1160300));
		Transform construct = View("AllianceConstructView", UILayer.Secondary);
		Assert.Equal(LanguageManager.Instance.GetLanguage("AllianceBuild_1160300"), Text(construct, "Top/Title/Label_Title"));
		UICamera.Click(construct.Find("Top/Btn_Back").gameObject);
		Assert.False(UIManager.Instance.IsShow("AllianceConstructView"));

		db.AllianceBuildPlusPush(new AllianceBuildPlusInfo { iBuildID = 1160300, iRangeAll = 10, iRangeNow = 4 });
		UIManager.Instance.Show("AllianceBuildFunctionView", db.GetBuildConfigById(1160201));
		Assert.Equal(LanguageManager.Instance.GetLanguage("AllianceBuild_1160200") + " Lv.1", Text(View("AllianceBuildFunctionView", UILayer.Default), "Top/TitleSprite/TitleLabel"));
		UIManager.Instance.Show("AllianceBuildExplainView");
		UICamera.Click(View("AllianceBuildExplainView", UILayer.Pupop).Find("Center/Btn_Back").gameObject);
		Assert.False(UIManager.Instance.IsShow("AllianceBuildExplainView"));
		// The level-up button sends nothing while no upgrade condition is met.
		UIManager.Instance.Show("AllianceBuildLevelUpView");
		UICamera.Click(View("AllianceBuildLevelUpView", UILayer.Secondary).Find("Center/Btn_LevelUp").gameObject);
		Assert.True(UIManager.Instance.IsShow("AllianceBuildLevelUpView"));

		var depot = new AskAllianceDepotRes { sBuildKey = Key("w1") };
		depot.list.Add(new AllianceDepotOnceInfo { uid = 1, info = { Res(GameServer.Player.Wood, 600), Res(GameServer.Player.Stone, 100) } });
		depot.list.Add(new AllianceDepotOnceInfo { uid = 2, info = { Res(GameServer.Player.Wood, 50) } });
		UIManager.Instance.Show("AllianceWarehouseView", depot);
		Transform house = View("AllianceWarehouseView", UILayer.Default);
		Assert.Equal(LanguageManager.Instance.GetLanguage("AllianceBuild_1160700"), Text(house, "Top/Lab_Title"));
		Assert.Equal("2", Text(house, "Top/BuildDesGroup/Label_PeopleNum"));
		Assert.Equal(GameUtils.GetMoneyNum(750), Text(house, "Top/BuildDesGroup/Label_AllStoreNum"));
		Assert.Equal("Wolves", Text(house, "Top/BuildDesGroup/Label_guildName"));

		// An unfolded row cleared as the view leaves it moves the list to the row after it; one cleared as
		// the list is shown again does no harm.
		ScrollController ctl = house.Find("Top/UIScrollView").GetComponent<ScrollController>();
		List<AllianceWarehouseItem> Rows() => ctl.GetComponentsInChildren<AllianceWarehouseItem>().Where(r => r.gameObject.activeSelf).ToList();
		UICamera.Click(Rows()[0].transform.Find("Btn_Unfold").gameObject);
		for (int u = 3; u <= 40; u++) depot.list.Add(new AllianceDepotOnceInfo { uid = u, info = { Res(GameServer.Player.Wood, 600) } });
		UIManager.Instance.Show("AllianceWarehouseView", depot);
		UICamera.Click(Rows()[3].transform.Find("Btn_Unfold").gameObject);
		ctl.MoveTo(25, false);
		Assert.Equal(4, ctl.FirstIndex);
	}

	[Fact]
	public void StoringIsCappedByTheWarehouseAndTheDailyLimitTakingNeedsStockAndInterestIsDrawnOnce()
	{
		GameServer.Player p = LogIn();
		GameServer.Depot depot = server.DepotOf(p);
		depot.Stock.Add(Res(GameServer.Player.Wood, 600));
		depot.Stock.Add(Res(GameServer.Player.Gold, 0));
		depot.Daily = 250;
		AllianceBuildDatabase db = DatabaseManager.AllianceBuildDatabase;
		db.operate = eWarehouseOperate.Store;
		Client.Instance.ClientSender.AskUserAllianceDepotReq();
		Assert.True(TestHost.RunUntil(() => UIManager.Instance.IsShow("WarehouseOperateView")));
		Transform view = View("WarehouseOperateView", UILayer.Default);
		// Config 10081: 300 a day, 1000 in all. Room: min(1000 - 600, 300 - 250) = 50 for all rows together.
		Assert.Equal(GameUtils.GetMoneyNum(600) + "/" + GameUtils.GetMoneyNum(1000), Text(view, "Top/ResState/Value_AllCount"));
		Assert.Equal("250/300", Text(view, "Top/ResState/Value_TadayCount"));
		Transform rows = view.Find("Top/Info2/UIScrollView/UIGrid");
		Assert.Equal(2, rows.childCount);
		// Nothing chosen: a tip, the view stays.
		UICamera.Click(view.Find("Bottom/Btn").gameObject);
		Assert.True(UIManager.Instance.IsShow("WarehouseOperateView"));
		UISlider wood = rows.GetChild(0).Find("Slider_Bar").GetComponent<UISlider>(), gold = rows.GetChild(1).Find("Slider_Bar").GetComponent<UISlider>();
		wood.value = 0.6f;
		Assert.Equal("30", rows.GetChild(0).Find("Inp_Value").GetComponent<UIInput>().value);
		wood.value = 1f;
		Assert.Equal("50", rows.GetChild(0).Find("Inp_Value").GetComponent<UIInput>().value);
		// The room is used up: the other row springs back to 0.
		gold.value = 1f;
		Assert.Equal("0", rows.GetChild(1).Find("Inp_Value").GetComponent<UIInput>().value);
		Assert.Equal(0f, gold.value);
		Assert.Equal("Btn_blue", view.Find("Bottom/Btn").GetComponent<UISprite>().spriteName);
		UICamera.Click(view.Find("Bottom/Btn").gameObject);
		Assert.False(UIManager.Instance.IsShow("WarehouseOperateView"));

		// Taking from an empty stock is refused with a tip.
		depot.Stock.Clear();
		db.operate = eWarehouseOperate.Take;
		Client.Instance.ClientSender.AskUserAllianceDepotReq();
		Assert.True(TestHost.RunUntil(() => UIManager.Instance.IsShow("TipView")));
		Assert.False(UIManager.Instance.IsShow("WarehouseOperateView"));

		// The interest pushed to the player, shown, then drawn on the server.
		depot.Interest.Add(Res(GameServer.Player.Wood, 30));
		depot.Interest.Add(Res(GameServer.Player.Gold, 20));
		db.WarehouseInterestPush(null);
		db.OpenWarehouseInterestView();
		Assert.False(UIManager.Instance.IsShow("WarehouseInterestView"));
		db.WarehouseInterestPush(depot.Interest.ToList());
		db.OpenWarehouseInterestView();
		Transform interest = View("WarehouseInterestView", UILayer.Pupop);
		Assert.Equal(3, interest.Find("Center/Infos").childCount);
		long wood0 = p.Props[GameServer.Player.Wood], mine = DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.Wood);
		UICamera.Click(interest.Find("Center/Btn_Draw").gameObject);
		Assert.True(TestHost.RunUntil(() => !UIManager.Instance.IsShow("WarehouseInterestView") && DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.Wood) == mine + 30));
		Assert.Equal(wood0 + 30, p.Props[GameServer.Player.Wood]);
		Assert.False(DatabaseManager.BuildingTipDatabase.isWarehouseInterest);
	}
	static WarGridDTO Grid(int x, int y, AllianceWarGridType type, long alliance, long player = 0, bool broken = false) =>
		new WarGridDTO { pos = new PositionDTO { x = x, y = y }, type = (int)type, allianceId = alliance, playerId = player, isBroken = broken };

	static WarMarchDTO WarMarch(long id, long player, int fx, int fy, int tx, int ty, int start, int end, WarMarchState state = WarMarchState.WAR_MARCH_FORWARD) =>
		new WarMarchDTO { marchId = id, playerId = player, from = new PositionDTO { x = fx, y = fy }, to = new PositionDTO { x = tx, y = ty }, startTime = start, endTime = end, state = state };

	static int Active(Transform t) => Enumerable.Range(0, t.childCount).Count(i => t.GetChild(i).gameObject.activeSelf);

	[Fact]
	public void TheWarMapBuildsGridsDoorsAndArmiesFromTheEnterAnswerAndFollowsThePushes()
	{
		LogIn();
		long me = DatabaseManager.PlayerDatabase.Player.pid;
		Global.sceneFSM.State = SceneState.AllianceWarMap;
		Assert.True(TestHost.RunUntil(() => GameObject.Find("Main") != null && GameObject.Find("Main").GetComponent<AllianceWarScene>() != null && !ChangeSceneManager.instance.isChange));
		Assert.Equal("AllianceWar", PlayerLoop.ActiveScene);
		// The server stand-in has no war running: the answer to the enter request is empty.
		Assert.True(TestHost.RunUntil(() => DatabaseManager.AllianceWarDatabase.warStatus == WarStatus.NOT_OPEN, 0.1f, 20) && DatabaseManager.AllianceWarDatabase.GetMapDataList().Count == 0);

		int now = DatabaseManager.SysTime;
		var enter = new WarSceneEnterResponse { battleId = 77, status = WarStatus.WAR_READY, remainCount = 3 };
		enter.alliances.AddRange(new[] { new WarAllianceDTO { id = 5, name = "Wolves", score = 10 }, new WarAllianceDTO { id = 6, name = "Bears", score = 20, side = WarSide.RIGHT } });
		enter.players.AddRange(new[] { new WarPlayerDTO { playerId = me, name = "me", allianceId = 5 }, new WarPlayerDTO { playerId = 40, name = "bear", allianceId = 6 } });
		enter.grids.AddRange(new[] { Grid(7, 12, AllianceWarGridType.PLAYER, 5, me), Grid(7, 2, AllianceWarGridType.GATE, 6), Grid(6, 2, AllianceWarGridType.WALL, 6) });
		enter.marches.Add(WarMarch(21, me, 7, 12, 7, 8, now - 50, now + 50));
		byte[] b = Packet.Serialize(enter);
		Client.Instance.ClientReceiver.WarSceneEnterResponse(ref b);
		TestHost.RunUntil(() => false, 0.1f, 10);
		AllianceWarDatabase db = DatabaseManager.AllianceWarDatabase;
		Assert.Equal(("Wolves", "Bears"), (db.myAlliance.name, db.enemyAlliance.name));
		Assert.Equal((7, 12), (db.myPosX, db.myPosY));
		// The camera is on my base.
		int gx, gy;
		HexUtils.WorldToGrid(Global.sceneCtrl.Point.x, Global.sceneCtrl.Point.z, out gx, out gy);
		Assert.Equal((7, 12), (gx, gy));
		Transform main = GameObject.Find("Main").transform, grids = main.Find("GridContainer");
		Assert.Equal(3, Active(grids));
		// The gate's model comes in once loaded, its door closed.
		Transform gate = grids.Find("Grid_7_2");
		Assert.True(FindDeep(gate, "MapAllianceWarDoor1").gameObject.activeSelf);
		Assert.False(FindDeep(gate, "MapAllianceWarDoor2").gameObject.activeSelf);
		// Door decorations stand at both door cells except where a grid is.
		Assert.Equal(1, Active(main.Find("DecorateContainer")));
		Assert.True(main.Find("FloorContainer").childCount > 0);
		// The march's army is half way.
		Transform army = main.Find("ArmyContainer").Find("21");
		float x, z, x2, z2;
		HexUtils.GridToWorld(7, 12, out x, out z);
		HexUtils.GridToWorld(7, 8, out x2, out z2);
		Assert.InRange(army.position.z, (z + z2) / 2 - 0.3f, (z + z2) / 2 + 0.3f);

		// The scripts hand on the update and status pushes: the enemy gate breaks, the scores move.
		var update = new WarUpdatedPush();
		update.alliances.Add(new WarAllianceDTO { id = 5, name = "Wolves", score = 30 });
		update.grids.Add(Grid(7, 2, AllianceWarGridType.GATE, 6, 0, true));
		LuaDBHelper.WarUpdatedPush(Packet.Serialize(update));
		LuaDBHelper.WarStatusChangePush(Packet.Serialize(new WarStatusChangePush { status = WarStatus.WAR_BATTLE, remainCount = 2 }));
		Assert.True(db.isEnemyWallBroken);
		Assert.Equal(30, AllianceWarShare.GetAllianceWarScore(false));
		Assert.Equal((WarStatus.WAR_BATTLE, 2), (db.warStatus, db.remainCount));
		Assert.False(FindDeep(gate, "MapAllianceWarDoor1").gameObject.activeSelf);
		Assert.True(FindDeep(gate, "MapAllianceWarDoor2").gameObject.activeSelf);

		// The server's removal push takes the march and the wall away.
		var del = new WarDeletedPush();
		del.marchIds.Add(21);
		del.grids.Add(new PositionDTO { x = 6, y = 2 });
		server.Push((ushort)53304, del);
		Assert.True(TestHost.RunUntil(() => db.GetMarchData(21) == null, 0.1f, 100));
		TestHost.RunUntil(() => false, 0.1f, 3);
		Assert.Null(main.Find("ArmyContainer").Find("21") is Transform t && t.gameObject.activeSelf ? t : null);
		Assert.Null(grids.Find("Grid_6_2"));
		Assert.NotNull(grids.Find("Grid_7_2"));
	}

	[Fact]
	public void WarRules()
	{
		LogIn();
		AllianceWarDatabase db = new AllianceWarDatabase();
		long me = DatabaseManager.PlayerDatabase.Player.pid;
		int now = DatabaseManager.SysTime;
		var push = new WarUpdatedPush();
		// My own broken gate is no enemy breach.
		push.grids.Add(Grid(7, 19, AllianceWarGridType.GATE, 5, 0, true));
		push.marches.AddRange(new[] { WarMarch(1, me, 0, 0, 4, 0, now - 10, now + 10, WarMarchState.WAR_MARCH_BATTLING), WarMarch(2, 40, 0, 0, 4, 0, now - 30, now - 10),
			WarMarch(3, 40, 0, 0, 4, 0, now - 100, now + 100) });
		db.WarUpdatedPush(push);
		Assert.False(db.isEnemyWallBroken);
		Assert.True(db.IsPlayerInBattle());
		// A battling march stands at its end, a finished one too; unknown ones are ignored on removal.
		float ex, ez;
		HexUtils.GridToWorld(4, 0, out ex, out ez);
		Assert.Equal(ex, db.GetArmyPos(db.GetMarchData(1)).x, 3);
		Assert.Equal(ex, db.GetArmyPos(db.GetMarchData(2)).x, 3);
		// A march under way by time: half way at half time.
		Assert.InRange(db.GetArmyPos(db.GetMarchData(3)).x, ex / 2 - 0.1f, ex / 2 + 0.1f);
		var del = new WarDeletedPush();
		del.marchIds.AddRange(new long[] { 1, 99 });
		db.WarDeletedPush(del);
		Assert.Null(db.GetMarchData(1));
		Assert.False(db.IsPlayerInBattle());
		Assert.Equal(2, db.GetMarchList().Count);
		// Unknown players and cells count as enemies.
		Assert.True(AllianceWarShare.IsEnemyById(12345));
		Assert.True(AllianceWarShare.IsEnemyByPos(1, 1));
	}
	static Transform[] Spots(WarFog fog) => Enumerable.Range(0, fog.transform.childCount).Select(fog.transform.GetChild).Where(t => t.name == "FogSpot").ToArray();
	static Mesh SpotMesh(WarFog fog, int i) => Spots(fog)[i].GetComponent<MeshFilter>().sharedMesh;

	[Fact]
	public void FogSpotsFadeInFollowTheirTargetHighlightAndFadeOutBackToThePool()
	{
		LogIn();
		WarFog.Instance.OnRestartGame();
		WarFog fog = WarFog.Instance;
		Transform a = new GameObject("a").transform, b = new GameObject("b").transform;
		a.position = new Vector3(1, 0, 2);
		int circle = fog.AddSpot(0, a, 2f), rect = fog.AddSpot(0, b, 3f, 4f, 1f);
		Assert.Equal(circle + 1, rect);
		Func<int, int> centre = i => SpotMesh(fog, i).colors32[0].r;
		PlayerLoop.RunFrame(0.03f);
		// A circle of 32 steps (centre, then an inner and outer ring) and a rect with four rounded corners.
		Assert.Equal((67, 288), (SpotMesh(fog, 0).vertices.Length, SpotMesh(fog, 0).triangles.Length));
		Assert.Equal(88, SpotMesh(fog, 1).vertices.Length);
		Assert.Equal(new Vector3(1, 0, 2), Spots(fog)[0].position);
		// Fading in from dark.
		Assert.InRange(centre(0), 1, 100);
		TestHost.RunUntil(() => false, 0.03f, 30);
		Assert.Equal(255, centre(0));
		a.position = new Vector3(5, 0, 5);
		fog.ModifySpot(circle, a, 1f);
		fog.ModifySpot(999, b, 9f);
		PlayerLoop.RunFrame(0.03f);
		Assert.Equal(new Vector3(5, 0, 5), Spots(fog)[0].position);
		Assert.Equal(67, SpotMesh(fog, 0).vertices.Length);
		Assert.Equal(0.5f, SpotMesh(fog, 0).vertices[1].x, 3);

		// A highlight whitens its spot and dims the others; clearing it restores them.
		fog.HighLightSpot(rect);
		PlayerLoop.RunFrame(0.03f);
		Assert.Equal((179, 255), (centre(0), centre(1)));
		fog.ClearHighLightSpot();
		PlayerLoop.RunFrame(0.03f);
		Assert.Equal((255, 255), (centre(0), centre(1)));

		// A removed spot fades out, then its object waits in the pool for the next spot; an unknown id is ignored.
		fog.DelSpot(circle);
		fog.DelSpot(999);
		PlayerLoop.RunFrame(0.03f);
		Assert.True(Spots(fog)[0].gameObject.activeSelf);
		TestHost.RunUntil(() => false, 0.03f, 20);
		Assert.False(Spots(fog)[0].gameObject.activeSelf);
		int again = fog.AddSpot(0, a, 2f);
		Assert.Equal(rect + 1, again);
		Assert.Equal(2, Spots(fog).Length);
		Assert.True(Spots(fog)[0].gameObject.activeSelf);
		fog.OnRestartGame();
	}
}
