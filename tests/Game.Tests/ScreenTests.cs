using System;
using System.Collections.Generic;
using System.Linq;
using slg.protocol;
using UnityEngine;
using Xunit;
using static TestHost;

// The C# screens opened through UIManager, as the client opens them, against the game server stand-in.
// UIManager stays bound to the first "UI Root" of the process, so each test starts by closing what is open.
[Collection("Engine")]
public class ScreenTests : IDisposable
{
	readonly GameServer.Server server = new GameServer.Server();

	public void Dispose()
	{
		ConnectServerManager.Instance.ClearData();
		server.Stop();
	}

	GameServer.Player LogIn() => TestHost.LogIn(server);


	// Starts a march: the start response switches to the map and opens the queue with one row per march.
	MarchData StartMarch(GameServer.Player p, int dx)
	{
		int before = DatabaseManager.MarchDatabase.GetQueues().Count;
		Client.Instance.ClientSender.MarchStartRequest(p.X + dx, p.Y, 0, new List<FormationDTO>(), MarchType.MARCH_PVE, 0);
		Assert.True(TestHost.RunUntil(() => DatabaseManager.MarchDatabase.GetQueues().Count > before && UIManager.Instance.IsShow("MarchQueueView")));
		return DatabaseManager.MarchDatabase.GetQueues().OrderBy(m => m.id).Last();
	}

	[Fact]
	public void MarchQueueRowOpensSpeedUpWhichChecksDiamonds()
	{
		GameServer.Player p = LogIn();
		StartMarch(p, 3);
		MarchData march = StartMarch(p, 5);
		Transform queue = View("MarchQueueView", UILayer.Secondary);
		Transform grid = queue.Find("Top/QueueGrid");
		// Two marches fill the queue of two, so there is no free-slot row.
		Assert.Equal(2, grid.childCount);
		Transform row = grid.GetChild(1);
		Assert.Equal(string.Format("March to {0},{1}", march.TargetPosX, march.TargetPosY), Text(row, "Target"));

		UICamera.Click(row.Find("SpeedUp").gameObject);
		Assert.True(UIManager.Instance.IsShow("MarchSpeedUpView"));
		Transform view = View("MarchSpeedUpView", UILayer.Pupop);
		Assert.Equal("3 speed-ups left", Text(view, "Center/Num"));
		Assert.Equal("50", Text(view, "Center/SpeedUpBtn/Label"));

		GameObject btn = view.Find("Center/SpeedUpBtn").gameObject;
		double end = march.endTime;
		// The speed-up reaches the server, whose timer push brings the end time forward.
		UICamera.Click(btn);
		Assert.True(TestHost.RunUntil(() => DatabaseManager.MarchDatabase.GetMarchData(march.id).endTime < end && DatabaseManager.MarchDatabase.GetMarchData(march.id).speedUpNum == 1));
		Assert.Equal(1, p.Marches[march.id].detail.speedUpNum);
		// Too few diamonds: the click only shows the tip, nothing reaches the server.
		SetDiamonds(10);
		UICamera.Click(btn);
		TestHost.RunUntil(() => false, 0.1f, 20);
		Assert.Equal(1, p.Marches[march.id].detail.speedUpNum);
		// The mask closes the popup and leaves the queue open.
		UICamera.Click(view.Find("Center/Mask").gameObject);
		Assert.False(UIManager.Instance.IsShow("MarchSpeedUpView"));
		Assert.True(UIManager.Instance.IsShow("MarchQueueView"));
	}

	[Fact]
	public void MarchRecallPaysDiamondsOrRefusesWhenTooFew()
	{
		GameServer.Player p = LogIn();
		MarchData march = StartMarch(p, 4);
		UIManager.Instance.Show("MarchRecallView", march.id, (int)march.type, march.endTime);
		Transform view = View("MarchRecallView", UILayer.Pupop);
		Assert.Equal("Recall", Text(view, "Center/Title/Label"));
		Assert.Equal("100", Text(view, "Center/RecallBtn/Label"));
		Assert.False(view.Find("Center/RecallItemBtn").gameObject.activeSelf);

		// Too few diamonds: the click is refused on the client.
		SetDiamonds(99);
		UICamera.Click(view.Find("Center/RecallBtn").gameObject);
		TestHost.RunUntil(() => false, 0.1f, 20);
		Assert.Equal(MarchState.MARCH_STATE_FORWARD, p.Marches[march.id].state);

		SetDiamonds(500);
		UICamera.Click(view.Find("Center/RecallBtn").gameObject);
		// It turns back; recalled in the second it set out, it is home at once and gone from the list.
		Assert.True(TestHost.RunUntil(() => DatabaseManager.MarchDatabase.GetMarchData(march.id)?.state != MarchState.MARCH_STATE_FORWARD));
		Assert.False(UIManager.Instance.IsShow("MarchRecallView"));
	}

