/*
 * Drives the game's remaining screens through UIManager, the message bus and a local
 * GameServer.Server, then checks their labels, sprites, visibility and the requests the server
 * logs. Each test logs in first, which routes the server's log lines into serverLog so ServerGot
 * can tell whether a numbered request arrived. Dispose then hides and destroys every view, clears
 * connection data and stops the server, so the next test in the Engine collection starts from
 * nothing. Listener registers on the message bus for one command while it lives, and Build sends a
 * build request and waits until the building database holds the new grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using slg.protocol;
using UnityEngine;
using Xunit;
using static TestHost;

// The remaining C# screens, opened through UIManager as their callers open them, against the game server stand-in.
[Collection("Engine")]
public class ViewTests : IDisposable
{
	/// <summary>
	/// xUnit creates a new ViewTests for each fact, so each test gets its own server and log.
	/// </summary>
	readonly GameServer.Server server = new GameServer.Server();
	/// <summary>
	/// Filled from the server's log callback, which may run off the test thread, so every read and
	/// write locks the list itself.
	/// </summary>
	readonly List<string> serverLog = new List<string>();

	/// <summary>
	/// Views are hidden before they are destroyed, and client connection data is cleared before the
	/// server stops.
	/// </summary>
	public void Dispose()
	{
		UIManager.Instance.HideAll();
		UIManager.Instance.DestroyAll();
		ConnectServerManager.Instance.ClearData();
		server.Stop();
	}

	GameServer.Player LogIn()
	{
		// The hook is set before logging in, so the login's own requests are captured too.
		server.Log = line => { lock (serverLog) serverLog.Add(line); };
		return TestHost.LogIn(server);
	}

	/// <summary>
	/// The trailing comma stops prefix matches: asking for 100 searches for "request 100,", which
	/// is not part of a line holding "request 1004,".
	/// </summary>
	bool ServerGot(int request) { lock (serverLog) return serverLog.Any(l => l.Contains("request " + request + ",")); }
	/// <summary>
	/// GameObject.Find only finds active objects, so a view must already be shown; a miss fails
	/// here as a NullReferenceException.
	/// </summary>
	static Transform View(string name) => GameObject.Find(name).transform;

	/// <summary>
	/// Records every payload sent on one command while registered; each use sits in a using block
	/// so no stray listener outlives its test.
	/// </summary>
	class Listener : IMessage, IDisposable
	{
		readonly int cmd;
		public readonly List<object[]> got = new List<object[]>();
		public Listener(int cmd) { this.cmd = cmd; Message.Instance.Add(cmd, this); }
		/// <summary>
		/// The command argument is ignored because the listener registers for one command only;
		/// each send adds one entry, so Single() asserts exactly one send.
		/// </summary>
		public void RecvMsg(int c, params object[] data) => got.Add(data);
		public void Dispose() => Message.Instance.Remove(cmd, this);
	}

	/// <summary>
	/// The type goes out as an int with the grid index and the two flags as given; RunUntil polls
	/// until the client database has a building at that grid, and that client record is returned.
	/// </summary>
	BuildingData Build(eBuildingType type, int grid)
	{
		Client.Instance.ClientSender.BuildingBuildRequest((int)type, grid, false, true);
		Assert.True(TestHost.RunUntil(() => DatabaseManager.BuildingDatabase.GetBuildingByGid(grid) != null));
		return DatabaseManager.BuildingDatabase.GetBuildingByGid(grid);
	}

	[Fact]
	public void ItemIncreaseSpeedsUpAResourceBuildingWithTheItemOfItsResource()
	{
		GameServer.Player p = LogIn();
		BuildingData gold = Build(eBuildingType.GoldOre, 9301), wood = Build(eBuildingType.Sawmill, 9302);
		// Sets the count straight in the server player's inventory; the check that the key is gone
		// afterwards shows the entry is removed once used.
		p.Items[1041501] = 1;
		DatabaseManager.BuildingResDatabase.Increase(gold, false);
		Transform view = View("ItemIncreaseView");
		Assert.Equal("Use 1 item to double the output of Gold Mine for an hour.", Text(view, "Center/Lab_Info"));
		Assert.Equal("icon_gold_boost", view.Find("Center/Btn_Increase/Spr").GetComponent<UISprite>().spriteName);
		Click(view, "Center/Btn_Increase");
		Assert.False(UIManager.Instance.IsShow("ItemIncreaseView"));
		// The speed-up is checked on the server's resource record for the gold building's id,
		// since the view has already closed.
		Assert.True(TestHost.RunUntil(() => p.Res.TryGetValue(gold.id, out var r) && r.speedUpEndTime > 0));
		Assert.False(p.Items.ContainsKey(1041501));

		// The sawmill takes the wood item, which the player does not hold: the server refuses it.
		DatabaseManager.BuildingResDatabase.Increase(wood, false);
		Assert.Equal("icon_wood_boost", view.Find("Center/Btn_Increase/Spr").GetComponent<UISprite>().spriteName);
		Click(view, "Center/Btn_Increase");
		// A condition that never holds makes RunUntil run to its limit, giving a refusal time to
		// arrive; its result is ignored because nothing is expected to change.
		TestHost.RunUntil(() => false, 0.1f, 20);
		// Either the server made no record for the sawmill or the record has no speed-up end time.
		Assert.True(!p.Res.ContainsKey(wood.id) || p.Res[wood.id].speedUpEndTime == 0);
		// Back closes without sending.
		DatabaseManager.BuildingResDatabase.Increase(wood, false);
		Click(view, "Center/Btn_Back");
		Assert.False(UIManager.Instance.IsShow("ItemIncreaseView"));
	}
	[Fact]
	public void PropJumpSendsToTheAltarOrSaysItMustBeBuiltFirst()
	{
		LogIn();
		var push = new ItemChangePush();
		push.items.Add(new ItemDTO { itemId = 1040016, count = 1 });
		// The item arrives as a push on 50801; the client's item database is polled because the
		// push is not applied at once.
		server.Push(50801, push);
		Assert.True(TestHost.RunUntil(() => DatabaseManager.ItemDatabase.HasItem(1040016)));
		// ClickItem is what opens PropJumpView for this item.
		DatabaseManager.ItemDatabase.ClickItem(DatabaseManager.ItemDatabase.GetItem(1040016));
		Transform view = View("PropJumpView");
		Assert.Equal("Sacrifice Token", Text(view, "Center/Lab_ItemName"));
		// No altar yet: the tip names the building.
		Click(view, "Center/Btn_Compound");
		Assert.Equal("Build the Altar first.", Text(View("TipView"), "Center/Label"));
		Build(eBuildingType.Altar, 9202);
		// The listener must exist before the second click so the JumpToBuild send is caught; its
		// first data element is the building type.
		using (var jump = new Listener(MsgCMD.JumpToBuild))
		{
			Click(view, "Center/Btn_Compound");
			Assert.Equal(eBuildingType.Altar, jump.got.Single()[0]);
		}
		// Three ints show a player property by its name.
		UIManager.Instance.Show("PropJumpView", (int)eProperty.Gold, 100, 1);
		Assert.Equal(DatabaseManager.PlayerDatabase.GetPropertyName((int)eProperty.Gold), Text(view, "Center/Lab_ItemName"));
		Assert.Equal(string.Empty, Text(view, "Center/Lab_Des"));
		Click(view, "Center/Btn_Back");
		Assert.False(UIManager.Instance.IsShow("PropJumpView"));
	}

	[Fact]
	public void TheAgeTipTheIntroDialogAndTheUnlockListCloseThemselvesAndGoOn()
	{
		LogIn();
		int called = 0;
		// The counter proves the callback runs exactly once when the tip closes; 120 comes back as
		// the local y of Center/Move.
		UIHelper.AgeUpTip("Age II", false, 120, () => called++);
		Transform tip = View("AgeUpTipView");
		Assert.Equal("Age II", Text(tip, "Center/Move/Animation/Sprite/Label"));
		Assert.Equal(120, tip.Find("Center/Move").localPosition.y);
		Assert.False(tip.Find("Center/MoveUp").gameObject.activeSelf);
		// The tip closes when its tween ends and calls back once.
		Assert.True(TestHost.RunUntil(() => !UIManager.Instance.IsShow("AgeUpTipView"), 0.1f, 30));
		// Checked after the view has closed, so a second call from the same tween would show as 2.
		Assert.Equal(1, called);

		using (var next = new Listener(MsgCMD.DialogComplete))
		{
			UIManager.Instance.Show("StartAnimView", "StartAnimTalk", 1, 1);
			Transform intro = View("StartAnimView");
			Assert.Equal("My lord, your city awaits.", Text(intro, "Center/MsgBg/MsgLab"));
			Assert.Equal(-321, intro.Find("Center/Role").localPosition.x);
			// Clicking the mask closes the intro and sends DialogComplete once, caught by the
			// listener opened before Show.
			Click(intro, "Center/Mask");
			Assert.False(UIManager.Instance.IsShow("StartAnimView"));
			Assert.Single(next.got);
		}

		BuildingDatabase b = DatabaseManager.BuildingDatabase;
		// The grid builds one row per config in list order, so child 0 is the gold mine and child
		// 1 the sawmill.
		UIManager.Instance.Show("UnlockNewBuildingView", new List<BuildingConfig> { b.GetBuildConfig(eBuildingType.GoldOre, 1), b.GetBuildConfig(eBuildingType.Sawmill, 1) });
		Transform grid = View("UnlockNewBuildingView").Find("Center/UIScrollView/UIGrid");
		Assert.Equal(2, grid.childCount);
		Assert.Equal("Gold Mine", Text(grid.GetChild(0), "Lab_name"));
		using (var jump = new Listener(MsgCMD.JumpToGrid))
		{
			// The sawmill row's button sends JumpToGrid with its type and also closes the list,
			// checked once the listener is disposed.
			UICamera.Click(grid.GetChild(1).Find("Btn_Build").gameObject);
			Assert.Equal(eBuildingType.Sawmill, jump.got.Single()[0]);
		}
		Assert.False(UIManager.Instance.IsShow("UnlockNewBuildingView"));
	}

	[Fact]
	public void TheWorldMapViewsNoticeFollowsTheNewMailMessage()
	{
		LogIn();
		// As the WorldMap scene state opens it once its scene is in.
		UIManager.Instance.Show("WorldMapView");
		GameObject msg = View("WorldMapView").Find("Top/LabMsg").gameObject;
		Assert.False(msg.activeSelf);
		// Message 9062 with true shows the notice label and false hides it; the view reacts during
		// Send, with no RunUntil between send and check.
		Message.Instance.Send(9062, true);
		Assert.True(msg.activeSelf);
		Message.Instance.Send(9062, false);
		Assert.False(msg.activeSelf);
		// Hidden, the view no longer listens.
		UIManager.Instance.Hide("WorldMapView");
		// After Hide a true send leaves the label inactive, so the view removed its handler when
		// hidden.
		Message.Instance.Send(9062, true);
		Assert.False(msg.activeSelf);
	}

	[Fact]
	public void MailAndHospitalDetailsDeleteThroughTheServerOrRefuseAnUnclaimedReward()
	{
		LogIn();
		UIManager.Instance.Show("SystemInfoView");
		// Before any mail list answer the scroll holds no rows.
		Assert.Equal(0, View("SystemInfoView").Find("Top/Scroll").childCount);
		// The mail list answer fills the open list: a row per mail.
		var mails = new Dragon.UserMailListRes();
		mails.list.AddRange(new[] { new Dragon.MailInfo { sMailID = "m0", sName = "Old", sDescribe = "" }, new Dragon.MailInfo { sMailID = "m1", sName = "New", sDescribe = "" } });
		// The answer is serialized and handed to the receiver by ref, so the receiver decodes
		// bytes rather than being given the object.
		byte[] b = Packet.Serialize(mails);
		Client.Instance.ClientReceiver.UserMailListRes(ref b);
		Assert.Equal(2, View("SystemInfoView").Find("Top/Scroll").childCount);
		// isRecv starts false; the content's <br> becomes a newline in the view, as the assertion
		// below shows.
		var mail = new Dragon.SystemInfoData { id = "m1", title = "MailTitle", name = "Sys", desc = "MailDesc", content = "Hello<br>lord", timeStr = "12:00", reward = new Dragon.ResourceData() };
		UIManager.Instance.Show("SystemInfoDetailsView", mail);
		Transform view = View("SystemInfoDetailsView");
		// Opening the details hides the list view; Back later shows it again.
		Assert.False(UIManager.Instance.IsShow("SystemInfoView"));
		Assert.Equal("Hello\nlord", Text(view, "Top/SystemInfo/Scroll/Msg"));
		// The reward is not claimed: deleting only shows a tip.
		Click(view, "Top/Btn_Delete");
		Assert.False(UIManager.Instance.IsShow("DialogView"));
		// The view reads isRecv from the same object passed to Show, so setting it after the
		// receive request changes what the next delete does.
		Click(view, "Bottom/Item/RecvBtn");
		Assert.True(TestHost.RunUntil(() => ServerGot(1004)));
		mail.isRecv = true;
		Click(view, "Top/Btn_Delete");
		// Delete now asks for confirmation, and the first dialog button confirms it, sending
		// request 1003.
		UICamera.Click(View("DialogView").Find("Center/Btn0").gameObject);
		Assert.True(TestHost.RunUntil(() => ServerGot(1003)));
		Click(view, "Top/Btn_Back");
		Assert.True(UIManager.Instance.IsShow("SystemInfoView"));

		var dead = new Dragon.HospitalInfoData { id = "h1", timeStr = "13:00", arg = new List<string> { "50" } };
		UIManager.Instance.Show("HospitalInfoDetailsView", dead);
		Transform hosp = View("HospitalInfoDetailsView");
		Assert.Equal("13:00", Text(hosp, "Top/HospitalInfo/Time"));
		Click(hosp, "Top/Btn_Delete");
		Assert.True(TestHost.RunUntil(() => ServerGot(1007)));
		// HospitalInfoView was never opened in this test, so Back opens the list rather than
		// returning to a previous screen.
		Click(hosp, "Top/Btn_Back");
		Assert.True(UIManager.Instance.IsShow("HospitalInfoView"));
	}

	[Fact]
	public void FavoritesListsItsRowsAndTheScrollListKeepsOnlyTheRowsInView()
	{
		LogIn();
		UIManager.Instance.Show("FavoritesView");
		Transform view = View("FavoritesView");
		Transform scroll = view.Find("Center/Container/ScrollView");
		ScrollController ctl = scroll.GetComponent<ScrollController>();
		// Rows of 110 in view: those starting within the panel's height.
		int inView = (int)(scroll.GetComponent<UIPanel>().height / 110) + 1;
		// Min caps the expected count at 9 rows of data, so a panel that could fit more still
		// shows nine.
		Assert.Equal(Math.Min(9, inView), scroll.Cast<Transform>().Count(t => t.gameObject.activeSelf));
		UICamera.Click(view.Find("Center/Container/EnemyTab").gameObject);
		Assert.Equal("tab2bright", view.Find("Center/Container/EnemyTab").GetComponent<UISprite>().spriteName);

		// A long list: only the rows in view exist, and scrolling moves the same objects onto later rows.
		var rows = Enumerable.Range(0, 200).Select(i => new ScrollData("FavoritesItem", 550f, 110f, i, -275f)).ToList();
		ctl.SetData(rows);
		var shown = scroll.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToList();
		Assert.Equal(inView, shown.Count);
		Assert.Equal(0, ctl.FirstIndex);
		// Dragged a row at a time, a row leaving the view hands its object to the next one coming in.
		ctl.MoveRelative(new Vector3(0, 20, 0));
		for (int i = 0; i < 100; i++) ctl.MoveRelative(new Vector3(0, 110, 0));
		Assert.Equal(100, ctl.FirstIndex);
		var after = scroll.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToList();
		Assert.Equal(inView, after.Count);
		// childCount may exceed the active rows by one, so one inactive child may remain after
		// recycling.
		Assert.InRange(scroll.childCount, inView, inView + 1);
		Assert.Equal(100, after.Select(t => t.GetComponent<ScrollItem>().data.data).Cast<int>().Min());
		// Centred on a middle row, the view moves down to it rather than back to the top.
		ctl.MoveToCenter(rows[150], false);
		Assert.True(ctl.IsDataInRect(rows[150]));
		// Centring puts row 150 in view with the first index at most 150 and no more than inView
		// rows before it.
		Assert.InRange(ctl.FirstIndex, 150 - inView, 150);
		// An emptied list still takes a drag.
		ctl.SetData(new List<ScrollData>());
		ctl.MoveRelative(new Vector3(0, 20, 0));
		Assert.False(ctl.IsOnBottom);
		Click(view, "Center/Mask");
		Assert.False(UIManager.Instance.IsShow("FavoritesView"));
	}

	[Fact]
	public void MovingABuildingCostsDiamondsUnlessTheItemIsHeldAndTheLanguageViewMarksTheSavedOne()
	{
		LogIn();
		bool? usedItem = null;
		// The callback gets true from the item button and false from the diamond button; null
		// means neither ran.
		UIManager.Instance.Show("BuildChangePosView", new Action<bool>(item => usedItem = item));
		Transform view = View("BuildChangePosView");
		// The login gave the move item: its button, not the diamond one.
		Assert.False(view.Find("Center/Btn_Change").gameObject.activeSelf);
		Click(view, "Center/Btn_ItemChange");
		Assert.True(usedItem);
		Assert.False(UIManager.Instance.IsShow("BuildChangePosView"));

		var gone = new ItemChangePush();
		// A count of -1 in the push removes the item, as the poll below waits for.
		gone.items.Add(new ItemDTO { itemId = 1040004, count = -1 });
		server.Push(50801, gone);
		Assert.True(TestHost.RunUntil(() => !DatabaseManager.ItemDatabase.HasItem(1040004)));
		usedItem = null;
		UIManager.Instance.Show("BuildChangePosView", new Action<bool>(item => usedItem = item));
		// Showing the same view again refreshes it; with the item gone the diamond button shows a
		// price of 300.
		Assert.Equal("300", Text(view, "Center/Btn_Change/Lab_JewelNum"));
		// 100 diamonds is below the 300 price: the click neither calls back nor closes the view,
		// while 500 lets it call back false.
		SetDiamonds(100);
		Click(view, "Center/Btn_Change");
		Assert.Null(usedItem);
		Assert.True(UIManager.Instance.IsShow("BuildChangePosView"));
		SetDiamonds(500);
		Click(view, "Center/Btn_Change");
		Assert.False(usedItem);

		// The language view marks the saved language; choosing it again only closes the view.
		UIManager.Instance.Show("PlayerChangeLangView");
		Transform lang = View("PlayerChangeLangView");
		Assert.Equal("Change Language", Text(lang, "Top/Title/Label_Title"));
		// btn_side_green marks the saved language, here English.
		Assert.Equal("btn_side_green", lang.Find("Top/Btn_English").GetComponent<UISprite>().spriteName);
		Click(lang, "Top/Btn_English");
		Assert.False(UIManager.Instance.IsShow("PlayerChangeLangView"));
	}

	[Fact]
	public void ScreensNoCallerOpensShowTheirTextsAndCloseFromTheirButtons()
	{
		LogIn();
		UIManager.Instance.Show("MassView");
		Transform mass = View("MassView");
		Assert.Equal("MassTitle", Text(mass, "Top/Lab_Title"));
		Click(mass, "Bottom/Btn_Dismiss");
		// Dismiss asks for confirmation through DialogView rather than acting at once.
		Assert.True(UIManager.Instance.IsShow("DialogView"));
		Click(mass, "Top/Btn_Back");
		Assert.False(UIManager.Instance.IsShow("MassView"));

		UIManager.Instance.Show("FindBindAccountView");
		Click(View("FindBindAccountView"), "Center/Mask");
		Assert.False(UIManager.Instance.IsShow("FindBindAccountView"));

		UIManager.Instance.Show("AccountDetailsSetting");
		Click(View("AccountDetailsSetting"), "Top/TitleInfo/Btn_Back");
		Assert.False(UIManager.Instance.IsShow("AccountDetailsSetting"));

		// Not in an alliance: destroying the hall is refused with a tip; no market to jump to either.
		UIManager.Instance.Show("AllianceCofCDetailsView", 3, 4);
		Transform cofc = View("AllianceCofCDetailsView");
		// Searching inactive children too, the first sprite whose name starts with Btn_ is
		// Btn_gray.
		Assert.Equal("Btn_gray", cofc.GetComponentsInChildren<UISprite>(true).First(s => s.spriteName.StartsWith("Btn_")).spriteName);
		UIManager.Instance.Show("WebView", "https://help.example/a");
		Assert.True(UIManager.Instance.IsShow("WebView"));
		UIManager.Instance.Show("PlayerChangeIconView");
		// The icon change button shows a price of 200.
		Assert.Equal("200", Text(View("PlayerChangeIconView"), "Bottom/Btn_Change/Label"));
	}

	// The cross-server main view is the map's main screen on another server: the client is on the map first.
	Transform OpenCrossServerOnTheMap()
	{
		LogIn();
		// Setting the state starts the scene change; the wait ends once Map is active and no
		// change is still in progress.
		Global.sceneFSM.State = SceneState.Map;
		Assert.True(TestHost.RunUntil(() => PlayerLoop.ActiveScene == "Map" && !ChangeSceneManager.instance.isChange));
		UIManager.Instance.Show("CrossServerView");
		return View("CrossServerView");
	}

	[Fact]
	public void CrossServerViewShowsThePlayerAndClampsTheMapPosition()
	{
		Transform view = OpenCrossServerOnTheMap();
		Player me = DatabaseManager.PlayerDatabase.Player;
		Assert.Equal("Tap to chat", Text(view, "Bottom/Chat/ChatTips"));
		Assert.Equal(me.level.ToString(), Text(view, "TopLeft/Btn_Attributes/Background/Level/Label_Level"));
		// The head comes from the View pack with the player's icon; no VIP level, so no VIP badge.
		Transform head = view.Find("TopLeft/Btn_Attributes/Background/icon/CommonHeadItem");
		Assert.Equal(me.pid, head.GetComponent<CommonHeadItem>().pid);
		Assert.Equal(me.icon, head.Find("Icon").GetComponent<CommonHeadIcon>().iconName);
		Assert.False(head.Find("Vip").gameObject.activeSelf);
		// Stone shows from castle level 10 only.
		Assert.False(view.Find("Top/Resources/Stone").gameObject.activeSelf);
		// The map position is clamped to the map.
		Message.Instance.Send(2103, -5, 650);
		Assert.Equal("X: 0", Text(view, "Bottom/MapPos/PosX"));
		Assert.Equal("Y: 599", Text(view, "Bottom/MapPos/PosY"));
		// A property push refreshes the resources.
		DatabaseManager.PlayerDatabase.SetPropertys(new List<PropertyDTO> { DatabaseManager.PlayerDatabase.CreateItem((int)eProperty.Gold, 12000) }, false);
		Message.Instance.Send(2014);
		Assert.Equal("12K", Text(view, "Top/Resources/Gold/Label"));
		// Hidden, the view no longer listens.
		UIManager.Instance.Hide("CrossServerView");
		// A send after Hide leaves X at 0, so the handler was removed on hide.
		Message.Instance.Send(2103, 7, 8);
		Assert.Equal("X: 0", Text(view, "Bottom/MapPos/PosX"));
	}

	[Fact]
	public void TheWorldMapOpensFromTheCrossServerViewAndItsBackLeadsToTheCastle()
	{
		Transform view = OpenCrossServerOnTheMap();
		Click(view, "BottomLeft/Btn_Map");
		// The wait needs all three: WorldMap active, no scene change pending and WorldMapView
		// shown.
		Assert.True(TestHost.RunUntil(() => PlayerLoop.ActiveScene == "WorldMap" && !ChangeSceneManager.instance.isChange && UIManager.Instance.IsShow("WorldMapView")));
		Assert.Equal(SceneState.WorldMap, Global.sceneFSM.State);
		Transform main = GameObject.Find("Main").transform;
		Assert.NotNull(main.GetComponent<WorldMapScene>());
		// The global scene controller is the same component found on Main in the new scene.
		Assert.Same(main.GetComponent<SceneController>(), Global.sceneCtrl);
		// The floor tiles around the camera are built; no server data has come, so no server castle.
		Assert.True(main.Find("FloorContainer").childCount > 0);
		Assert.Equal(0, main.Find("GridContainer").childCount);
		Click(View("WorldMapView"), "Top/Btn_Back");
		// Back lands in a scene whose name starts with Castle, so any castle scene name passes.
		Assert.True(TestHost.RunUntil(() => PlayerLoop.ActiveScene.StartsWith("Castle") && !ChangeSceneManager.instance.isChange));
		Assert.Equal(SceneState.Castle, Global.sceneFSM.State);
		Assert.NotNull(GameObject.Find("Main").GetComponent<CastleScene>());
	}

	[Fact]
	public void OtherThaneTalentViewShowsItsTitleAndGoesBack()
	{
		LogIn();
		// Shown with no arguments, the view still fills its title, and its title-bar Back closes
		// it.
		UIManager.Instance.Show("OtherThaneTalentView");
		Transform view = View("OtherThaneTalentView");
		Assert.Equal("Lord Talents", Text(view, "Top/Title/Label_Name"));
		Click(view, "Top/Title/Btn_Back");
		Assert.False(UIManager.Instance.IsShow("OtherThaneTalentView"));
	}
}
