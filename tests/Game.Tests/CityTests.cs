/*
 * Tests the client's city: buildings and build queues, timer tasks, resource production, items,
 * shop tables, the castle scene, area unlocks, tower ammunition, era pack downloads, the guide,
 * player properties and red points. CityTests starts the client offline and feeds each server
 * message straight into a ClientReceiver handler as serialized protobuf bytes, with time set at
 * login by a system time push of T0. CityServerTests logs in to GameServer.Server instead, so the
 * client's own requests go out and the answers come back. Most checks read the databases under
 * DatabaseManager; scene tests step PlayerLoop and inspect objects found by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using slg.protocol;
using UnityEngine;
using Xunit;

// The city: the client started by the host with no server; the server's pushes and responses are fed
// through ClientReceiver's handlers as the socket would deliver them.
[Collection("Engine")]
public class CityTests
{
	/// <summary>
	/// In seconds. The time push sends it in milliseconds, while task, protection and reap times
	/// are seconds counted from it.
	/// </summary>
	const long T0 = 1_700_000_000;
	static ClientReceiver R { get { return Client.Instance.ClientReceiver; } }
	static BuildingDatabase Buildings { get { return DatabaseManager.BuildingDatabase; } }
	static BuildQueueDatabase Queues { get { return DatabaseManager.BuildQueueDatabase; } }

	static void Recv(UnitySocket.ProtocolHandler handler, object msg)
	{
		// Serialized first, then handed by ref, as the handler receives bytes from the socket.
		byte[] data = ShareUtils.Serialize(msg);
		handler(ref data);
	}

	// The client up in Login with its configs, then the login pushes of a player with a castle
	// (grid 9101) and a gold mine (grid 9301).
	static void StartCity(long gold = 5000)
	{
		// The databases and the guide are cleared because they outlive a test. The time push comes
		// first, so the later timestamps are judged against T0.
		TestHost.StartOffline();
		DatabaseManager.Clear();
		GuideManager.Instance.Clear();
		Recv(R.SysTimePush, new SysTimePush { currTime = T0 * 1000 });
		var player = new PlayerDataPush { player = new PlayerDTO { playerId = 7, name = "P7", level = 1, levelRewarded = 1, mapGridPosition = new PositionDTO { x = 10, y = 20 }, icon = "1" } };
		// Gold defaults to 5000; wood is 5000 and diamonds 100 in every test.
		player.player.properties.Add(new PropertyDTO { type = (int)eProperty.Gold, value = gold });
		player.player.properties.Add(new PropertyDTO { type = (int)eProperty.Wood, value = 5000 });
		player.player.properties.Add(new PropertyDTO { type = (int)eProperty.Diamond, value = 100 });
		Recv(R.PlayerDataPush, player);
		Recv(R.BuildingListPush, BuildingList(Dto(1, eBuildingType.Castle, 9101, 1), Dto(2, eBuildingType.GoldOre, 9301, 1)));
		Recv(R.UnlockedAreaPush, new UnlockedAreaPush());
	}

	static BuildingDTO Dto(int id, eBuildingType type, int grid, int level, BuildingState state = BuildingState.BUILDING_STATE_IDLE)
	{
		// Buildings are idle unless a state is given.
		return new BuildingDTO { id = id, type = (int)type, gridId = grid, level = level, state = state };
	}

	static BuildingListPush BuildingList(params BuildingDTO[] list)
	{
		var push = new BuildingListPush();
		push.buildings.AddRange(list);
		return push;
	}

	static TimerTaskDTO Task(long id, int buildingId, int seconds)
	{
		// A building task from T0 to T0 + seconds; for example Task(11, 3, 30) ends at T0 + 30 and
		// targets building 3.
		return new TimerTaskDTO { id = id, target = new TimerTaskTargetDTO { type = TimerTaskTargetType.TIMER_TARGET_BUILDING, targetId = buildingId }, startTs = (int)T0, endTs = (int)T0 + seconds, totalTime = seconds };
	}

	static void PushTasks(params TimerTaskDTO[] tasks)
	{
		var push = new TimerTaskListPush();
		push.timerTasks.AddRange(tasks);
		Recv(R.TimerTaskListPush, push);
	}

	static void PushQueues(long normalTask, long vipTask = 0, long vipEnd = 0)
	{
		// Both queues are always pushed. The free queue holds the given task, and the VIP queue
		// its task and end time, where 0 leaves it unbought.
		var push = new BuildingQueuePush();
		push.buildingQueues.Add(new BuildingQueueDTO { type = BuildingQueueType.BUILDING_QUEUE_TYPE_NORMAL, timerTaskId = normalTask });
		push.buildingQueues.Add(new BuildingQueueDTO { type = BuildingQueueType.BUILDING_QUEUE_TYPE_VIP, timerTaskId = vipTask, endTime = vipEnd });
		Recv(R.BuildingQueuePush, push);
	}

	static void EnterCastle()
	{
		// Setting the state starts the castle scene, and 120 frames of 1/30 s, four seconds, let
		// it load.
		Global.sceneFSM.State = SceneState.Castle;
		PlayerLoop.Run(120, 1f / 30);
	}

	[Fact]
	public void ABuildingIsBuiltInTheFreeQueueAndFinishedByItsTimerTask()
	{
		StartCity();
		BuildingConfig wigwam = Buildings.GetBuildConfig(eBuildingType.Wigwam, 1);
		// True means the request was sent; 5000 gold covers the cost.
		Assert.True(Buildings.BuildingBuildRequest(wigwam, wigwam.buildingType, 9201, false));

		// The server's answer: the building at level 1 being built, its timer task and the busy queue.
		Recv(R.BuildingListPush, BuildingList(Dto(3, eBuildingType.Wigwam, 9201, 1, BuildingState.BUILDING_STATE_BUILDING)));
		PushTasks(Task(11, 3, 30));
		PushQueues(11);
		Recv(R.BuildingBuildResponse, new BuildingBuildResponse { buildingId = 3 });
		BuildingData built = Buildings.GetBuildingByGid(9201);
		Assert.Equal((int)T0 + 30, built.endTime);
		Assert.True(built.isPlayBuildingAnim);
		Assert.True(Queues.freeQueue.IsBusy);
		Assert.Equal(3, Queues.freeQueue.buildId);
		Assert.False(Queues.IsIdle);

		// Task completion, then the building's completion, then the free queue emptied, in that
		// order.
		Recv(R.TimerTaskCompletePush, new TimerTaskCompletePush { timerTaskId = 11, target = Task(11, 3, 30).target });
		var done = new BuildingCompletePush { type = BuildingCompleteType.BUILDING_COMPLETE_BUILD };
		done.building.Add(Dto(3, eBuildingType.Wigwam, 9201, 1));
		Recv(R.BuildingCompletePush, done);
		PushQueues(0);
		Assert.Equal(0, built.timerTaskId);
		Assert.Null(TimerTaskManager.Instance.GetTimerTask(11));
		Assert.False(Queues.freeQueue.IsBusy);
		// One wigwam and the gold mine.
		Assert.Equal(2, Buildings.GetBuildingCount(eBuildingType.Wigwam) + Buildings.GetBuildingCount(eBuildingType.GoldOre));
	}

	[Fact]
	public void UpgradeRemoveAndSwapChangeTheBuildingsAndTheirGrids()
	{
		StartCity();
		BuildingData mine = Buildings.GetBuildingByBid(2);
		BuildingConfig next = Buildings.GetBuildConfig(eBuildingType.GoldOre, 2);
		// Level 2 needs a level 2 castle.
		Assert.False(Buildings.IsLevelUp(mine));
		// The request is sent even though IsLevelUp said no.
		Assert.True(Buildings.BuildingUpgradeRequest(next, mine.id, false));

		var up = new BuildingCompletePush { type = BuildingCompleteType.BUILDING_COMPLETE_UPGRADE };
		up.building.Add(Dto(1, eBuildingType.Castle, 9101, 2));
		// The castle's upgrade completes at level 2, and the mine can now level up.
		Recv(R.BuildingCompletePush, up);
		Assert.Equal(2, Buildings.CastleBuilding.level);
		Assert.True(Buildings.IsLevelUp(mine));

		// A swap with an empty grid moves the mine; a swap between two buildings exchanges them.
		Recv(R.BuildingListPush, BuildingList(Dto(4, eBuildingType.Sawmill, 9303, 1)));
		// The swap fields carry grid ids here; grid 9302 is empty, so the mine simply moves.
		Recv(R.BuildingSwapResponse, new BuildingSwapResponse { buildingIdFrom = 9301, buildingIdTo = 9302 });
		Assert.Equal(9302, mine.gridId);
		Assert.False(Buildings.HasBuilding(9301));
		// Both grids are taken: the mine (id 2) goes to 9303 and the sawmill (id 4) to 9302.
		Recv(R.BuildingSwapResponse, new BuildingSwapResponse { buildingIdFrom = 9302, buildingIdTo = 9303 });
		Assert.Equal(2, Buildings.GetBuildingByGid(9303).id);
		Assert.Equal(4, Buildings.GetBuildingByGid(9302).id);

		// Removing the sawmill by its building id also frees its grid.
		Recv(R.BuildingRemovePush, new BuildingRemovePush { buildingId = 4 });
		Assert.Null(Buildings.GetBuildingByBid(4));
		Assert.False(Buildings.HasBuilding(9302));
	}

	[Fact]
	public void ShortResourcesOpenTheBuyViewWithTheShortfallInsteadOfSending()
	{
		StartCity(gold: 100);
		BuildingConfig mine = Buildings.GetBuildConfig(eBuildingType.GoldOre, 1);
		// 100 gold is short of the cost, so the request is not sent and the buy view opens.
		Assert.False(Buildings.BuildingBuildRequest(mine, mine.buildingType, 9302, false));
		Assert.True(UIManager.Instance.IsShow("BuyLackPropertyView"));
		// Quick builds (the guide's) cost nothing.
		Assert.True(Buildings.BuildingBuildRequest(mine, mine.buildingType, 9302, true));
	}

	[Fact]
	public void TheSecondQueueCountsOnlyWhileItsBoughtTimeLasts()
	{
		StartCity();
		// The wigwam's upgrade keeps the free queue busy with task 12.
		Recv(R.BuildingListPush, BuildingList(Dto(3, eBuildingType.Wigwam, 9201, 1, BuildingState.BUILDING_STATE_UPGRADING)));
		PushTasks(Task(12, 3, 60));
		PushQueues(12);
		// Free queue busy, VIP queue never bought: a new build is refused before any cost check.
		Assert.False(Queues.diamondQueue.IsActive);
		// True while the free queue is busy and the VIP queue is not active.
		Assert.True(Buildings.CheckActiveVipQueue());
		Assert.False(Buildings.BuildingUpgradeRequest(Buildings.GetBuildConfig(eBuildingType.GoldOre, 2), 2, false));

		// Bought until an hour after T0: the VIP queue is active but not permanent, and the queues
		// count as idle again.
		PushQueues(12, 0, T0 + 3600);
		Assert.True(Queues.diamondQueue.IsActive);
		Assert.False(Queues.diamondQueue.IsParmanentActive);
		Assert.True(Queues.IsIdle);
		Assert.False(Buildings.CheckActiveVipQueue());

		// An end one second before T0 has lapsed, so the queues are busy again.
		PushQueues(12, 0, T0 - 1);
		Assert.False(Queues.diamondQueue.IsActive);
		Assert.False(Queues.IsIdle);
	}

	[Fact]
	public void TimerTasksChangeSpeedUpAndCancelReachTheBuildingCallbacks()
	{
		StartCity();
		Recv(R.BuildingListPush, BuildingList(Dto(3, eBuildingType.Wigwam, 9201, 1, BuildingState.BUILDING_STATE_UPGRADING)));
		PushTasks(Task(13, 3, 600));
		PushQueues(13);
		BuildingData hut = Buildings.GetBuildingByBid(3);
		Assert.Equal(13, hut.timerTaskId);
		Assert.Equal(600, hut.totalTime);
		// Diamonds for the time left: one per started minute.
		Assert.Equal(10, Queues.GetBuildQueueAccdDiamond(hut));
		Assert.Equal(0, MathUtils.Time2Diamond(600, 0));

		// A speed-up that leaves time moves the end; the queue follows the task.
		TimerTaskDTO faster = Task(13, 3, 300);
		// The same task id pushed with 300 s, then the speed-up response.
		PushTasks(faster);
		Recv(R.TimerTaskSpeedUpResponse, new TimerTaskSpeedUpResponse { timerTaskId = 13, target = faster.target });
		// Both the building and the free queue now end at T0 + 300, and the task is still kept.
		Assert.Equal((int)T0 + 300, hut.endTime);
		Assert.Equal((int)T0 + 300, Queues.freeQueue.lastTime);
		Assert.NotNull(TimerTaskManager.Instance.GetTimerTask(13));

		// Cancelling drops the task and zeroes the building's task id and end time.
		Recv(R.TimerTaskCancelResponse, new TimerTaskCancelResponse { timerTaskId = 13, target = faster.target });
		Assert.Null(TimerTaskManager.Instance.GetTimerTask(13));
		Assert.Equal(0, hut.timerTaskId);
		Assert.Equal(0, hut.endTime);

		// A task of another target type reaches only the callbacks registered for that type.
		int completed = 0;
		// Only the completion callback is given; it stores the target id.
		TimerTaskManager.Instance.AddCallBack((int)TimerTaskTargetType.TIMER_TARGET_TRAIN, id => completed = id, null, null, null);
		PushTasks(new TimerTaskDTO { id = 14, target = new TimerTaskTargetDTO { type = TimerTaskTargetType.TIMER_TARGET_TRAIN, targetId = 3 }, endTs = (int)T0 + 5 });
		Recv(R.TimerTaskCompletePush, new TimerTaskCompletePush { timerTaskId = 14, target = new TimerTaskTargetDTO { type = TimerTaskTargetType.TIMER_TARGET_TRAIN, targetId = 3 } });
		// Removed before asserting, so the callback does not outlive this test in the singleton
		// manager.
		TimerTaskManager.Instance.RemoveCallBack((int)TimerTaskTargetType.TIMER_TARGET_TRAIN);
		Assert.Equal(3, completed);
	}

	[Fact]
	public void ResourceBuildingsProduceAndAreReaped()
	{
		StartCity();
		Recv(R.BuildingListPush, BuildingList(Dto(4, eBuildingType.Sawmill, 9302, 1)));
		var res = new ResourceBuildingListPush();
		// The mine has stored 100 and last reaped half an hour ago: 100 + 0.5 h * 600/h.
		res.resourceBuildings.Add(new ResourceBuildingDTO { buildingId = 2, currentNum = 100, lastReapTime = (int)T0 - 1800 });
		res.resourceBuildings.Add(new ResourceBuildingDTO { buildingId = 4, currentNum = 0, lastReapTime = (int)T0 - 60 });
		Recv(R.ResourceBuildingListPush, res);
		BuildingData mine = Buildings.GetBuildingByBid(2);
		// Worked: 100 + 1800 s × 600 / 3600 s = 400.
		Assert.InRange(mine.ResNum, 400, 401);
		Assert.True(mine.IsHarvest);
		// 10 of 20000 is below the 1.5% that shows the bubble.
		Assert.False(Buildings.GetBuildingByBid(4).IsHarvest);
		Assert.Equal(new[] { mine }, Buildings.GetHarvestResBuildings());

		// The gold arrives as a property delta, 5000 + 400 = 5400; the reap response that follows
		// is not counted again.
		Recv(R.PlayerPropertyChangePush, PropertyDelta(eProperty.Gold, 400));
		Recv(R.ResourceBuildingReapResponse, new ResourceBuildingReapResponse { buildingId = 2, resourcrAdd = new PropertyDTO { type = (int)eProperty.Gold, value = 400 } });
		Assert.Equal(5400, DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.Gold));
		// The bubble is hidden for five minutes after a reap.
		Assert.False(mine.IsHarvest);
	}

	static PlayerPropertyChangePush PropertyDelta(eProperty type, long value)
	{
		// Carries one property change; its value is added to the current one, as the wood test
		// shows.
		var push = new PlayerPropertyChangePush();
		push.properties.Add(new PropertyDTO { type = (int)type, value = value });
		return push;
	}

	[Fact]
	public void ItemsArriveAsCountsThenChangesAndAreUsedFromPropUseView()
	{
		StartCity();
		// A login push sets absolute counts.
		var login = new ItemChangePush { isLogin = true };
		login.items.Add(new ItemDTO { itemId = 1010001, count = 3 });
		login.items.Add(new ItemDTO { itemId = 1040101, count = 5 });
		login.items.Add(new ItemDTO { itemId = 9999999, count = 1 });
		Recv(R.ItemChangePush, login);
		ItemDatabase items = DatabaseManager.ItemDatabase;
		Assert.Equal(3, items.GetItemNum(1010001));
		Assert.Equal(5, items.GetItemNum(1040101));
		// An item without a config row is not kept.
		Assert.False(items.HasItem(9999999));

		// Later pushes carry the change of each count; an item at zero is gone.
		var change = new ItemChangePush();
		// Changes: −5 takes 1040101 from 5 to 0 and removes it; +2 takes 1010001 from 3 to 5.
		change.items.Add(new ItemDTO { itemId = 1040101, count = -5 });
		change.items.Add(new ItemDTO { itemId = 1010001, count = 2 });
		Recv(R.ItemChangePush, change);
		Assert.False(items.HasItem(1040101));
		Assert.Equal(5, items.GetItemNum(1010001));

		items.ClickItem(items.GetItem(1010001));
		Assert.True(UIManager.Instance.IsShow("PropUseView"));
		// Clicking the use button closes the view.
		TestHost.Click(GameObject.Find("PropUseView").transform, "Center/Bottom/Btn_Use");
		Assert.False(UIManager.Instance.IsShow("PropUseView"));

		// The server's answer for one used item; nothing is checked after it.
		var used = new ItemsUseResponse { item = new ItemDTO { itemId = 1010001, count = 1 } };
		Recv(R.ItemsUseResponse, used);
	}

	[Fact]
	public void TheShopTablesAreGroupedByShopAndTheQuickShopHidesItemsNotOwned()
	{
		StartCity();
		var shop = new ShopDatabase();
		List<List<ShopConfig>> bars = shop.GetShopBarList((eNormalShop)1);
		// Shop 1 comes as two groups, of three and one rows.
		Assert.Equal(new[] { 3, 1 }, bars.ConvertAll(b => b.Count).ToArray());
		Assert.Equal(50, DatabaseManager.ItemDatabase.GetItemPrice(1010001));

		var login = new ItemChangePush { isLogin = true };
		login.items.Add(new ItemDTO { itemId = 1040101, count = 1 });
		Recv(R.ItemChangePush, login);
		List<ShopQuickConfig> quick = shop.GetQuickList((eQuickShop)1);
		// Quick shop 1 lists 1040101 and 1040201, in that order.
		Assert.Equal(new[] { 1040101, 1040201 }, quick.ConvertAll(q => q.item).ToArray());
		// A shop with no rows: one empty group, an empty quick list.
		Assert.Empty(shop.GetShopBarList((eNormalShop)99).Single());
		Assert.Empty(shop.GetQuickList((eQuickShop)99));
	}

	[Fact]
	public void EnteringTheCastleBuildsTheGridsAndBuildingsAndJumpsGoToThem()
	{
		StartCity();
		EnterCastle();
		Assert.Equal("Castle1", PlayerLoop.ActiveScene);
		Assert.NotNull(Global.sceneCtrl);
		// The grid object is named after the grid id; its level label reads "1" for the level 1
		// castle.
		Transform castleGrid = GameObject.Find("GridPosFea9101").transform;
		Assert.Equal(9101, castleGrid.GetComponent<GridData>().gridId);
		Assert.NotNull(castleGrid.Find("Building"));
		Assert.Equal("1", castleGrid.Find("BuildingLevelPos/Label").GetComponent<UILabel>().text);
		// Grid 9201 has no building child.
		Assert.Null(GameObject.Find("GridPosFea9201").transform.Find("Building"));

		// A finished upgrade reaches the scene's building through the SetBuilding message.
		var up = new BuildingCompletePush { type = BuildingCompleteType.BUILDING_COMPLETE_UPGRADE };
		up.building.Add(Dto(1, eBuildingType.Castle, 9101, 2));
		Recv(R.BuildingCompletePush, up);
		// The label follows to "2".
		Assert.Equal("2", castleGrid.Find("BuildingLevelPos/Label").GetComponent<UILabel>().text);

		// A jump to a building type with no building looks at the first free unlocked grid of its land.
		JumpManager.Instance.Jump(JumpType.BuildingGrid, (int)eBuildingType.Wigwam, false);
		PlayerLoop.Run(120, 1f / 30);
		// The Wigwam jump ends on grid 9102.
		Assert.Equal(9102, Buildings.gridData.gridId);
		// A jump to a grid id looks at that grid.
		JumpManager.Instance.Jump(JumpType.BuildingGrid, 9201, false);
		PlayerLoop.Run(120, 1f / 30);
		Assert.Equal(9201, Buildings.gridData.gridId);
	}

	[Fact]
	public void ABuildingShowsItsCountdownAndWhenDoneTheBubbleOfItsType()
	{
		StartCity();
		EnterCastle();
		Transform scene = UIManager.Instance.GetLayer(UILayer.Scene);
		Recv(R.BuildingListPush, BuildingList(Dto(3, eBuildingType.Sawmill, 9302, 1, BuildingState.BUILDING_STATE_BUILDING)));
		PushTasks(Task(11, 3, 600));
		PushQueues(11);
		Recv(R.BuildingBuildResponse, new BuildingBuildResponse { buildingId = 3 });
		// The build of 600 s shows a countdown slider in the scene layer.
		UISlider timer = scene.GetComponentInChildren<UISlider>();
		Assert.NotNull(timer);
		Assert.StartsWith("00:", timer.transform.Find("Time").GetComponent<UILabel>().text);

		Recv(R.TimerTaskCompletePush, new TimerTaskCompletePush { timerTaskId = 11, target = Task(11, 3, 600).target });
		var done = new BuildingCompletePush { type = BuildingCompleteType.BUILDING_COMPLETE_BUILD };
		done.building.Add(Dto(3, eBuildingType.Sawmill, 9302, 1));
		Recv(R.BuildingCompletePush, done);
		PushQueues(0);
		// The countdown is removed once the building is done.
		Assert.Null(scene.GetComponentInChildren<UISlider>());

		// The sawmill fills up: its harvest bubble shows at the next check.
		var res = new ResourceBuildingListPush();
		// The sawmill at 20000, last reaped at T0.
		res.resourceBuildings.Add(new ResourceBuildingDTO { buildingId = 3, currentNum = 20000, lastReapTime = (int)T0 });
		Recv(R.ResourceBuildingListPush, res);
		// 40 frames, about 1.3 s, give the harvest check time to run.
		PlayerLoop.Run(40, 1f / 30);
		BuildingPao pao = scene.GetComponentInChildren<BuildingPao>();
		Assert.NotNull(pao);
		// The bubble's icon is the one for wood.
		Assert.Equal("ico_wood", pao.transform.Find("Anim/Icon").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void AMovedBuildingStandsUnderItsNewGrid()
	{
		StartCity();
		EnterCastle();
		Transform from = GameObject.Find("GridPosRes9301").transform, to = GameObject.Find("GridPosRes9302").transform;
		// Worked: if an empty grid has k children, the target goes from k to k + 1 and the source
		// drops back to k.
		int before = to.childCount;
		Recv(R.BuildingSwapResponse, new BuildingSwapResponse { buildingIdFrom = 9301, buildingIdTo = 9302 });
		// Two frames for the moved building to be parented.
		PlayerLoop.Run(2, 1f / 30);
		Assert.Equal(before + 1, to.childCount);
		Assert.Equal(before, from.childCount);
	}

	[Fact]
	public void FiveBirdsFlyOverTheCastle()
	{
		StartCity();
		EnterCastle();
		Transform birds = GameObject.Find("BirdContainer").transform;
		Assert.Equal(5, birds.childCount);
		Vector3 before = birds.GetChild(0).localPosition;
		// The first bird starts at local height 30.
		Assert.Equal(30f, before.y, 3);
		PlayerLoop.Run(10, 1f / 30);
		// Ten frames later it has moved.
		Assert.NotEqual(before, birds.GetChild(0).localPosition);
	}

	[Fact]
	public void AnInnerAreaUnlocksFromItsViewOrAsksForTheMissingGold()
	{
		StartCity(gold: 1000);
		GridUnlockDatabase grids = DatabaseManager.GridUnlockDatabase;
		// 9201 is open at the start; 9202 is not.
		Assert.False(grids.IsUnlockGrid(9202));
		Assert.True(grids.IsUnlockGrid(9201));
		grids.ClickGridLock(1);
		Assert.True(UIManager.Instance.IsShow("GridUnlockView"));
		// Confirming closes the unlock view.
		TestHost.Click(GameObject.Find("GridUnlockView").transform, "Center/Btn_Unlock");
		Assert.False(UIManager.Instance.IsShow("GridUnlockView"));
		// 1000 gold of the 2000 it costs: the rest is offered for diamonds.
		Assert.True(UIManager.Instance.IsShow("BuyLackPropertyView"));

		var unlocked = new UnlockedAreaPush();
		// Area 1 unlocked opens 9202 and 9303, but not 9103.
		unlocked.areaId.Add(1);
		Recv(R.UnlockedAreaPush, unlocked);
		Assert.True(grids.IsUnlockGrid(9202));
		Assert.True(grids.IsUnlockGrid(9303));
		Assert.False(grids.IsUnlockGrid(9103));
	}

	[Fact]
	public void TowerAmmunitionIsCountedPerTowerAndRefilledForGold()
	{
		// 5 gold, one short of the refill cost below.
		StartCity(gold: 5);
		Recv(R.BuildingListPush, BuildingList(Dto(5, eBuildingType.Tower, 9201, 1), Dto(6, eBuildingType.Tower, 9202, 1)));
		var towers = new TowerPush();
		towers.towers.Add(new TowerDTO { bid = 5, count = 4 });
		towers.towers.Add(new TowerDTO { bid = 6, count = 10 });
		// Tower 5 holds 4 shells and tower 6 holds 10.
		Recv(R.TowerPush, towers);
		TowerDatabase db = DatabaseManager.TowerDatabase;
		Assert.True(db.IsUnlock);
		// Worked: tower 5 lacks 6 and tower 6 lacks none, so a tower holds 10 and the total lack
		// is 6; the refill costs 6 gold.
		Assert.Equal(6, db.GetLackAmmo(5));
		Assert.Equal(6, db.GetAllLackAmmo());
		Assert.Equal(6, db.AddAmmoCostGold(5, true));

		// The confirm of the cost tip (message 9004) with 5 gold of 6: the buy view opens.
		var tip = new Capture(9004);
		db.OnClickAddAmmo(5, false);
		// The tip's third argument is the cost, 6, and its fourth is the confirm action, run next.
		Assert.Equal(6L, tip.data[2]);
		((Action)tip.data[3])();
		tip.Dispose();
		Assert.True(UIManager.Instance.IsShow("BuyLackPropertyView"));

		// The next push holds only tower 5, now at 10.
		towers.towers.RemoveAt(1);
		towers.towers[0].count = 10;
		Recv(R.TowerPush, towers);
		Recv(R.AddAmmunitionResponse, new AddAmmunitionResponse { bid = 5 });
		// After the refill response no tower lacks ammunition.
		Assert.Equal(0, db.GetAllLackAmmo());
	}

	[Fact]
	public void AnEraPackIsDownloadedInTheBackgroundWithItsProgress()
	{
		StartCity();
		// The web folder of the packs holds the age 2 pack, listed with its size to come (-2048).
		string web = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "city-web-" + Guid.NewGuid().ToString("N"));
		System.IO.Directory.CreateDirectory(System.IO.Path.Combine(web, "GameRes"));
		System.IO.File.WriteAllBytes(System.IO.Path.Combine(web, "GameRes", "CastleAge2.ab"), new byte[2048]);
		var http = new HttpStandIn.FileServer(web);
		// Saved so the finally block can restore the global web path.
		string webPath = FileUtils.WebPath;
		// Records the completion message, which carries the age and a success flag.
		var done = new Capture(1002);
		try
		{
			Global.isDownLoadPackage = true;
			FileUtils.WebPath = http.Url;
			// Age 1 counts as present, age 2 does not.
			Assert.True(AgeChangeShare.IsDownload(1));
			Assert.False(AgeChangeShare.IsDownload(2));
			Assert.Equal(2048, AgeChangeShare.GetResSize(2));
			AgeChangeShare.DownloadAge(2);
			Assert.True(AgeChangeShare.IsDownloading());
			// While the download runs, the age is kept in PlayerPrefs under DownloadAge.
			Assert.Equal(2, PlayerPrefs.GetInt("DownloadAge", 0));
			Assert.Equal("0.0%", AgeChangeShare.GetDownloadPercent(2, 2048));
			// At most 500 frames, sleeping 5 ms each, so the background download gets real time to
			// finish.
			for (int i = 0; i < 500 && AgeChangeShare.IsDownloading(); i++)
			{
				PlayerLoop.RunFrame(0.1f);
				System.Threading.Thread.Sleep(5);
			}
			Assert.Equal(new object[] { 2, true }, done.data);
			Assert.True(AgeChangeShare.IsDownload(2));
			Assert.Equal("100.0%", AgeChangeShare.GetDownloadPercent(2, 2048));
			// The key is removed once the pack is in place.
			Assert.False(PlayerPrefs.HasKey("DownloadAge"));
			Assert.True(System.IO.File.Exists(FileUtils.PersistentDataPath("GameRes/CastleAge2.ab")));
		}
		finally
		{
			done.Dispose();
			Global.isDownLoadPackage = false;
			FileUtils.WebPath = webPath;
			CheckVersionManager.Instance.RemoveUpdateFile();
			ResourceManager.Instance.Remove("CastleAge2");
			http.Stop();
			System.IO.Directory.Delete(web, true);
		}
	}

	// Stands for the script view that listens for a message (the cost tip).
	class Capture : IMessage
	{
		readonly int cmd;
		public object[] data;
		public Capture(int cmd) { this.cmd = cmd; Message.Instance.Add(cmd, this); }
		public void RecvMsg(int cmd, params object[] data) { this.data = data; }
		public void Dispose() { Message.Instance.Remove(cmd, this); }
	}

	[Fact]
	public void TheGuideResumesAtItsGroupAndEndsWhenTheGuidedBuildingIsDone()
	{
		StartCity();
		// The client version is pushed equal to the client's own.
		var player = new PlayerDataPush { player = new PlayerDTO { playerId = 7, name = "P7", level = 1, levelRewarded = 1, mapGridPosition = new PositionDTO { x = 10, y = 20 }, clientVersion = CheckVersionManager.Instance.version, icon = "1" } };
		Recv(R.PlayerDataPush, player);
		Recv(R.GuidePush, new GuidePush { guide = new GuideDTO { id = 202 } });
		GuideManager.Instance.Init();
		// Pushed at step 202, the guide resumes at 201.
		Assert.Equal(201, GuideManager.Instance.Id);
		PlayerLoop.Run(60, 1f / 30);
		// After 60 frames the guide has brought the castle scene up.
		Assert.Equal(SceneState.Castle, Global.sceneFSM.State);

		GuideManager.Instance.Next();
		GuideManager.Instance.Next();
		PlayerLoop.Run(5, 1f / 30);
		// Two steps forward and five frames land on 3101.
		Assert.Equal(3101, GuideManager.Instance.Id);
		// The move step points the finger at the mine's grid.
		Assert.True(GuideManager.Instance.IsShowFinger);
		GuideManager.Instance.Next();
		Assert.Equal(205, GuideManager.Instance.Id);

		// The guided mine on grid 9301 finishes: the last step closes the guide.
		Recv(R.BuildingListPush, BuildingList(Dto(8, eBuildingType.GoldOre, 9301, 1, BuildingState.BUILDING_STATE_BUILDING)));
		PushTasks(Task(21, 8, 30));
		// Only the task's completion is pushed; that already ends the guide.
		Recv(R.TimerTaskCompletePush, new TimerTaskCompletePush { timerTaskId = 21, target = Task(21, 8, 30).target });
		Assert.False(GuideManager.Instance.IsGuide);
	}

	[Fact]
	public void PlayerPropertiesProtectionCountsAndTheUpgradeTip()
	{
		StartCity();
		PlayerDatabase db = DatabaseManager.PlayerDatabase;
		Recv(R.PlayerPropertyChangePush, PropertyDelta(eProperty.Wood, -1200));
		// Worked: 5000 − 1200 = 3800.
		Assert.Equal(3800, db.GetPropertyValue(eProperty.Wood));
		db.SetFakeProperty(eProperty.Wood, 1);
		Assert.Equal(1, db.GetPropertyValue(eProperty.Wood));
		Recv(R.PlayerPropertyChangePush, PropertyDelta(eProperty.Wood, 200));
		// The fake value is only shown: the +200 delta applies to the real 3800, giving 4000.
		Assert.Equal(4000, db.GetPropertyValue(eProperty.Wood));
		Assert.Equal(100000000, db.GetPropertyMaxStorageNum((int)eProperty.Gold));

		// Protected while birth protection lasts past T0.
		Recv(R.PlayerProtectPush, new PlayerProtectPush { bornProtectEndTime = (int)T0 + 60 });
		Assert.True(db.IsProtect());
		// This push carries no birth protection end, and the player is no longer protected.
		Recv(R.PlayerProtectPush, new PlayerProtectPush { spyProtectEndTime = (int)T0 + 60 });
		Assert.False(db.IsProtect());

		var counts = new PlayerCountPush();
		// A count of type 15 with point 1 and defCount 3 sets the local ring fight flag.
		counts.counts.Add(new PlayerCount { type = 15, point = 1, defCount = 3 });
		Recv(R.PlayerCountPush, counts);
		Assert.True(DatabaseManager.BuildingTipDatabase.isLocalRingFight);

		// Level 2 with the level 1 reward taken: the tip waits for the main view.
		Recv(R.PlayerLevelUpPush, new PlayerLevelUpPush { level = 2 });
		Assert.Equal(2, db.Player.level);
		// The tip is flagged, not shown.
		Assert.True(db.isShowUpgradTip);
	}

	[Fact]
	public void RedPointsAreSetAddedGroupedAndPushed()
	{
		StartCity();
		TrackPointManager points = TrackPointManager.Instance;
		// The manager is a singleton, so earlier points are cleared.
		points.Clear();
		points.SetPoint(501, 2);
		// The third argument 1 adds 3 to the 2 already set, giving 5.
		points.SetPoint(501, 3, 1);
		points.SetPoint(502, 120);
		points.AddGroup(500, new List<int> { 501, 502 });
		Assert.Equal(5, points.GetPoint(501));
		// Worked: 5 + 120 = 125, shown capped at 99.
		Assert.Equal(99, points.GetPoint(500));
		points.SetPoint(501, 9, -1);
		// Subtracting 9 from 5 stops at 0.
		Assert.Equal(0, points.GetPoint(501));

		var push = new RedPointPush();
		push.pointes.Add(new RedPointDTO { type = RedPointType.RED_POINT_ALLIANCE_APPLY, num = 4 });
		push.pointes.Add(new RedPointDTO { type = RedPointType.RED_POINT_ALLIANCE_APPLY, num = -1 });
		Recv(R.RedPointPush, push);
		// Two entries of the same type: 4 then −1 leave 3.
		Assert.Equal(3, points.GetPoint((int)RedPointType.RED_POINT_ALLIANCE_APPLY));
	}
}

// The city by use against the game server stand-in: the client's own calls go out, the state comes back.
public class CityServerTests : IDisposable
{
	/// <summary>
	/// xUnit makes a new instance per test, so each test gets its own server; Dispose closes the
	/// client and stops it.
	/// </summary>
	readonly GameServer.Server server = new GameServer.Server();
	static BuildingDatabase Buildings { get { return DatabaseManager.BuildingDatabase; } }
	static BuildQueueDatabase Queues { get { return DatabaseManager.BuildQueueDatabase; } }

	public void Dispose()
	{
		Client.Instance.Close();
		server.Stop();
	}

	[Fact]
	public void BuildSpeedUpUpgradeReapAndUseAnItem()
	{
		// LogIn returns the server's record of the player, which the test edits below.
		GameServer.Player me = TestHost.LogIn(server);
		BuildingData castle = Buildings.CastleBuilding;
		Assert.Equal(9101, castle.gridId);

		// A gold mine is built at level 1 in the free queue, then finished for diamonds from the cost tip.
		BuildingConfig mineConfig = Buildings.GetBuildConfig(eBuildingType.GoldOre, 1);
		Assert.True(Buildings.BuildingBuildRequest(mineConfig, mineConfig.buildingType, 9301, false));
		// Waits until the server's answer has made the free queue busy.
		Assert.True(TestHost.RunUntil(() => Queues.freeQueue.IsBusy));
		BuildingData mine = Buildings.GetBuildingByGid(9301);
		Assert.Equal(BuildingState.BUILDING_STATE_BUILDING, mine.state);
		Buildings.BuildingSpeedUpRequest(mine, TimerTaskSpeedUpType.USE_DIAMOND);
		// The diamond speed-up is sent only when the cost tip is confirmed.
		TestHost.Click(GameObject.Find("CostTipView").transform, "Center/Btn_Ok");
		Assert.True(TestHost.RunUntil(() => !Queues.freeQueue.IsBusy && mine.state == BuildingState.BUILDING_STATE_IDLE));
		Assert.Equal(1, mine.level);
		// The balance after paying, as the server reports it.
		Assert.Equal(499, DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.Diamond));

		// The castle's upgrade is finished with a five-minute item, as the speed-up view sends it.
		Assert.True(Buildings.BuildingUpgradeRequest(Buildings.GetBuildConfig(eBuildingType.Castle, 2), castle.id, false));
		Assert.True(TestHost.RunUntil(() => castle.timerTaskId != 0));
		// Sent directly, as the speed-up view would, with one item 1040101.
		Client.Instance.ClientSender.TimerTaskSpeedUpRequest(castle.timerTaskId, TimerTaskSpeedUpType.USE_ITEM, new ItemDTO { itemId = 1040101, count = 1 });
		Assert.True(TestHost.RunUntil(() => castle.level == 2 && castle.state == BuildingState.BUILDING_STATE_IDLE && !Queues.freeQueue.IsBusy));
		// One of those items was spent, leaving 4.
		Assert.Equal(4, DatabaseManager.ItemDatabase.GetItemNum(1040101));

		// Half an hour of the mine's production (600 an hour) is reaped.
		long gold = DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.Gold);
		// The server's last reap time is moved 1800 s back. Worked: 600 an hour for half an hour
		// gives 300 gold.
		me.Res[mine.id].lastReapTime = server.World.Now - 1800;
		DatabaseManager.BuildingResDatabase.ResourceBuildingReapRequest(mine);
		Assert.True(TestHost.RunUntil(() => DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.Gold) == gold + 300));
		// The mine's stock is empty after the reap.
		Assert.Equal(0, mine.ResNum);

		// A gold item is used from its view: one of the two is spent.
		ItemDatabase items = DatabaseManager.ItemDatabase;
		items.ClickItem(items.GetItem(1010001));
		TestHost.Click(GameObject.Find("PropUseView").transform, "Center/Bottom/Btn_Use");
		// One of the two gold items is used, leaving 1.
		Assert.True(TestHost.RunUntil(() => items.GetItemNum(1010001) == 1));
	}
}