	[Fact]
	public void BackReturnsToThePreviousFullViewAndPopupsStackOnTop()
	{
		LogIn();
		var full = new List<bool>();
		var listener = new FullScreenListener(full);
		Message.Instance.Add(1011, listener);
		try
		{
			UIManager.Instance.Show("MapBlackLandView");
			// The black-land list: one row per triple of the parameter.
			Transform rows = View("MapBlackLandView", UILayer.Default).Find("Top/Scroll");
			Assert.Equal(2, rows.childCount);
			Assert.Equal("Black land", Text(rows.GetChild(0), "Title"));
			Assert.Equal("No resources grow here.", Text(rows.GetChild(0), "Msg"));
			UIManager.Instance.Show("HospitalInfoView");
			// A second Default-layer view hides the first.
			Assert.False(UIManager.Instance.IsShow("MapBlackLandView"));
			Assert.True(UIManager.Instance.IsShow("HospitalInfoView"));
			// A popup stacks on top; Back closes only it.
			UIManager.Instance.Show("BuildChangePosView", new Action<bool>(item => { }));
			Assert.True(UIManager.Instance.IsShow("HospitalInfoView"));
			UIManager.Instance.Back();
			Assert.False(UIManager.Instance.IsShow("BuildChangePosView"));
			Assert.True(UIManager.Instance.IsShow("HospitalInfoView"));
			// Back from a Default-layer view reopens the one it replaced.
			UIManager.Instance.Back();
			Assert.True(UIManager.Instance.IsShow("MapBlackLandView"));
			Assert.False(UIManager.Instance.IsShow("HospitalInfoView"));
			// Both are full-screen: on, on+off, off+on.
			Assert.Equal(new[] { true, false, true, false, true }, full);

			UIManager.Instance.HideAll();
			Assert.False(UIManager.Instance.IsShow("MapBlackLandView"));
			UIManager.Instance.DestroyAllHideView();
			PlayerLoop.RunFrame(0.1f);
			Assert.Null(View("MapBlackLandView", UILayer.Default));
			// A name with no view class opens nothing.
			UIManager.Instance.Show("NoSuchView");
			Assert.False(UIManager.Instance.IsShow("NoSuchView"));
		}
		finally
		{
			Message.Instance.Remove(1011, listener);
		}
	}

	[Fact]
	public void DialogButtonsRunTheirCallbackAndCloseAndATipGoesAwayThenCallsBack()
	{
		LogIn();
		// Ends the frame, so the views DestroyAll let go are gone.
		PlayerLoop.RunFrame(0.01f);
		int ok = 0, cancel = 0, closed = 0;
		UIHelper.Dialog2(string.Empty, "Sure?", null, () => ok++, "No", () => cancel++, false);
		Transform dialog = View("DialogView", UILayer.Pupop);
		// No title and no button text: the default ones.
		Assert.Equal("Tip", Text(dialog, "Center/Title"));
		Assert.Equal("Sure?", Text(dialog, "Center/Msg"));
		Assert.Equal("OK", Text(dialog, "Center/Btn0/Label"));
		Assert.True(dialog.Find("Center/Btn1").gameObject.activeSelf);
		Assert.False(dialog.Find("Center/Btn_Close").gameObject.activeSelf);
		UICamera.Click(dialog.Find("Center/Btn0").gameObject);
		Assert.Equal(1, ok);
		Assert.Equal(0, cancel);
		Assert.False(UIManager.Instance.IsShow("DialogView"));
		// One button and a close button with its own callback.
		UIHelper.Dialog3("T", "M", "Go", () => ok++, true, () => closed++);
		Assert.False(dialog.Find("Center/Btn1").gameObject.activeSelf);
		UICamera.Click(dialog.Find("Center/Btn_Close").gameObject);
		Assert.Equal(1, closed);
		Assert.Equal(1, ok);
		Assert.False(UIManager.Instance.IsShow("DialogView"));

		bool done = false;
		UIHelper.TipCallback("Saved", false, 100, () => done = true);
		Transform tip = View("TipView", UILayer.Tip);
		Assert.Equal("Saved", Text(tip, "Center/Label"));
		Assert.Equal(100, tip.Find("Center").localPosition.y);
		TestHost.RunUntil(() => false, 0.5f, 3);
		Assert.True(UIManager.Instance.IsShow("TipView"));
		Assert.False(done);
		Assert.True(TestHost.RunUntil(() => done, 0.5f, 3));
		Assert.False(UIManager.Instance.IsShow("TipView"));
	}

	[Fact]
	public void TheItemCostTipShowsItsTextAndRunsItsActionTellingWhetherTheItemsAreHeld()
	{
		LogIn();
		var held = new List<bool>();
		UIHelper.CostItemTip("Move", "Use one?", 1, held.Add, ItemId.AdvancedMoveCity);
		Transform tip = View("CostTipView", UILayer.Pupop);
		Assert.Equal("Use one?", Text(tip, "Center/Msg"));
		Click(tip, "Center/Btn_Ok");
		UIHelper.CostItemTip("Move", "Use two?", 2, held.Add, ItemId.AdvancedMoveCity);
		Click(tip, "Center/Btn_Ok");
		Assert.Equal(new[] { true, false }, held);
		Assert.False(UIManager.Instance.IsShow("CostTipView"));
	}

	[Fact]
	public void TheWaitViewShowsWhileARequestOrAGameWaitIsPending()
	{
		LogIn();
		Client.Instance.ClientSender.SetLanguageRequest(LanguageManager.Instance.language);
		WaitManager.Instance.AddGameWait(GameWaitType.BattleRecord);
		Assert.True(UIManager.Instance.IsShow("WaitView"));
		// The answer ends the request, the game wait still holds the view.
		TestHost.RunUntil(() => false, 0.1f, 20);
		Assert.True(UIManager.Instance.IsShow("WaitView"));
		WaitManager.Instance.RemoveGameWait(GameWaitType.BattleRecord);
		Assert.False(UIManager.Instance.IsShow("WaitView"));
		// A request with no answer (as the socket adds it) is dropped after ten seconds.
		WaitManager.Instance.Add(60000, 120);
		Assert.True(UIManager.Instance.IsShow("WaitView"));
		Assert.True(TestHost.RunUntil(() => !UIManager.Instance.IsShow("WaitView"), 0.5f, 70));
	}

	class FullScreenListener : IMessage
	{
		readonly List<bool> seen;
		public FullScreenListener(List<bool> seen) { this.seen = seen; }
		public void RecvMsg(int cmd, params object[] data) => seen.Add((bool)data[0]);
	}
}
