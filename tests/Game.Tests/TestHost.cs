using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;
using slg.protocol;
using Xunit;

// The engine stand-in and the client's singletons are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Brings the client up as the host program does, on the checkout's Assets/.
public static class TestHost
{
	// The checkout holding Game.sln: above the test binaries, or above this source file when they are built elsewhere.
	public static string Checkout([CallerFilePath] string file = "")
	{
		return Host.FindCheckout(AppContext.BaseDirectory) ?? Host.FindCheckout(Path.GetDirectoryName(file));
	}

	// An empty engine. A client left by an earlier test is first restarted as the game restarts itself (back to
	// Login through the scene FSM, so the scene it was in is left and disposed, data cleared, the disconnect tip
	// lifted) while its objects still exist; the pool's root lives for the process, as the UI root does.
	public static void Reset()
	{
		if (Global.sceneFSM != null && GameObject.Find("Main") != null)
		{
			ConnectServerManager.Instance.ReStartGame();
			for (int i = 0; i < 30 || (i < 300 && ChangeSceneManager.instance != null && ChangeSceneManager.instance.isChange); i++) PlayerLoop.RunFrame(0.1f);
			Client.Instance.Close();
			// The closed socket's read thread wakes every 10 ms; it must be gone before the next connect reuses the socket.
			Thread.Sleep(50);
		}
		// The host makes its UI root when nothing is kept yet.
		if (PlayerLoop.Kept.Count > 0)
		{
			KeepPool();
			PoolManager.Instance.Clear();
		}
		PlayerLoop.Reset();
	}

	static void KeepPool()
	{
		GameObject pool = PoolManager.Instance.PoolRoot != null ? PoolManager.Instance.PoolRoot.gameObject : null;
		if (pool != null && !PlayerLoop.Kept.Contains(pool)) PlayerLoop.Kept.Add(pool);
	}

	// The client keeps the address it read first, so a later start in the same process is given the port too.
	public static void Start(int port)
	{
		Reset();
		ConnectServerManager.Instance.IP = "127.0.0.1";
		ConnectServerManager.Instance.PORT = port;
		Host.Start(Checkout(), port);
		KeepPool();
	}

	// Runs frames of dt, with a short sleep for the socket's answers, until done or maxFrames; done's last answer.
	public static bool RunUntil(Func<bool> done, float dt = 0.1f, int maxFrames = 3000)
	{
		for (int i = 0; i < maxFrames && !done(); i++)
		{
			PlayerLoop.RunFrame(dt);
			Thread.Sleep(3);
		}
		return done();
	}

	// Starts the server and the client, runs until the login is done and the castle scene is in, and closes the
	// views of the start; the server's player.
	public static GameServer.Player LogIn(GameServer.Server server)
	{
		server.Start(0);
		Start(server.Port);
		Assert.True(RunUntil(() => server.World.Players().Any() && server.World.Players().First().SessionId != 0
			&& DatabaseManager.PlayerDatabase.sessionId == server.World.Players().First().SessionId
			&& DatabaseManager.PlayerDatabase.Player.pid == (long)server.World.Players().First().Id
			&& PlayerLoop.ActiveScene.StartsWith("Castle") && !ChangeSceneManager.instance.isChange));
		UIManager.Instance.HideAll();
		UIManager.Instance.DestroyAll();
		return server.World.Players().Single();
	}

	// The client up in Login with its configs, with no server behind it (port 1).
	public static void StartOffline()
	{
		Start(1);
		Frames(90);
	}

	public static void Frames(int n) => PlayerLoop.Run(n, 1f / 30);
	public static Transform View(string name, UILayer layer) => UIManager.Instance.GetLayer(layer).Find(name);
	public static string Text(Transform tf, string path) => tf.Find(path).GetComponent<UILabel>().text;
	public static void Click(Transform tf, string path) => UICamera.Click(tf.Find(path).gameObject);
	// As a property push sets it.
	public static void SetDiamonds(long n) => DatabaseManager.PlayerDatabase.SetPropertys(new List<PropertyDTO> { DatabaseManager.PlayerDatabase.CreateItem((int)eProperty.Diamond, n) }, false);

	public static Transform FindDeep(Transform t, string name)
	{
		if (t.name == name) return t;
		for (int i = 0; i < t.childCount; i++) { Transform f = FindDeep(t.GetChild(i), name); if (f != null) return f; }
		return null;
	}
}
