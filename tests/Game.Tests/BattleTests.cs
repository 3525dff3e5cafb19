/*
 * Drives the client's battle code under xUnit in the shared "Engine" collection. Most tests start
 * the client offline, fill the BattleGlobalData singleton with formations, and step BattleService
 * or BattleRecord by fixed 0.02 s updates. They check outcomes, damage numbers, buffs and the bus
 * messages gathered by BusLog. Scene tests enter the battle scene through BattleDatabase, step
 * PlayerLoop, reach EmbattleMgr and its private methods by reflection, and then exit the scene.
 * BattleServerTests instead logs in to GameServer.Server and places troops with messages; each
 * test gets a fresh server, and Dispose closes the client and stops the server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using slg.protocol;
using UnityEngine;
using Xunit;

// The battle: simulation, record and replay, display, scene entry and exit, troop placement, PVE round trip.
[Collection("Engine")]
public class BattleTests
{
	// The client up to its loaded configs (no server on port 1), the battle data emptied.
	static void StartClient()
	{
		// BattleGlobalData is a singleton that keeps its formations and buildings between tests,
		// so it is emptied once the client is up.
		TestHost.StartOffline();
		BattleGlobalData.Instance.Clear();
	}

	/// <summary>
	/// The position is the value SBattleGridUtils.P2V makes from the placement cell (gridH, gridV);
	/// count is the troop count of the formation.
	/// </summary>
	static FormationDetailDTO Army(int configId, int count, int gridH, int gridV) => new FormationDetailDTO
	{
		formation = new FormationDTO { formationId = 2, type = UnitType.UNIT_TYPE_ARMY, configId = configId, count = count, position = SBattleGridUtils.P2V(gridH, gridV) },
		level = 1,
	};

	// Runs the service on the fixed step until its end callback, as BattleLogic.FixedUpdate does.
	static BattleEndStatData Simulate(List<FormationDetailDTO> left, int monsterTroop, BattlePVPBuilding wall = null)
	{
		// Emptied on every call because one test may simulate several battles, and each must start
		// with only the formations given here.
		BattleGlobalData.Instance.Clear();
		// The left side comes from the list; the right side is the monster troop named by its
		// config id, set with false.
		BattleGlobalData.Instance.SetActorFormation(left, true);
		BattleGlobalData.Instance.SetPVEMonsterConfigId(monsterTroop, false);
		if (wall != null) BattleGlobalData.Instance.SetDefenseBuilding(wall);
		var service = new BattleService();
		service.Init(new SteerParams());
		// Nullable so the loop below can tell a finished battle apart; the callback given to
		// InitBattle fills it.
		BattleEndStatData? end = null;
		service.InitBattle(BattleGlobalData.Instance, new BattleStartData(), d => end = d);
		service.BattleStart();
		// At most 5000 steps of 0.02 s, which is 100 s of battle time, stopping as soon as the end
		// callback has fired; a battle still running after that fails the NotNull check.
		for (int i = 0; i < 100 * 50 && end == null; i++) service.OnUpdate(0.02f);
		Assert.NotNull(end);
		return end.Value;
	}

	// Every battle message on the bus, in order: its id and its content.
	class BusLog : IMessage
	{
		/// <summary>
		/// Only these ids are logged: the constructor registers the log for each of them on the
		/// Message bus and Stop removes it from each, so messages with other ids never reach
		/// Events.
		/// </summary>
		public static readonly int[] Ids = { 5001, 5002, 5003, 5004, 5005, 5006, 5201, 5202, 5203, 5231, 5400, 5401, 5402, 5403, 5404, 5405, 5406, 5410, 5411, 5420, 5500, 5600 };
		public readonly List<string> Events = new List<string>();
		public BusLog() { foreach (int id in Ids) Message.Instance.Add(id, this); }
		public void Stop() { foreach (int id in Ids) Message.Instance.Remove(id, this); }
		public void RecvMsg(int cmd, params object[] data)
		{
			// Only the last argument of a message is kept. Protobuf messages are serialized to
			// base64 so two runs compare by content; other values compare by their ToString.
			object m = data[data.Length - 1];
			Events.Add(cmd + ":" + (m is ProtoBuf.IExtensible ? Convert.ToBase64String(ShareUtils.Serialize(m)) : m.ToString()));
		}
	}

	[Fact]
	public void AReplayedRecordSendsTheSameEventsAsTheLiveBattle()
	{
		StartClient();
		var live = new BusLog();
		// The live battle: two left armies of 30 troops against monster troop 410901, with every
		// bus message logged.
		BattleEndStatData end = Simulate(new List<FormationDetailDTO> { Army(1020101, 30, 8, 10), Army(1020201, 30, 12, 10) }, 410901);
		live.Stop();
		// Both ids must appear in the live log, so the equality check at the end cannot pass on
		// two logs that lack the battle's events.
		Assert.Contains(live.Events, e => e.StartsWith("5201:"));
		Assert.Contains(live.Events, e => e.StartsWith("5003:"));

		var replay = new BusLog();
		bool? replayWin = null;
		var record = new BattleRecord();
		// The record comes from the live battle's end data, and the callback receives the replay's
		// win flag.
		record.InitBattle(end.battleRecord, w => replayWin = w);
		// BattleLogic starts the replay on BattleMsgCMD.BattleStart.
		typeof(BattleRecord).GetMethod("BattleStart", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(record, null);
		while (replayWin == null && replay.Events.Count < live.Events.Count) record.OnUpdate(0.02f);
		replay.Stop();
		Assert.Equal(end.isWin, replayWin);
		// The whole ordered message sequence, contents included, must match the live one.
		Assert.Equal(live.Events, replay.Events);
	}

	[Fact]
	public void TwoArmiesFightToTheSameEndEveryRunAndMoreTroopsWin()
	{
		StartClient();
		var weak = new List<FormationDetailDTO> { Army(1020101, 5, 8, 10) };
		// The same weak army of 5 troops fought twice; the two battle records must serialize to
		// identical bytes.
		BattleEndStatData a = Simulate(weak, 410901), b = Simulate(weak, 410901);
		Assert.False(a.isWin);
		Assert.Equal(Convert.ToBase64String(ShareUtils.Serialize(a.battleRecord)), Convert.ToBase64String(ShareUtils.Serialize(b.battleRecord)));
		var strong = new List<FormationDetailDTO> { Army(1020101, 60, 8, 10), Army(1020201, 60, 12, 10) };
		Assert.True(Simulate(strong, 410901).isWin);
		// With a wall the battle ends only when the wall falls; its towers shoot meanwhile.
		var wall = new BattlePVPBuilding { wallHP = 30, tower1 = new BattlePVPTower { buildingId = 1, ammoAmount = 20, atk = 3 }, tower2 = new BattlePVPTower { buildingId = 2, ammoAmount = 20, atk = 3 } };
		// The wall has 30 hp and two towers of attack 3 with 20 ammunition each; the strong side
		// still wins, and the record's resources name the wall.
		BattleEndStatData walled = Simulate(strong, 410901, wall);
		Assert.True(walled.isWin);
		Assert.Contains("BattleBuildingWall1", walled.battleRecord.resources);
		// The same wall object is passed again with both towers raised to attack 20, and the same
		// strong army now loses.
		wall.tower1.atk = wall.tower2.atk = 20;
		Assert.False(Simulate(strong, 410901, wall).isWin);
	}

	/// <summary>
	/// A hero formation with formationId 1, one unit, two level 1 skills and an addition of type
	/// NUM with abs 30.
	/// </summary>
	static FormationDetailDTO Hero(int gridH, int gridV) => new FormationDetailDTO
	{
		formation = new FormationDTO { formationId = 1, type = UnitType.UNIT_TYPE_HERO, configId = 1030001, count = 1, position = SBattleGridUtils.P2V(gridH, gridV) },
		level = 1, color = 1,
		skillList = { new HeroSkillDTO { id = 1300011, level = 1 }, new HeroSkillDTO { id = 1300012, level = 1 } },
		additions = { new AdditionDTO { type = AdditionType.NUM, abs = 30 } },
	};

	// Both sides placed from the players' formations, as a test battle does; nothing moved yet.
	static BattleService Place(List<FormationDetailDTO> left, List<FormationDetailDTO> right)
	{
		// Unlike Simulate, both sides come from player formations. BattleStart is not called, so a
		// caller can inspect the units before starting.
		BattleGlobalData.Instance.Clear();
		BattleGlobalData.Instance.SetActorFormation(left, true);
		BattleGlobalData.Instance.SetActorFormation(right, false);
		var service = new BattleService();
		service.Init(new SteerParams());
		// The end callback is empty; these tests read units and services directly.
		service.InitBattle(BattleGlobalData.Instance, new BattleStartData(), d => { });
		return service;
	}

	[Fact]
	public void HeroSkillsBuffsAndBulletsActInABattle()
	{
		StartClient();
		var bus = new BusLog();
		BattleService service = Place(new List<FormationDetailDTO> { Hero(10, 12), Army(1020201, 30, 6, 10) }, new List<FormationDetailDTO> { Army(1020101, 30, 8, 10), Army(1020101, 30, 12, 10) });
		// The hero is the first formation in the list, and the test reads it as LeftUnitList[0].
		UnitBase hero = service.LeftUnitList[0];
		service.BattleStart();
		// The Start-triggered skill puts its stacking attack buff on the hero.
		Assert.Equal(1, hero.BuffMgr.GetBuffNumber(1300101));
		// One stack at level 1 raises the rate from 1.0 to 1.1.
		Assert.Equal(1.1, hero.AttackDamageRate, 6);
		bool stunned = false;
		// At most 3000 steps (60 s), or until the battle is over; the stun is checked on every
		// right unit after every step, because it wears off.
		for (int i = 0; i < 3000 && !service.isBattleOver; i++)
		{
			service.OnUpdate(0.02f);
			foreach (UnitBase u in service.RightUnitList) stunned |= u.GetUnitState() == UnitState.Dizziness;
		}
		bus.Stop();
		Assert.True(stunned);
		// Both 5201 and 5202 must appear on the bus during the fight.
		Assert.Contains(bus.Events, e => e.StartsWith("5201:"));
		Assert.Contains(bus.Events, e => e.StartsWith("5202:"));
	}

	[Fact]
	public void DamageIsCutByDefenceUpToThreeQuartersAndByTheCounterRateAndCureStopsAtMaxLife()
	{
		StartClient();
		// Two formations of 25 troops at the same cell on opposite sides.
		BattleService service = Place(new List<FormationDetailDTO> { Army(1020101, 25, 8, 10) }, new List<FormationDetailDTO> { Army(1020201, 25, 8, 10) });
		UnitBase infantry = service.LeftUnitList[0], archer = service.RightUnitList[0];
		Assert.Equal(500, infantry.MaxLife, 6);
		// 125 against defence 40 keeps 125/165 of it; archers deal 0.8 to infantry.
		service.DamageCalcLogic.ComputeSingleDamage(archer.Id, infantry.Id, archer.ConfigId, 125, 1, eUnitTeam.Right, TargetType.Both);
		// Worked: 125 × 125 / 165 = 94.697, times the 0.8 counter rate gives 75.758, so life drops
		// from 500 to 424.242.
		Assert.Equal(500 - 125 * 125 / 165.0 * 0.8, infantry.CurrentLife, 6);
		double before = infantry.CurrentLife;
		// 10 against 40 would keep a fifth; the cut stops at 75%.
		service.DamageCalcLogic.ComputeSingleDamage(archer.Id, infantry.Id, 0, 10, 1, eUnitTeam.Right, TargetType.Both);
		// Config id 0 is passed, so no counter rate applies; 10 against defence 40 would keep 10 ×
		// 10 / 50 = 2, but only 75% can be cut, so 2.5 lands.
		Assert.Equal(before - 2.5, infantry.CurrentLife, 6);
		// A cure of 20 with factor 2 restores 40.
		service.DamageCalcLogic.ComputeSingleCure(infantry.Id, 20, 2, eUnitTeam.Left, TargetType.Both);
		Assert.Equal(before - 2.5 + 40, infantry.CurrentLife, 6);
		// A cure of 1000 is capped at MaxLife, 500.
		service.DamageCalcLogic.ComputeSingleCure(infantry.Id, 1000, 1, eUnitTeam.Left, TargetType.Both);
		Assert.Equal(500, infantry.CurrentLife, 6);
	}

	[Fact]
	public void AMonsterTroopsAttackTakesItsAttackBonusNotItsHpBonus()
	{
		StartClient();
		var monster = new FormationDetailDTO
		{
			formation = new FormationDTO { formationId = 2, type = UnitType.UNIT_TYPE_MONSTER_ARMY, configId = 1020101, count = 25, position = SBattleGridUtils.P2V(8, 10) },
			level = 1,
			additions = { new AdditionDTO { type = AdditionType.ATK, abs = 7 }, new AdditionDTO { type = AdditionType.HP, abs = 100 } },
		};
		BattleService service = Place(new List<FormationDetailDTO> { Army(1020201, 25, 8, 10) }, new List<FormationDetailDTO> { monster });
		UnitBase unit = service.RightUnitList[0];
		Assert.IsType<MonsterArmyUnit>(unit);
		// Worked: the config damage plus the ATK addition of 7, times globalArmyAtkPara, is the
		// unit's attack.
		Assert.Equal((BattleConfigStore.Instance.GetArmyConfig(1020101).damage + 7) * UnitBase.globalArmyAtkPara, unit.Atk, 6);
	}

	[Fact]
	public void TowerKillsCountTroopsAsAShareOfMaxLife()
	{
		StartClient();
		// Built by hand because this battle has only a left army and the defence building, with no
		// right formations.
		BattleGlobalData.Instance.Clear();
		BattleGlobalData.Instance.SetActorFormation(new List<FormationDetailDTO> { Army(1020101, 25, 8, 10) }, true);
		BattleGlobalData.Instance.SetDefenseBuilding(new BattlePVPBuilding { wallHP = 30, tower1 = new BattlePVPTower { buildingId = 1, ammoAmount = 20, atk = 3 }, tower2 = new BattlePVPTower { buildingId = 2, ammoAmount = 20, atk = 3 } });
		var service = new BattleService();
		service.Init(new SteerParams());
		service.InitBattle(BattleGlobalData.Instance, new BattleStartData(), d => { });
		UnitBase infantry = service.LeftUnitList[0];
		// The building at index 1 of BuildingList is the attacker here.
		BuildingUnit tower = service.BuildingList[1];
		// 25 troops of 100 hp make 500 life (100 x sqrt 25); a blow that takes it all kills all 25.
		Assert.Equal(500, infantry.MaxLife, 6);
		// 1000000 damage is far beyond the 500 life, so the whole formation dies.
		service.DamageCalcLogic.ComputeSingleDamage(tower.Id, infantry.Id, 0, 1000000, 1, eUnitTeam.Right, TargetType.Both);
		Assert.True(infantry.CurrentLife <= 0);
		Assert.Equal(25, service.StatisticsData.TowerKills);
	}

	[Fact]
	public void BuffsStackRefreshStunAndExpire()
	{
		StartClient();
		BattleService service = Place(new List<FormationDetailDTO> { Army(1020101, 25, 8, 10) }, new List<FormationDetailDTO> { Army(1020201, 25, 8, 10) });
		// The battle is started before buffs are added, as in a running battle.
		service.BattleStart();
		UnitBase unit = service.LeftUnitList[0];
		BuffConfig atk = BattleConfigStore.Instance.GetBuffConfig(1300101), stun = BattleConfigStore.Instance.GetBuffConfig(1300102);
		// Level 2 attack buff; four seconds of buff updates pass before the same buff is added
		// again.
		unit.BuffMgr.AddBuff(atk, 2, eUnitTeam.Left, 1, 1, unit.Id, 0, 0);
		for (int i = 0; i < 4; i++) unit.OnUpdateBuff(1f);
		unit.BuffMgr.AddBuff(atk, 2, eUnitTeam.Left, 1, 1, unit.Id, 0, 0);
		// Two stacks of level 2 (2000 each); the second add restarted the 5 s.
		Assert.Equal(2, unit.BuffMgr.GetBuffNumber(1300101));
		// Worked: 1.0 + 2 stacks × 0.2 = 1.4.
		Assert.Equal(1.4, unit.AttackDamageRate, 6);
		unit.BuffMgr.AddBuff(stun, 1, eUnitTeam.Right, 1, 1, 0, 0, 0);
		Assert.Equal(UnitState.Dizziness, unit.GetUnitState());
		// Three seconds later the stun is gone, while the attack stacks, refreshed three seconds
		// ago, still hold 1.4.
		for (int i = 0; i < 3; i++) unit.OnUpdateBuff(1f);
		Assert.False(unit.BuffMgr.IsHaveBuff(eBuffType.Dizziness));
		Assert.Equal(1.4, unit.AttackDamageRate, 6);
		// Six seconds after the refresh the attack buff has lapsed and the rate is back to 1.0.
		for (int i = 0; i < 3; i++) unit.OnUpdateBuff(1f);
		Assert.Equal(1.0, unit.AttackDamageRate, 6);
		// An army summoned in battle joins its side on the next update.
		unit.CallArmyUnit(1020101, 1, 10, unit.Position);
		service.OnUpdate(0.02f);
		// The summoned army is appended at the end of the left list and counts as one called unit
		// for its owner.
		Assert.IsType<ArmyUnit>(service.LeftUnitList[service.LeftUnitList.Count - 1]);
		Assert.Equal(1, service.GetCallUnitNumberForOwner(unit.Id, eUnitTeam.Left));
	}

	[Fact]
	public void TheWayTargetIsTheNearestEnemy()
	{
		StartClient();
		// One left army at cell (10, 10) against right armies at (10, 10), (10, 20) and (2, 20).
		BattleService service = Place(new List<FormationDetailDTO> { Army(1020101, 25, 10, 10) }, new List<FormationDetailDTO> { Army(1020101, 25, 10, 10), Army(1020101, 25, 10, 20), Army(1020101, 25, 2, 20) });
		// FindPathTarget must return the second right formation, the one placed at (10, 20).
		Assert.Same(service.RightUnitList[1], service.TargetFindingMgr.FindPathTarget(service.LeftUnitList[0], TargetType.Both));
	}

	[Fact]
	public void EnterTheBattleSceneAndLeaveToTheStateBefore()
	{
		StartClient();
		// The scene state before entry is saved so the exit can return to it.
		int before = Global.sceneFSM.State;
		DatabaseManager.BattleDatabase.EnterBattleScene(BattleSceneType.TestBattle, true);
		// 60 frames of 1/30 s, two seconds, let the scene load.
		PlayerLoop.Run(60, 1f / 30);
		Assert.Equal(SceneState.Battle, Global.sceneFSM.State);
		Assert.Equal("Battle", PlayerLoop.ActiveScene);
		Assert.NotNull(GameObject.Find("Main").GetComponent<BattleScene>());
		DatabaseManager.BattleDatabase.ExitBattleScene(before);
		PlayerLoop.Run(60, 1f / 30);
		Assert.Equal(before, Global.sceneFSM.State);
	}

	[Fact]
	public void AReportNotCachedIsDownloadedAndReplayedInTheBattleSceneToTheSameEnd()
	{
		StartClient();
		// A hero against the monsters that the troops-against-monsters test fights, behind a wall.
		var wall = new BattlePVPBuilding { wallHP = 30, tower1 = new BattlePVPTower { buildingId = 1, ammoAmount = 20, atk = 3 }, tower2 = new BattlePVPTower { buildingId = 2, ammoAmount = 20, atk = 3 } };
		// Must be a win, because the replay later waits for the broken wall.
		BattleEndStatData end = Simulate(new List<FormationDetailDTO> { Hero(10, 12), Army(1020101, 60, 8, 10), Army(1020201, 60, 12, 10) }, 410905, wall);
		Assert.True(end.isWin);
		// The report server's answer: the record, deflated.
		string report = Path.Combine(Host.WebFolder, "report", "78");
		Directory.CreateDirectory(Path.GetDirectoryName(report));
		using (var file = File.Create(report))
		using (var deflate = new System.IO.Compression.DeflateStream(file, System.IO.Compression.CompressionMode.Compress))
			ProtoBuf.Serializer.Serialize(deflate, end.battleRecord);
		string cache = FileUtils.PersistentDataPath("BattleRecord/BattleRecord78");
		// The cached copy is deleted so the record must be downloaded.
		if (File.Exists(cache)) File.Delete(cache);

		DatabaseManager.BattleDatabase.PlayBattleRecord(BattleSceneType.Normal, 78, 0, BattleUtils.BattleVersion, eUnitTeam.Left, 78);
		// Waits up to 600 frames for the battle scene's BattleScene component.
		Assert.True(TestHost.RunUntil(() => GameObject.Find("Main")?.GetComponent<BattleScene>() != null, 1f / 30, 600));
		PlayerLoop.Run(30, 1f / 30);
		// The downloaded record is written to the persistent cache.
		Assert.True(File.Exists(cache));
		Transform main = GameObject.Find("Main").transform, armies = main.Find("ArmyContainer");
		Assert.True(main.Find("SceneLand/Battle sence_1_wall").gameObject.activeSelf);
		// Three groups a side, the wall and its two towers.
		Assert.Equal(9, armies.childCount);
		// The playback view starts the replay. It ends as the battle did: won, so the wall is broken, and the dead groups
		// are gone (the wall and towers stay).
		Message.Instance.Send(BattleMsgCMD.BattleStart);
		// Worked: with 2 formations left alive, the container must end with 2 + 3 children (the
		// wall and its two towers).
		int survivors = end.leftFormations.FindAll(f => f.number > 0).Count + end.rightFormations.FindAll(f => f.number > 0).Count;
		// Waits up to 3600 frames of 1/30 s, 120 s, for the broken wall and the survivor count.
		Assert.True(TestHost.RunUntil(() => main.Find("SceneLand/Battle sence_1_wall_broken").gameObject.activeSelf && armies.childCount == survivors + 3, 1f / 30, 30 * 120));
		Assert.InRange(survivors, 1, 5);
		Assert.Equal(SceneState.Battle, Global.sceneFSM.State);
		// The scene is left to Login so the next test starts outside the battle.
		DatabaseManager.BattleDatabase.ExitBattleScene(SceneState.Login);
		PlayerLoop.Run(60, 1f / 30);
	}

	/// <summary>
	/// Invokes an instance method by name, public or not, returning its result. GetMethod without
	/// argument types throws if the name is overloaded.
	/// </summary>
	static object Call(object target, string method, params object[] args) =>
		target.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).Invoke(target, args);

	// The placement cells shown and how many of them are red.
	static (int shown, int red) Cells(Transform container)
	{
		// Counts active sprites named EmbattleCell under the container; a cell counts as red only
		// with red exactly 1 and green exactly 0.
		int shown = 0, red = 0;
		foreach (SpriteRenderer cell in container.GetComponentsInChildren<SpriteRenderer>())
		{
			if (cell.name != "EmbattleCell" || !cell.gameObject.activeSelf) continue;
			shown++;
			if (cell.color.r == 1 && cell.color.g == 0) red++;
		}
		return (shown, red);
	}

	static void Drag(EmbattleMgr mgr, int fromX, int fromY, int toX, int toY, bool release)
	{
		// Grid cells are turned into world positions; the formation at the start cell is pressed,
		// then dragged over the target without releasing unless asked.
		CBattleGridUtils.PlaceGridToPos(fromX, fromY, out float fx, out float fy);
		CBattleGridUtils.PlaceGridToPos(toX, toY, out float tx, out float ty);
		Call(mgr, "SetMouseDown", fromX, fromY, fx, fy, false);
		Call(mgr, "ShowDragFormation", tx, ty, false);
		if (release) Call(mgr, "MoveEndUp", tx, ty);
	}

	static void Release(EmbattleMgr mgr, int x, int y)
	{
		// A drop at the cell's position, ending a drag started earlier.
		CBattleGridUtils.PlaceGridToPos(x, y, out float px, out float py);
		Call(mgr, "MoveEndUp", px, py);
	}

	[Fact]
	public void TroopsArePlacedBeforeTheBattleAndADropOnAnotherOrOffTheGridIsRedAndRefused()
	{
		StartClient();
		// The trained army types, as training reports them, are loaded with the scene.
		TrainShare.SetHaveUnitType(1020101);
		TrainShare.SetHaveUnitType(1020201);
		int before = Global.sceneFSM.State;
		DatabaseManager.BattleDatabase.EnterBattleScene(BattleSceneType.TestBattle, true);
		PlayerLoop.Run(60, 1f / 30);
		// The placement manager is a private field of the scene's BattleScene, read by reflection.
		var mgr = (EmbattleMgr)typeof(BattleScene).GetField("embattleMgr", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(GameObject.Find("Main").GetComponent<BattleScene>());
		Assert.True(mgr.isEmbattled);
		// The placement view adds an army at a cell and one where there is room (archers prefer row 2).
		Message.Instance.Send(MsgCMD.AddConfirmEmbattleData, (int)eUnitType.Army, 1020101, 2, 30, SBattleGridUtils.P2V(4, 2), 1, 1, null);
		Message.Instance.Send(MsgCMD.AddRandomEmbattleData, true, (int)eUnitType.Army, 1020201, 2, 30, 1, 1, null);
		// Four cells shown and none red.
		Assert.Equal((4, 0), Cells(mgr.embattleContainer));
		// The archers (selected, at 9,2) dragged onto the infantry: the shared cell turns red; dropped there they stay.
		Drag(mgr, 9, 2, 5, 2, false);
		Assert.Equal(1, Cells(mgr.embattleContainer).red);
		// The drop onto the infantry is refused: the cells are back to four with none red, and the
		// archers are still found at (9, 2).
		Release(mgr, 5, 2);
		Assert.Equal((4, 0), Cells(mgr.embattleContainer));
		Assert.NotNull(Call(mgr, "CheckHaveFormation", 9, 2));
		// Half off the right edge: the cell outside is red, and the drop is refused too.
		Drag(mgr, 9, 2, 19, 2, false);
		// Five cells shown, one of them red.
		Assert.Equal((5, 1), Cells(mgr.embattleContainer));
		Release(mgr, 19, 2);
		Assert.Equal((4, 0), Cells(mgr.embattleContainer));
		// A drop on free cells moves them.
		Drag(mgr, 9, 2, 9, 6, true);
		// After the drop at (9, 6) nothing is left at (9, 2), and CheckHaveFormation at (10, 6)
		// finds the archers.
		Assert.Null(Call(mgr, "CheckHaveFormation", 9, 2));
		Assert.NotNull(Call(mgr, "CheckHaveFormation", 10, 6));
		Assert.Equal((4, 0), Cells(mgr.embattleContainer));
		DatabaseManager.BattleDatabase.ExitBattleScene(before);
		PlayerLoop.Run(60, 1f / 30);
	}

	[Fact]
	public void RowPlacementKeepsTheChosenRowWhenItsFirstColumnIsTaken()
	{
		StartClient();
		TrainShare.SetHaveUnitType(1020101);
		int before = Global.sceneFSM.State;
		DatabaseManager.BattleDatabase.EnterBattleScene(BattleSceneType.TestBattle, true);
		PlayerLoop.Run(60, 1f / 30);
		var mgr = (EmbattleMgr)typeof(BattleScene).GetField("embattleMgr", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(GameObject.Find("Main").GetComponent<BattleScene>());
		// Infantry placed at column 0 of row 5, the first column of the row chosen next.
		Message.Instance.Send(MsgCMD.AddConfirmEmbattleData, (int)eUnitType.Army, 1020101, 2, 30, SBattleGridUtils.P2V(0, 5), 1, 1, null);
		// Row 5 is chosen for the row placement; the call returns true.
		Assert.True(LuaUtils.AddRowFormation(2, 2, 5));
		Message.Instance.Send(MsgCMD.AddRowEmbattleData, true, (int)eUnitType.Army, 1020101, 2, 30, 1, 1, null);
		// The row add still lands in row 5, at column 9.
		Assert.NotNull(Call(mgr, "CheckHaveFormation", 9, 5));
		DatabaseManager.BattleDatabase.ExitBattleScene(before);
		PlayerLoop.Run(60, 1f / 30);
	}
}

// The battle against castle monsters through the game server stand-in.
public class BattleServerTests : IDisposable
{
	/// <summary>
	/// xUnit makes a new instance per test, so each test gets its own server, and Dispose runs
	/// after it.
	/// </summary>
	readonly GameServer.Server server = new GameServer.Server();

	public void Dispose()
	{
		Client.Instance.Close();
		server.Stop();
	}

	[Fact]
	public void TroopsPlacedAgainstMonstersGoToTheServerAndTheBattleItAnswersIsFoughtToTheEnd()
	{
		// LogIn connects the client to this server.
		TestHost.LogIn(server);
		TrainShare.SetHaveUnitType(1020101);
		TrainShare.SetHaveUnitType(1020201);
		// The monsters: a hero, a monster hero whose bullets bounce, and a mech.
		DatabaseManager.BattleDatabase.SetNpcTroopFormation(410905);
		DatabaseManager.BattleDatabase.EnterBattleScene(BattleSceneType.TestMonster, false);
		Assert.True(TestHost.RunUntil(() => GameObject.Find("Main")?.GetComponent<BattleScene>() != null));
		PlayerLoop.Run(10, 0.1f);
		var started = new List<object[]>();
		// Records the data of each start-fight result message into started.
		var startLog = new MessageLog(MsgCMD.StartFightResoult, started);
		// Nothing placed: the view is told no position was chosen.
		Message.Instance.Send(MsgCMD.StartFight);
		// With nothing placed, the answer comes at once and is false.
		Assert.False((bool)started[0][0]);
		// Four armies of 60 troops at four cells of row 10.
		Message.Instance.Send(MsgCMD.AddConfirmEmbattleData, (int)eUnitType.Army, 1020101, 2, 60, SBattleGridUtils.P2V(8, 10), 1, 1, null);
		Message.Instance.Send(MsgCMD.AddConfirmEmbattleData, (int)eUnitType.Army, 1020201, 2, 60, SBattleGridUtils.P2V(12, 10), 1, 1, null);
		Message.Instance.Send(MsgCMD.AddConfirmEmbattleData, (int)eUnitType.Army, 1020101, 2, 60, SBattleGridUtils.P2V(4, 10), 1, 1, null);
		Message.Instance.Send(MsgCMD.AddConfirmEmbattleData, (int)eUnitType.Army, 1020201, 2, 60, SBattleGridUtils.P2V(16, 10), 1, 1, null);
		Message.Instance.Send(MsgCMD.StartFight);
		// The answer starts the battle: placement is closed and the view told so.
		Assert.True(TestHost.RunUntil(() => started.Count == 2));
		Assert.True((bool)started[1][0]);
		// The battle is fought to its end, which the test scene shows as a tip.
		string[] ends = { "攻击方胜利", "防守方胜利" };
		// At most 6000 steps of 0.1 s for the tip to show one of the two end texts; the first of
		// them must be the one shown.
		Assert.True(TestHost.RunUntil(() => UIManager.Instance.IsShow("TipView") && Array.IndexOf(ends, GameObject.Find("TipView").transform.Find("Center/Label").GetComponent<UILabel>().text) >= 0, 0.1f, 6000));
		Assert.Equal(ends[0], GameObject.Find("TipView").transform.Find("Center/Label").GetComponent<UILabel>().text);
		Assert.Equal(SceneState.Battle, Global.sceneFSM.State);
		startLog.Stop();
		// Leaves to the castle and waits until BattleScene is gone.
		DatabaseManager.BattleDatabase.ExitBattleScene(SceneState.Castle);
		Assert.True(TestHost.RunUntil(() => GameObject.Find("Main")?.GetComponent<BattleScene>() == null));
	}

	/// <summary>
	/// Registers on construction for one message id and appends the arguments of each message with
	/// it to the caller's list; Stop unregisters it.
	/// </summary>
	class MessageLog : IMessage
	{
		readonly int id;
		readonly List<object[]> got;
		public MessageLog(int id, List<object[]> got) { this.id = id; this.got = got; Message.Instance.Add(id, this); }
		public void Stop() => Message.Instance.Remove(id, this);
		public void RecvMsg(int cmd, params object[] data) => got.Add(data);
	}
}
