using System;
using System.Collections.Generic;
using System.Linq;
using slg.protocol;
using UnityEngine;
using Xunit;

// Screens no caller opens yet, the world map scene and the age-up path, against the game server stand-in.
[Collection("Engine")]
public class MoreViewTests : IDisposable
{
	readonly GameServer.Server server = new GameServer.Server();
	readonly List<string> serverLog = new List<string>();

	public void Dispose()
	{
		UIManager.Instance.HideAll();
		UIManager.Instance.DestroyAll();
		ConnectServerManager.Instance.ClearData();
		server.Stop();
	}

	GameServer.Player LogIn()
	{
		server.Log = line => { lock (serverLog) serverLog.Add(line); };
		return TestHost.LogIn(server);
	}

	bool ServerGot(int request) { lock (serverLog) return serverLog.Any(l => l.Contains("request " + request + ",")); }
	static Transform View(string name) => GameObject.Find(name).transform;
	static string Text(Transform tf, string path) => tf.Find(path).GetComponent<UILabel>().text;
	static void Click(Transform tf, string path) => UICamera.Click(tf.Find(path).gameObject);

	// The cross-server main view is the map's main screen on another server: the client is on the map first.
	Transform OpenCrossServerOnTheMap()
	{
		LogIn();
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
		Message.Instance.Send(2103, 7, 8);
		Assert.Equal("X: 0", Text(view, "Bottom/MapPos/PosX"));
	}

	[Fact]
	public void TheWorldMapOpensFromTheCrossServerViewAndItsBackLeadsToTheCastle()
	{
		Transform view = OpenCrossServerOnTheMap();
		Click(view, "BottomLeft/Btn_Map");
		Assert.True(TestHost.RunUntil(() => PlayerLoop.ActiveScene == "WorldMap" && !ChangeSceneManager.instance.isChange && UIManager.Instance.IsShow("WorldMapView")));
		Assert.Equal(SceneState.WorldMap, Global.sceneFSM.State);
		Transform main = GameObject.Find("Main").transform;
		Assert.NotNull(main.GetComponent<WorldMapScene>());
		Assert.Same(main.GetComponent<SceneController>(), Global.sceneCtrl);
		// The floor tiles around the camera are built; no server data has come, so no server castle.
		Assert.True(main.Find("FloorContainer").childCount > 0);
		Assert.Equal(0, main.Find("GridContainer").childCount);
		Click(View("WorldMapView"), "Top/Btn_Back");
		Assert.True(TestHost.RunUntil(() => PlayerLoop.ActiveScene.StartsWith("Castle") && !ChangeSceneManager.instance.isChange));
		Assert.Equal(SceneState.Castle, Global.sceneFSM.State);
		Assert.NotNull(GameObject.Find("Main").GetComponent<CastleScene>());
	}

	[Fact]
	public void OtherThaneTalentViewShowsItsTitleAndGoesBack()
	{
		LogIn();
		UIManager.Instance.Show("OtherThaneTalentView");
		Transform view = View("OtherThaneTalentView");
		Assert.Equal("Lord Talents", Text(view, "Top/Title/Label_Name"));
		Click(view, "Top/Title/Btn_Back");
		Assert.False(UIManager.Instance.IsShow("OtherThaneTalentView"));
	}
}
