/*
 * Tests the C#-to-Lua bridge from end to end. Each test logs in against a GameServer.Server,
 * rebuilds the script state, and runs short Lua snippets that stand in for game scripts. Eval
 * wraps an expression list in a global function and calls it, so the results come back as an
 * object array with Lua numbers as double. The tests cover values flowing both ways, error
 * reporting for bad calls, bundle load order in LuaManager.Init, a Lua-driven view with a scroll
 * list, and packets routed to Lua. The server is stopped after each test.
 */
using System;
using System.IO;
using System.Linq;
using LuaInterface;
using slg.protocol;
using UnityEngine;
using Xunit;
using static TestHost;

// The C#-to-Lua bridge through the real LuaManager: each test's own lines of Lua play the game scripts.
[Collection("Client")]
public class LuaTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own server, and Dispose
	/// stops it.
	/// </summary>
	readonly GameServer.Server server = new GameServer.Server();

	public void Dispose()
	{
		ConnectServerManager.Instance.ClearData();
		server.Stop();
	}

	// The client started by the host against the game server stand-in and logged in, then a fresh script
	// state with the project's own reload path.
	LuaState StartLua()
	{
		TestHost.LogIn(server);
		return Reload();
	}

	/// <summary>
	/// Replaces the LuaManager state, then resets the packet handler table and reinitialises
	/// LuaUtils and ScrollItem against the new state. The bundle test also calls it to discard the
	/// globals its scripts set.
	/// </summary>
	static LuaState Reload()
	{
		LuaManager.RelaodInstance();
		LuaProto.ResetLuaHandlerFun();
		LuaUtils.Init();
		ScrollItem.ClearAll();
		return LuaManager.Instance.Lua;
	}

	// The values of a Lua expression list.
	static object[] Eval(LuaState lua, string exprs)
	{
		// LuaTestEval is redefined on every call, so an expression list such as "a, b" yields one
		// array element per value.
		lua.DoString("function LuaTestEval() return " + exprs + " end");
		return lua.GetFunction("LuaTestEval").Call();
	}

	[Fact]
	public void TheSharedLibrariesAnswerWhatTheirCSharpMethodsCompute()
	{
		LuaState lua = StartLua();
		// A fixed clock makes the countdown arguments built from now predictable. The current age
		// is read first so it can be restored at the end.
		DatabaseManager.SetSysTime(1000000);
		int now = DatabaseManager.SysTime, age = AgeChangeShare.currentAge;
		lua.DoString(@"
			LuaHelper = { GetAgeName = function(age) return 'Age' .. age end }
			ImperialCityShare.ownAllianceId = 42
			AgeChangeShare.currentAge = 3
			SignInShare.isSignIn = true
			AllianceRelationShare.SetAlly(11)
			AllianceRelationShare.SetEnemy(12)
			AllianceHelpShare.SetHelpId(7)
			OnlineRewardShare.SetOnlineCountdown(" + (now - 10) + ", " + (now + 100) + ")");
		// The expected array below lines up with this list position by position. C# ints are cast
		// to double because Lua numbers arrive as double.
		object[] r = Eval(lua, "ImperialCityShare.GetBuildState(5, 7), ImperialCityShare.GetSpeed(200, 160, 100, 600, 1000), " +
			"ImperialCityShare.GetCurrentHp(10, 600, " + (now - 10) + ", 200), ImperialCityShare.mapPosX, ImperialCityShare.ownAllianceId, " +
			"AgeChangeShare.currentAge, AgeChangeShare.GetAgeName(3), AllianceHelpShare.HasHelpId(7), AllianceHelpShare.HasHelpId(8), " +
			"AllianceBuildShare.GetBuildState(2, 50, 100, 1, 0), LuaUtils.GetServersCount(), LuaUtils.CompareToString('b', 'a'), OnlineRewardShare.endTime");

		Assert.Equal(new object[] { 200.0, 10.0, 500.0, (double)ImperialCityShare.mapPosX, 42.0, 3.0, "Age3", true, false,
			(double)AllianceBuildState.LevelUping, (double)LuaUtils.GetServersCount(), true, (double)(now + 100) }, r);
		Assert.Equal(3, AgeChangeShare.currentAge);
		Assert.True(SignInShare.isSignIn);
		Assert.Equal(eAllianceRelationType.Ally, AllianceRelationShare.GetRelation(11));
		Assert.Equal(eAllianceRelationType.Enemy, AllianceRelationShare.GetRelation(12));
		// The end time set through the Lua library also lands in the C# database record.
		Assert.Equal(now + 100, DatabaseManager.BuildingTipDatabase.onlineRewardTime.endTime);

		// Puts the shared static state back, including the age read at the start, so later tests
		// in the collection start clean.
		lua.DoString("AllianceRelationShare.Clear() AllianceHelpShare.Clear() SignInShare.isSignIn = false ImperialCityShare.ownAllianceId = 0 AgeChangeShare.currentAge = " + age);
		Assert.Equal(eAllianceRelationType.None, AllianceRelationShare.GetRelation(11));
		Assert.False(AllianceHelpShare.HasHelpId(7));
	}

	[Fact]
	public void TheScriptsReachEveryShareLibrary()
	{
		LuaState lua = StartLua();
		// A library is reachable only if its name resolves to a Lua table in the new state.
		foreach (string lib in new[] { "AllianceTagShare", "AllianceWarShare", "ChatShare", "ExpeditionShare", "LoardSkillShare", "MarketShare",
			"MechShare", "RechargeShare", "TaskSkipShare", "TechShare", "TrainShare" })
			Assert.Equal("table", Eval(lua, "type(" + lib + ")")[0]);
		// A write from Lua changes the C# static; the static is reset from C# at the end.
		lua.DoString("TaskSkipShare.isGuide = true");
		Assert.True(TaskSkipShare.isGuide);
		Assert.Equal(new object[] { false, TechShare.isFree }, Eval(lua, "TrainShare.IsTraining(1), TechShare.isFree"));
		TaskSkipShare.isGuide = false;
	}

	[Fact]
	public void AWrongArgumentCountOrTypeIsALuaErrorAndTheStateGoesOn()
	{
		LuaState lua = StartLua();
		// Error messages are matched only by substring.
		Assert.Contains("arguments", Assert.Throws<LuaException>(() => lua.DoString("ImperialCityShare.GetBuildState(1)")).Message);
		Assert.Contains("number expected", Assert.Throws<LuaException>(() => lua.DoString("AgeChangeShare.currentAge = 'x'")).Message);
		Assert.Contains("boolean expected", Assert.Throws<LuaException>(() => lua.DoString("SignInShare.isSignIn = 1")).Message);
		Assert.Contains("read-only", Assert.Throws<LuaException>(() => lua.DoString("ImperialCityShare.mapPosX = 1")).Message);
		Assert.Contains("arguments", Assert.Throws<LuaException>(() => lua.DoString("LuaDBHelper.GetSceneState('x')")).Message);
		// An exception inside the C# method comes back as a Lua error that a script can catch.
		object[] r = Eval(lua, "pcall(LuaUtils.GetChildGO, nil, 'x')");
		// pcall returns false and the error text as a Lua string.
		Assert.Equal(false, r[0]);
		Assert.IsType<string>(r[1]);
		// After five errors the same state still answers a normal call, so one failure does not
		// spoil the state.
		Assert.Equal(new object[] { 200.0 }, Eval(lua, "ImperialCityShare.GetBuildState(5, 7)"));
	}

	[Fact]
	public void InitRunsTheScriptBundlesOnlyWhenTheToLuaBundleIsThere()
	{
		LuaState lua = StartLua();
		// A unique temporary folder keeps separate runs apart; the finally block deletes it.
		string dir = Path.Combine(Path.GetTempPath(), "LuaTests-" + Guid.NewGuid().ToString("N"));
		try
		{
			string[] bundles = { "ToLua", "ProtoLua", "GameLua" };
			foreach (string b in bundles) Directory.CreateDirectory(Path.Combine(dir, b));
			File.WriteAllText(Path.Combine(dir, "ProtoLua", "a_pb.txt"), "order = order .. 'a '");
			File.WriteAllText(Path.Combine(dir, "ProtoLua", "common_pb.txt"), "order = order .. 'common '");
			// Only this file guards against order being undefined, because the expected result
			// requires it to run first. Any other file run first would fail concatenating nil.
			File.WriteAllText(Path.Combine(dir, "ProtoLua", "battle_common_pb.txt"), "order = (order or '') .. 'battle_common '");
			// GameLuas also names 'Missing', which has no file. The expected order shows it is
			// skipped without stopping the rest.
			File.WriteAllText(Path.Combine(dir, "GameLua", "LuaMain.txt"),
				"LuaMain = { frames = 0 } function LuaMain.GameLuas() return 'Second', 'First', 'Missing' end function LuaMain.Update() LuaMain.frames = LuaMain.frames + 1 end");
			File.WriteAllText(Path.Combine(dir, "GameLua", "First.txt"), "order = order .. 'First '");
			File.WriteAllText(Path.Combine(dir, "GameLua", "Second.txt"), "order = order .. 'Second '");
			// Skip(1) registers ProtoLua and GameLua but not ToLua, which is what the first Init
			// needs.
			foreach (string b in bundles.Skip(1)) ResourceManager.Instance.Add(b, b, "").data = AssetBundle.LoadFromFile(Path.Combine(dir, b));

			// Without the ToLua bundle nothing is started or run, and the script bundles stay loaded.
			LuaManager.Instance.Init();
			Assert.Equal(new object[] { null, null }, Eval(lua, "order, LuaMain"));
			Assert.NotNull(ResourceManager.Instance.GetResource<AssetBundle>("ProtoLua"));

			// With it, the listed protocol files run first in list order, then the rest, then LuaMain and the
			// game scripts in the order LuaMain.GameLuas gives; LuaMain.Update then runs every frame.
			ResourceManager.Instance.Add("ToLua", "ToLua", "").data = AssetBundle.LoadFromFile(Path.Combine(dir, "ToLua"));
			LuaManager.Instance.Init();
			// Three frames give LuaMain.Update three runs, so frames reaches 3.0.
			Frames(3);

			Assert.Equal(new object[] { "battle_common common a Second First ", 3.0 }, Eval(lua, "order, LuaMain.frames"));
			// After a successful start the protocol bundle is no longer held by ResourceManager.
			Assert.Null(ResourceManager.Instance.GetResource<AssetBundle>("ProtoLua"));
		}
		finally
		{
			// Removing the bundles and reloading leave no scripts or globals behind for the next
			// test.
			foreach (string b in new[] { "ToLua", "ProtoLua", "GameLua" }) ResourceManager.Instance.Remove(b);
			Reload();
			Directory.Delete(dir, true);
		}
	}

	[Fact]
	public void ALuaViewRunsItsScriptAndTheScriptFillsAScrollListAndTakesClicks()
	{
		LuaState lua = StartLua();
		// A global table named after the view, holding Init, Show, MoveCallBack, Hide and Dispose.
		// Each appends to log, so the final log records the calls in order.
		lua.DoString(@"
			log = ''
			OnlineRewardView = {}
			function OnlineRewardView.Init(tf, view)
				OnlineRewardView.tf = tf
				LuaUtils.AddClick(LuaUtils.GetChildGO(tf, 'Close'), function(go) log = log .. 'Click:' .. tostring(go) .. ' ' end)
				local scroll = LuaUtils.GetComponent(tf, 'Scroll', 'ScrollController')
				scroll:SetParent(LuaUtils.GetChildGO(tf, 'Scroll'))
				scroll:AddPrefab('FavoritesItem', LuaUtils.GetABResource('View', 'FavoritesItem'))
				scroll.NowView = view
				OnlineRewardView.scroll = scroll
				log = log .. 'Init:' .. view.LuaName .. ' '
			end
			function OnlineRewardView.Show()
				local list = {}
				for i = 1, 3 do list[i] = ScrollData.Create('FavoritesItem', 100, 40, i * 10, 0) end
				OnlineRewardView.scroll:SetDataLua(list, true)
				log = log .. 'Show:' .. OnlineRewardView.scroll.Length .. ' '
			end
			function OnlineRewardView.MoveCallBack() log = log .. 'More ' end
			function OnlineRewardView.Hide() log = log .. 'Hide ' end
			function OnlineRewardView.Dispose() log = log .. 'Dispose ' end");

		// The game opens this script view from C# when the online reward building is clicked.
		OnlineRewardShare.ClickBuild();
		// The Transform stored by Init comes back across the bridge as a C# object.
		Transform view = (Transform)Eval(lua, "OnlineRewardView.tf")[0];
		ScrollController scroll = view.Find("Scroll").GetComponent<ScrollController>();
		Assert.Equal(3, scroll.Length);
		// Each item is 40 high, so items stack downward at 0, -40 and -80. Item 1 carries the data
		// 2 * 10 = 20.
		Assert.Equal(new[] { 0f, -40f, -80f }, Enumerable.Range(0, 3).Select(i => scroll.GetData(i).position));
		Assert.Equal(20.0, scroll.GetData(1).data);
		Assert.Equal(3, view.Find("Scroll").GetComponentsInChildren<ScrollItem>().Length);

		UICamera.Click(view.Find("Close").gameObject);
		// A move of the list produces the 'More' entry through MoveCallBack.
		scroll.MoveRelative(Vector3.zero);
		UIManager.Instance.Hide("OnlineRewardView");
		UIManager.Instance.Destroy("OnlineRewardView");
		Assert.Equal(new object[] { "Init:OnlineRewardView Show:3 Click:Close (UnityEngine.GameObject) More Hide Dispose " }, Eval(lua, "log"));
	}

	[Fact]
	public void PacketsWithoutACSharpHandlerReachLuaAndLuaReachesTheDatabasesAndTheServer()
	{
		LuaState lua = StartLua();
		GameServer.Player p = server.World.Players().Single();
		lua.DoString(@"
			got = {}
			LuaReceiver = {}
			function LuaReceiver.Handler(id) got[id] = #LuaProto.data end");
		// The handler table is reset after LuaReceiver.Handler is defined, so the packet is routed
		// to it.
		LuaProto.ResetLuaHandlerFun();
		var msg = new PlayerCount { type = 1, addCount = 2 };
		// The message is serialised locally only to learn the body length the handler should see.
		var body = new MemoryStream();
		ProtoBuf.Serializer.Serialize(body, msg);
		server.Push(59999, msg);
		Assert.True(TestHost.RunUntil(() => Eval(lua, "got[59999]")[0] != null));
		// The packet's bytes are LuaProto.data only while the handler runs.
		Assert.Equal(new object[] { (double)body.Length, true }, Eval(lua, "got[59999], LuaProto.Empty"));

		Assert.Equal(new object[] { (double)p.Id, p.Name, 5000.0, (double)Global.sceneFSM.State },
			Eval(lua, "LuaDBHelper.PlayerId, LuaDBHelper.PlayerName, LuaDBHelper.GetPropertyValue(" + (int)eProperty.Gold + "), LuaDBHelper.GetSceneState()"));
		// The jump position set from Lua is visible in the C# map database.
		lua.DoString("LuaDBHelper.SetJumpPositon(12, 34)");
		Assert.Equal(34, DatabaseManager.MapDatabase.mapPosY);

		BuildingDTO b = p.AddBuilding((int)eBuildingType.Sawmill, 9301, 1, BuildingState.BUILDING_STATE_IDLE);
		// The remove request must travel through the client to the server. RunUntil polls until
		// the server's building changes state.
		lua.DoString("LuaSendHelper.BuildingRemoveRequest(" + b.id + ")");
		Assert.True(TestHost.RunUntil(() => b.state == BuildingState.BUILDING_STATE_REMOVING));
	}
}

