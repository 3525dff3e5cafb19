using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using slg.protocol;
using UnityEngine;
using Xunit;

// The client started by the host (GameMain on "Main") against the game server stand-in on a free
// loopback port. Time runs in frames; the socket threads run in real time, so each frame waits a little.
[Collection("Client")]
public class ServerTests : IDisposable
{
	readonly GameServer.Server server = new GameServer.Server();

	public void Dispose()
	{
		Client.Instance.Close();
		server.Stop();
	}

	GameServer.Player LogIn() => TestHost.LogIn(server);

	bool LoggedIn()
	{
		GameServer.Player p = server.World.Players().FirstOrDefault();
		return p != null && p.SessionId != 0 && DatabaseManager.PlayerDatabase.sessionId == p.SessionId && DatabaseManager.PlayerDatabase.Player.pid == (long)p.Id;
	}

	static double Now { get { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0; } }

	[Fact]
	public void LoginFillsThePlayerDatabaseAndTheClock()
	{
		GameServer.Player p = LogIn();
		Player me = DatabaseManager.PlayerDatabase.Player;
		Assert.Equal((long)p.Id, me.pid);
		Assert.Equal(p.Name, me.nickName);
		Assert.Equal(p.X, me.posX);
		Assert.Equal(5000, DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.Gold));
		Assert.InRange(DatabaseManager.SysTimeMS, Now - 5, Now + 5);
	}

	[Fact]
	public void HeartbeatAfterThirtySecondsOfSilenceSetsTheSystemTime()
	{
		LogIn();
		// Thirty silent seconds of frames make the client's clock run ahead of the server's.
		Assert.True(TestHost.RunUntil(() => DatabaseManager.SysTimeMS > Now + 20, 0.5f));
		// The 30-frame check sends PlayerHeartBeatRequest; its response sets the clock back.
		Assert.True(TestHost.RunUntil(() => DatabaseManager.SysTimeMS < Now + 2, 0.05f));
		Assert.Equal(1, server.ConnectionCount);
	}

	[Fact]
	public void ADroppedConnectionIsFoundByTheHeartbeatAndTheClientLogsInAgain()
	{
		GameServer.Player p = LogIn();
		ulong first = p.SessionId;
		server.DropConnections();
		Assert.True(TestHost.RunUntil(() => p.SessionId != first && DatabaseManager.PlayerDatabase.sessionId == p.SessionId, 0.5f));
		// A connection the client gave up on is gone once the server reads its close.
		Assert.True(TestHost.RunUntil(() => server.ConnectionCount == 1, 0.1f, 100));
		Assert.Equal((long)p.Id, DatabaseManager.PlayerDatabase.Player.pid);
	}

	[Fact]
	public void ARefusedConnectionIsRetriedThenTheDisconnectDialogReconnects()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		TestHost.Start(port);
		bool waited = false;
		Assert.True(TestHost.RunUntil(() => (waited |= UIManager.Instance.IsShow("ConnectWaitView")) && UIManager.Instance.IsShow("DialogView"), 0.5f));
		Transform dialog = UIManager.Instance.GetLayer(UILayer.Pupop).Find("DialogView");
		Assert.Equal("Reconnect", dialog.Find("Center/Btn0/Label").GetComponent<UILabel>().text);
		Assert.False(dialog.Find("Center/Btn_Close").gameObject.activeSelf);
		// The dialog's Reconnect button, once the server is up.
		server.Start(port);
		UICamera.Click(dialog.Find("Center/Btn0").gameObject);
		Assert.False(UIManager.Instance.IsShow("DialogView"));
		Assert.True(TestHost.RunUntil(LoggedIn));
	}

	[Fact]
	public void AnAccountLoginRestartShowsTheLoginViewWhoseButtonLogsIn()
	{
		LogIn();
		try
		{
			ConnectServerManager.Instance.SetData("acc", "127.0.0.1", server.Port);
			ConnectServerManager.Instance.ReStartGame(true);
			Assert.True(TestHost.RunUntil(() => UIManager.Instance.IsShow("LoginView")));
			TestHost.Click(TestHost.View("LoginView", UILayer.Default), "Center/Btn_Login");
			Assert.True(TestHost.RunUntil(() => server.World.Players().Any(p => p.Puid == "acc" && p.SessionId == DatabaseManager.PlayerDatabase.sessionId)
				&& PlayerLoop.ActiveScene.StartsWith("Castle")));
		}
		finally { ConnectServerManager.Instance.SetData(string.Empty, "127.0.0.1", server.Port); }
	}

	[Fact]
	public void AFailingHandlerDoesNotStopTheRestOfTheBatch()
	{
		LogIn();
		// A swap of grids the client holds no building on throws in BuildingDatabase; the clock push after it still applies.
		server.Push(204, new BuildingSwapResponse { buildingIdFrom = 900, buildingIdTo = 901 });
		server.Push(50125, new SysTimePush { currTime = 1000000000000 });
		Thread.Sleep(200);
		PlayerLoop.RunFrame(0.01f);
		Assert.InRange(DatabaseManager.SysTime, 1000000000, 1000000002);
	}
}
