using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in and the client's singletons are shared with the other tests that start the host.
[Collection("Client")]
public class ServicesTests
{
	static readonly List<string> errors = new List<string>();
	static ServicesTests()
	{
		Application.logMessageReceived += (c, s, t) => { if (t == LogType.Error || t == LogType.Exception) lock (errors) errors.Add(c); };
	}


	// The client from its start up to the Login scene: resource list, group "Start" (the Config pack), language.
	static void StartClient()
	{
		TestHost.StartOffline();
		lock (errors) errors.Clear();
	}

	class Listener : IMessage
	{
		public readonly List<string> log;
		public readonly string name;
		public Action onRecv;
		public Listener(string name, List<string> log) { this.name = name; this.log = log; }
		public void RecvMsg(int cmd, params object[] data) { log.Add(name + ":" + cmd + ":" + string.Join(",", data)); if (onRecv != null) onRecv(); }
	}

	[Fact]
	public void ConfigTablesComeFromTheConfigPackAsListsAndMaps()
	{
		StartClient();
		ConfigManager cm = ConfigManager.Instance;
		Dictionary<int, SoundConfig> sounds = cm.GetConfig<int, SoundConfig>();
		SoundConfig login = sounds[101];
		Assert.Equal("bgm_login", login.name);
		Assert.True(login.loop);
		Assert.Equal(0.8f, login.volume, 3);
		// The list variant parses the same table again, in row order.
		List<SoundConfig> list = cm.GetConfig<SoundConfig>();
		Assert.Equal(sounds.Count, list.Count);
		Assert.Equal(101, list[0].id);
		// A string key, and the single-row lookup.
		Assert.Equal("3", cm.GetConfig<string, ParameterConfig>("LoadingTipsNum").value);
		Assert.Null(cm.GetConfig<string, ParameterConfig>("NoSuchParameter"));
	}

	[Fact]
	public void ConfigRowsSkipTheHeadersKeepTheFirstOfADuplicateKeyAndParseEachFieldKind()
	{
		TestHost.Reset();
		lock (errors) errors.Clear();
		var tables = new Dictionary<string, string[]>
		{
			["SoundConfig"] = new[] { "id|name|len|loop|volume|priority|limit", "int|string|int|int|float|int|int", "1|a|500|1|50|2|3", "2|b|0|2|100|0|0", "1|dup|0|0|0|0|0" },
			["TextureReduceConfig"] = new[] { "resName|w|h|circle", "string|int|int|string", "head|128|64|32,32,30" },
		};
		ConfigManager.DestorInstance();
		ConfigManager cm = ConfigManager.CreateInstance(name => tables.TryGetValue(name, out string[] t) ? t : null);
		try
		{
			Dictionary<int, SoundConfig> map = cm.GetConfig<int, SoundConfig>();
			Assert.Equal(2, map.Count);
			Assert.Equal("a", map[1].name);
			Assert.Contains(errors, e => e.Contains("SoundConfig id repeated,id=1"));
			SoundConfig b = map[2];
			Assert.False(b.loop);
			Assert.Equal(1f, b.volume, 3);
			Assert.Equal(500, map[1].len);
			// The map stays cached; the list variant parses every row, duplicate included.
			Assert.Same(map, cm.GetConfig<int, SoundConfig>());
			Assert.Equal(3, cm.GetConfig<SoundConfig>().Count);
			Assert.NotSame(map, cm.GetConfig<int, SoundConfig>());

			TextureReduceConfig head = cm.GetConfig<string, TextureReduceConfig>("head");
			Assert.Equal(128, head.textureWide);
			Assert.Equal(new[] { "32", "32", "30" }, head.circleInfo);
			// No table: no rows.
			Assert.Null(cm.GetConfig<int, ShopConfig>());
			Assert.Null(cm.GetConfig<ShopConfig>());
		}
		finally { ConfigManager.DestorInstance(); }
	}

	[Fact]
	public void MessagesReachListenersInOrderAndARemovalDuringASendTakesEffectAtOnce()
	{
		var log = new List<string>();
		var bus = new Message();
		var a = new Listener("a", log);
		var b = new Listener("b", log);
		var c = new Listener("c", log);
		bus.Add(7, a); bus.Add(7, b); bus.Add(7, a); bus.Add(8, c);
		bus.Send(7, 1, "x");
		Assert.Equal(new[] { "a:7:1,x", "b:7:1,x" }, log);

		// a removes b before b's turn and adds c: b is skipped, c waits for the next send.
		log.Clear();
		a.onRecv = () => { bus.Remove(7, b); bus.Add(7, c); };
		bus.Send(7);
		Assert.Equal(new[] { "a:7:" }, log);
		a.onRecv = null;
		log.Clear();
		bus.Send(7);
		Assert.Equal(new[] { "a:7:", "c:7:" }, log);

		// Once the last listener is gone, nothing is sent; a listener removed and added again goes last.
		bus.Remove(7, a); bus.Remove(7, c);
		log.Clear();
		bus.Send(7);
		bus.Add(7, c); bus.Add(7, a);
		bus.Send(7);
		Assert.Equal(new[] { "c:7:", "a:7:" }, log);
		bus.Send(8);
		Assert.Equal("c:8:", log[2]);
	}

	[Fact]
	public void ConfigTextComesFromATextEntryThenTheConfigPackThenTheOverrideFile()
	{
		StartClient();
		ResourceManager rm = ResourceManager.Instance;
		Assert.Equal("id|value", rm.GetConfigText("ParameterConfig")[0]);
		Assert.Null(rm.GetConfigText("NoSuchConfig"));

		string file = FileUtils.PersistentDataPath("ParameterConfig.txt");
		ResourceConfig entry = null;
		try
		{
			// A file in the persistent folder wins over the pack; blank and CRLF lines are dropped.
			FileUtils.WriteFile(file, "id|value\r\n\r\nstring|string\r\nLoadingTipsNum|5\r\n");
			Assert.Equal(new[] { "id|value", "string|string", "LoadingTipsNum|5" }, rm.GetConfigText("ParameterConfig"));
			// A loaded text entry of the same name wins over both.
			entry = rm.Add("ParameterConfig", string.Empty, ".txt");
			entry.data = "id|value\nstring|string\nLoadingTipsNum|7";
			Assert.Equal("LoadingTipsNum|7", rm.GetConfigText("ParameterConfig")[2]);
		}
		finally
		{
			File.Delete(file);
			if (entry != null) rm.Remove("ParameterConfig");
		}
	}

	[Fact]
	public void AGroupLoadsItsPacksOnePerFrameWithProgressAndALoadedMessage()
	{
		StartClient();
		ResourceManager.Instance.RemoveResource("Config");
		Assert.False(ResourceManager.Instance.HasResource("Config"));
		var log = new List<string>();
		var loaded = new Listener("loaded", log);
		Message.Instance.Add(1001, loaded);
		bool done = false;
		try
		{
			Assert.True(LoadManager.Instance.LoadGroup("Start", () => done = true, "Start"));
			Assert.Equal(0f, LoadManager.Instance.GetProgress());
			PlayerLoop.RunFrame(1f / 30);
			Assert.True(done);
			Assert.Equal(100f, LoadManager.Instance.GetProgress());
			Assert.Equal(new[] { "loaded:1001:Config" }, log);
			Assert.NotNull(ResourceManager.Instance.GetResource<TextAsset>("Config", "SoundConfig"));
			// Everything of the group is in: the callback runs at once and nothing is queued.
			done = false;
			Assert.False(LoadManager.Instance.LoadGroup("Start", () => done = true, "Start"));
			Assert.True(done);
		}
		finally { Message.Instance.Remove(1001, loaded); }
	}

	[Fact]
	public void TheLanguageTableFallsBackToTheKeyAndAChangeIsKeptForTheNextStart()
	{
		StartClient();
		LanguageManager lm = LanguageManager.Instance;
		try
		{
			Assert.Equal("EN", lm.language);
			Assert.Equal("Tip", lm.GetLanguage("TipTile"));
			Assert.Equal("NoSuchKey", lm.GetLanguage("NoSuchKey"));
			Assert.Equal("Note", lm.GetSystemLanguage("SysTitle"));

			lm.SetLanguage(LanguageManager.CN);
			Assert.Equal("提示", lm.GetLanguage("TipTile"));
			// A key of the old language only: the key itself.
			Assert.Equal("Reconnect", lm.GetLanguage("Reconnect"));
			Assert.Equal("zh", lm.GetCurLanguageCode());
			Assert.Equal("提示", lm.GetSystemLanguage("SysTitle"));
			// The choice is kept for the next start.
			lm.language = null;
			lm.Init();
			Assert.Equal(LanguageManager.CN, lm.language);
		}
		finally { lm.SetLanguage(LanguageManager.EN); }
	}

	[Fact]
	public void TheWordFilterRejectsAnyTextHoldingAMaskedWord()
	{
		StartClient();
		WordFilterManager filter = WordFilterManager.Instance;
		Assert.True(filter.IsLegal("hello world"));
		Assert.False(filter.IsLegal("no cheating"));
		Assert.False(filter.IsLegal("你是傻瓜吗"));
		// Part of a word is no match; the header lines are no words.
		Assert.True(filter.IsLegal("chea傻"));
		Assert.True(filter.IsLegal("word string"));
		Assert.True(filter.IsLegal(""));
	}

	// A web folder as the update server holds it: <base>/and/Version.txt, <base>/and/<resVersion>/Resource.txt, the packs.
	static string WebFolder(string resVersion, string marker, params (string path, string text)[] files)
	{
		string web = Path.Combine(Path.GetTempPath(), "services-web-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(web, "and"));
		File.WriteAllText(Path.Combine(web, "and", "Version.txt"), VersionJson("1.0.0", resVersion, marker, ""));
		foreach (var f in files)
		{
			string path = Path.Combine(web, "and", f.path);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, f.text);
		}
		return web;
	}

	static string VersionJson(string version, string resVersion, string marker, string url)
	{
		return "{\"version\":\"" + version + "\",\"resVersion\":\"" + resVersion + "\",\"versionRollbackMarker\":\"" + marker + "\",\"resWebPath\":\"\",\"resTestWebPath\":\"" + url + "\"}";
	}

	[Fact]
	public void AHotUpdateFetchesTheNextResourceListAndItsChangedPacksBeforeTheStartGoesOn()
	{
		string web = WebFolder("1.0.1", "0", ("1.0.1/Resource.txt", "Notice\tGameRes/\t.txt\t0\t0\t5\th1\t0\t0\t1.0.1\n"), ("GameRes/Notice.txt", "hello"));
		var server = new HttpStandIn.FileServer(web);
		var log = new List<string>();
		var tips = new Listener("tips", log);
		Message.Instance.Add(MsgCMD.UpdateLoadTips, tips);
		CheckVersionManager cvm = CheckVersionManager.Instance;
		try
		{
			TestHost.Start(1);
			// The saved version data names the update server; the client holds the old text of Notice.
			FileUtils.WriteFile(FileUtils.PersistentDataPath("Version.txt"), VersionJson("1.0.0", "1.0.0", "0", server.Url));
			ResourceManager.Instance.Add("Notice", "GameRes/", ".txt").data = "old";
			Global.isCheckVersionUpdate = true;
			TestHost.RunUntil(() => log.Count > 0, 1f / 30);
			// 1.0.0 -> 1.0.1 is a patch step: the new pack is listed and the player is asked first.
			Assert.Equal(new[] { "tips:1009:" }, log);
			Assert.Equal("Notice", Assert.Single(cvm.updateList).id);
			Assert.Equal(5, cvm.totalSize);
			Assert.NotEqual(SceneState.Login, Global.sceneFSM.State);

			cvm.StartUpdate(true);
			TestHost.RunUntil(() => Global.sceneFSM.State == SceneState.Login, 1f / 30);
			Assert.Equal(SceneState.Login, Global.sceneFSM.State);
			Assert.Equal("hello", ResourceManager.Instance.GetResource("Notice"));
			Assert.Equal("hello", File.ReadAllText(FileUtils.PersistentDataPath("GameRes/Notice.txt")));
			Assert.Contains("\"resVersion\":\"1.0.1\"", File.ReadAllText(FileUtils.PersistentDataPath("Version.txt")));
			Assert.Contains("Notice\tGameRes/\t.txt\t0\t0\t5\th1", File.ReadAllText(FileUtils.PersistentDataPath("Resource.txt")));
		}
		finally
		{
			Global.isCheckVersionUpdate = false;
			Message.Instance.Remove(MsgCMD.UpdateLoadTips, tips);
			cvm.RemoveUpdateFile();
			ResourceManager.Instance.Remove("Notice");
			server.Stop();
			Directory.Delete(web, true);
		}
	}

	[Fact]
	public void VersionsCompareByPartsAndARollbackMarkerWipesTheUpdate()
	{
		StartClient();
		CheckVersionManager cvm = CheckVersionManager.Instance;
		string saved = FileUtils.PersistentDataPath("Version.txt");
		string web = WebFolder("1.0.3", "2");
		var server = new HttpStandIn.FileServer(web);
		try
		{
			// A saved update of the same install wins; a newer install (minor part up) drops it.
			FileUtils.WriteFile(saved, "x");
			cvm.InitVersion(VersionJson("1.0.0", "1.0.0", "0", "a/"), VersionJson("1.0.0", "1.0.5", "0", "b/"));
			Assert.Equal("b/and/", FileUtils.WebPath);
			Assert.True(File.Exists(saved));
			cvm.InitVersion(VersionJson("1.1.0", "1.1.0", "0", "a/"), VersionJson("1.0.0", "1.0.5", "0", "b/"));
			Assert.Equal("a/and/", FileUtils.WebPath);
			Assert.Equal("1.1.0", cvm.version);
			Assert.False(File.Exists(saved));

			// Only a higher major or minor part on the server forces a new install.
			Assert.False(cvm.ForceUpdateVersion("1.1.9"));
			Assert.False(cvm.ForceUpdateVersion("1.0.0"));
			Assert.False(cvm.ForceUpdateVersion(""));
			Assert.True(cvm.ForceUpdateVersion("2.0.0"));

			// The server's rollback marker above the saved one wipes the downloaded files, then goes on.
			FileUtils.WriteFile(saved, "x");
			cvm.InitVersion(VersionJson("1.0.0", "1.0.0", "0", ""), VersionJson("1.0.0", "1.0.2", "1", server.Url));
			Global.isCheckVersionUpdate = true;
			bool done = false;
			cvm.CheckVersionRoll(() => done = true);
			TestHost.RunUntil(() => done, 1f / 30);
			Assert.True(done);
			Assert.False(File.Exists(saved));

			// Saved data from before the marker was written counts as marker 0: the server's 2 still wipes the update.
			FileUtils.WriteFile(saved, "x");
			cvm.InitVersion(VersionJson("1.0.0", "1.0.0", "0", ""), "{\"version\":\"1.0.0\",\"resVersion\":\"1.0.2\",\"resWebPath\":\"\",\"resTestWebPath\":\"" + server.Url + "\"}");
			done = false;
			cvm.CheckVersionRoll(() => done = true);
			Assert.True(TestHost.RunUntil(() => done, 1f / 30, 300));
			Assert.False(File.Exists(saved));
		}
		finally
		{
			Global.isCheckVersionUpdate = false;
			cvm.RemoveUpdateFile();
			server.Stop();
			Directory.Delete(web, true);
		}
	}

	[Fact]
	public void AMovedObjectReachesItsPointInTheGivenTimeThenCallsBackOnce()
	{
		TestHost.Reset();
		MoveManager.Instance.Clear();
		var go = new GameObject("Mover");
		var arrived = new List<object>();
		MoveEntity move = MoveManager.Instance.Create();
		move.SetData(go.transform, Vector3.zero, new Vector3(10, 0, 0), 1f, (m, d) => arrived.Add(d), "home");
		MoveManager.Instance.Add(move);
		PlayerLoop.RunFrame(0.5f);
		MoveManager.Instance.Update();
		Assert.Equal(5f, go.transform.localPosition.x, 3);
		Assert.Empty(arrived);
		for (int i = 0; i < 3; i++) { PlayerLoop.RunFrame(0.5f); MoveManager.Instance.Update(); }
		Assert.Equal(new Vector3(10, 0, 0), go.transform.localPosition);
		Assert.Equal(new object[] { "home" }, arrived);

		// A removed move stops where it is, without its callback.
		MoveEntity other = MoveManager.Instance.Create();
		other.SetData(go.transform, new Vector3(10, 0, 0), new Vector3(10, 0, 10), 1f, (m, d) => arrived.Add(d), "away");
		MoveManager.Instance.Add(other);
		PlayerLoop.RunFrame(0.25f);
		MoveManager.Instance.Update();
		MoveManager.Instance.Remove(other);
		PlayerLoop.RunFrame(1f);
		MoveManager.Instance.Update();
		Assert.Equal(2.5f, go.transform.localPosition.z, 3);
		Assert.Single(arrived);
	}

	static SceneController LookDown(Vector4 rect)
	{
		TestHost.Reset();
		Screen.width = 720; Screen.height = 1280;
		var camGo = new GameObject("Main Camera");
		Camera cam = camGo.AddComponent<Camera>();
		camGo.transform.rotation = Quaternion.Euler(90, 0, 0);
		var touch = new GameObject("TouchCollider");
		SceneController ctrl = new GameObject("Scene").AddComponent<SceneController>();
		ctrl.SetCamera(cam, touch.transform, (type, isUI, isStop) => { }, 10, 30, 0, 100, rect);
		return ctrl;
	}

	[Fact]
	public void TheCameraKeepsItsZoomLimitsEasesToADistanceAndShakesBack()
	{
		SceneController ctrl = LookDown(new Vector4(-1000, 1000, 1000, -1000));
		// Three quarters of the range to start.
		Assert.Equal(25f, ctrl.CameraDistance);
		ctrl.SetCameraDistance(50);
		Assert.Equal(30f, ctrl.CameraDistance);
		ctrl.SetCameraDistance(1);
		Assert.Equal(10f, ctrl.CameraDistance);
		// A pinch may overshoot by the spring-back distance.
		ctrl.CameraSpringBackDistance = 4;
		ctrl.SetCameraDistance(50, true);
		Assert.Equal(34f, ctrl.CameraDistance);

		bool reached = false;
		ctrl.MoveTo(20f, () => reached = true);
		PlayerLoop.RunFrame(1f / 30);
		Assert.InRange(ctrl.CameraDistance, 20.01f, 33.99f);
		PlayerLoop.Run(60, 1f / 30);
		Assert.True(reached);
		Assert.Equal(20f, ctrl.CameraDistance);
		Assert.Equal(20f, ctrl.CameraTransform.position.y, 3);

		ctrl.StartShake(0, 2, 20);
		PlayerLoop.RunFrame(0.05f);
		Assert.Equal(21f, ctrl.CameraTransform.position.y, 3);
		PlayerLoop.Run(10, 0.05f);
		Assert.Equal(20f, ctrl.CameraTransform.position.y, 3);
	}

	[Fact]
	public void TheCameraViewStaysInsideTheMapRect()
	{
		SceneController ctrl = LookDown(new Vector4(-50, 50, 50, -50));
		ctrl.Point = new Vector3(500, 0, -500);
		ctrl.SetCameraDistance(10);
		PlayerLoop.RunFrame(1f / 30);
		Vector3 topLeft = Vector3.zero, bottomRight = Vector3.zero;
		GameUtils.GetCameraViewPoint(ref topLeft, ctrl.MCamera, 0, 1, 10);
		GameUtils.GetCameraViewPoint(ref bottomRight, ctrl.MCamera, 1, 0, 10);
		// Pushed back to the right and bottom edges; the focus follows.
		Assert.Equal(50f, bottomRight.x, 2);
		Assert.Equal(-50f, bottomRight.z, 2);
		Assert.Equal((topLeft.x + bottomRight.x) / 2, ctrl.Point.x, 2);
	}

	[Fact]
	public void TheTraderTakesTheShortestRoundTripThroughTheCities()
	{
		StartClient();
		LuaInterface.LuaState lua = LuaManager.Instance.Lua;
		// Start city 1 at (0,0), then cities 2, 3, 4 listed out of their order along a line.
		lua.DoString("function ServicesTestsCities() return { 1,0,0, 2,30,0, 3,10,0, 4,20,0 } end function ServicesTestsCities2() return { 1,0,0, 2,5,5 } end");
		var table = (LuaInterface.LuaTable)lua.GetFunction("ServicesTestsCities").Call()[0];
		long[] route = MarketShare.GetTradeCitys(table);
		Assert.True(route.SequenceEqual(new long[] { 3, 4, 2 }) || route.SequenceEqual(new long[] { 2, 4, 3 }), string.Join(",", route));
		// A second call starts afresh.
		Assert.Equal(new long[] { 2 }, MarketShare.GetTradeCitys((LuaInterface.LuaTable)lua.GetFunction("ServicesTestsCities2").Call()[0]));
	}

	[Fact]
	public void NewMusicStopsTheOldAnEffectDucksItAndEffectsKeepTheirLimit()
	{
		StartClient();
		SoundManager sm = SoundManager.Instance;
		SoundEntity login = sm.PlayMusic(101);
		Assert.Equal("bgm_login", login.id);
		Assert.True(login.source.loop);
		Assert.Equal(0.8f, login.source.volume, 3);
		SoundEntity castle = sm.PlayMusic(102);
		PlayerLoop.RunFrame(1f / 30);
		Assert.False(sm.IsPlaying("bgm_login"));
		Assert.True(sm.IsPlaying("bgm_castle"));

		// The effect halves the music while it plays; when it ends on its own the music comes back.
		sm.PlayDucking(201);
		Assert.Equal(0.4f, castle.source.volume, 3);
		PlayerLoop.Run(2, 1f / 30);
		Assert.Equal(0.8f, castle.source.volume, 3);
		Assert.False(sm.IsPlaying("sfx_click"));

		// At most two of this effect at once.
		Assert.NotNull(sm.PlaySound(201));
		Assert.NotNull(sm.PlaySound(201));
		Assert.Null(sm.PlaySound(201));
		// A ducking effect refused at that limit leaves the music at its volume; one stopped early brings it back.
		Assert.Null(sm.PlayDucking(201));
		Assert.Equal(0.8f, castle.source.volume, 3);
		PlayerLoop.Run(2, 1f / 30);
		SoundEntity duck = sm.PlayDucking(201);
		Assert.Equal(0.4f, castle.source.volume, 3);
		sm.Stop(duck);
		PlayerLoop.RunFrame(1f / 30);
		Assert.Equal(0.8f, castle.source.volume, 3);
		sm.IsMusic = false;
		PlayerLoop.RunFrame(1f / 30);
		Assert.False(sm.IsPlaying("bgm_castle"));
		Assert.Null(sm.PlayMusic(101));
		sm.IsMusic = true;
	}

	[Fact]
	public void HashesOfAFileAreLowercaseHexAndAMissingFileHasNone()
	{
		string file = Path.Combine(Path.GetTempPath(), "services-hash-" + Guid.NewGuid().ToString("N") + ".txt");
		File.WriteAllText(file, "abc");
		try
		{
			Assert.Equal("900150983cd24fb0d6963f7d28e17f72", HashUtils.MD5(file));
			Assert.Equal("900150983cd24fb0d6963f7d28e17f72", HashUtils.MD5(System.Text.Encoding.ASCII.GetBytes("abc")));
			Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", HashUtils.SHA1(file));
			Assert.Equal("352441c2", HashUtils.CRC32(file));
		}
		finally { File.Delete(file); }
		Assert.Equal(string.Empty, HashUtils.MD5(file));
		Assert.Equal(string.Empty, HashUtils.SHA1(file));
		Assert.Equal(string.Empty, HashUtils.CRC32(file));
	}

	// An atlas as the loader hands it to ResourceManager.AddSprite: walk (action 2) of direction 1 at 10 fps, stand (1) at 5 fps.
	static void ArmyAtlas(string id)
	{
		var atlas = new SpriteAtlas { texture = new Texture2D(64, 32) };
		atlas.datas = Enumerable.Range(1, 4).Select(i => new SpriteData { name = "walk" + i, x = (i - 1) * 16, w = 16, h = 32, sw = 20, sh = 32, ox = 2 }).ToArray();
		atlas.animations = new[]
		{
			new AnimationData { name = "2_1", frameRate = 10, totalFrame = 4, frames = new[] { "walk1", "walk2", "walk3", "walk4" } },
			new AnimationData { name = "1_1", frameRate = 5, totalFrame = 2, frames = new[] { "walk1", "walk3" } },
		};
		ResourceConfig res = ResourceManager.Instance.Add(id, "GameRes/", ".ab");
		res.resType = ResourceType.SpriteAtlas;
		ResourceManager.Instance.AddSprite(res, atlas);
	}

	[Fact]
	public void AWalkLoopsForEverAOneShotCallsItsFrameThenEndsAndARemovedAnimationIsReused()
	{
		StartClient();
		AnimationManager am = AnimationManager.Instance;
		ArmyAtlas("ServicesArmy");
		var parent = new GameObject("Army").transform;
		try
		{
			// As CastleArmy starts its walk: play count 0.
			SimpleAnimation walk = am.Create();
			walk.ATransform.parent = parent;
			walk.Play("ServicesArmy", ActionType.Walk, 1, false, 0, FrameType.First);
			am.Add(walk);
			SpriteRenderer sr = walk.ATransform.GetComponent<SpriteRenderer>();
			Assert.Equal("walk1", sr.sprite.name);
			// The pivot puts the untrimmed centre: (20 / 2 - 2) / 16.
			Assert.Equal(0.5f, sr.sprite.pivot.x, 3);
			var seen = new List<string>();
			for (int i = 0; i < 9; i++) { PlayerLoop.RunFrame(0.1f); seen.Add(sr.sprite.name); }
			Assert.Equal(new[] { "walk2", "walk3", "walk4", "walk1", "walk2", "walk3", "walk4", "walk1", "walk2" }, seen);
			Assert.True(walk.isPlay);

			// Once, flipped, with a call at frame 2: the call, then the end on the last frame.
			var calls = new List<string>();
			SimpleAnimation once = am.Create();
			once.ATransform.parent = parent;
			once.PlayToFrame = a => calls.Add("frame" + ((BaseAnimation)a).CurrentFrame);
			once.PlayComplete = a => calls.Add("done");
			once.Play("ServicesArmy", ActionType.Stand, 1, true, 1, FrameType.First, 2);
			am.Add(once);
			SpriteRenderer osr = once.ATransform.GetComponent<SpriteRenderer>();
			PlayerLoop.RunFrame(0.2f);
			Assert.Equal(new[] { "frame2" }, calls);
			Assert.Equal("walk3", osr.sprite.name);
			Assert.True(osr.flipX);
			PlayerLoop.Run(3, 0.2f);
			Assert.Equal(new[] { "frame2", "done" }, calls);
			Assert.False(once.isPlay);
			Assert.Equal("walk3", osr.sprite.name);

			// Removed: hidden and cleared on the next update, then handed out again.
			am.Remove(walk);
			PlayerLoop.RunFrame(0.1f);
			Assert.False(walk.ATransform.gameObject.activeSelf);
			Assert.Null(sr.sprite);
			Assert.Same(walk, am.Create());

			// The whole atlas goes: no cache, no resource.
			am.RemoveAnimation("ServicesArmy");
			Assert.False(ResourceManager.Instance.HasResource("ServicesArmy"));
			Assert.Null(am.GetAnimationCache("ServicesArmy"));
		}
		finally
		{
			am.Clear();
			ResourceManager.Instance.Remove("ServicesArmy");
		}
	}

	[Fact]
	public void APrefabWaitsForItsPackThenComesFromThePoolOnceReturned()
	{
		StartClient();
		ResourceManager.Instance.RemoveResource("BattleBullet");
		var parent = new GameObject("Holder").transform;
		var placed = new List<GameObject>();
		PrefabEntity first = PrefabManager.Instance.Add("BattleBullet", "Bullet_arrow", parent, e => placed.Add(e.gameObject));
		Assert.Null(first.gameObject);
		TestHost.RunUntil(() => placed.Count > 0, 1f / 30);
		GameObject arrow = Assert.Single(placed);
		Assert.Same(parent, arrow.transform.parent);
		Assert.True(arrow.activeInHierarchy);

		// Returned: hidden under the pool root, then the next request of the same prefab gets it back at once.
		first.Clear();
		Assert.True(ReferenceEquals(PoolManager.Instance.PoolRoot, arrow.transform.parent));
		Assert.Null(first.gameObject);
		var other = new GameObject("Other").transform;
		PrefabEntity second = PrefabManager.Instance.Add("BattleBullet", "Bullet_arrow", other, e => placed.Add(e.gameObject));
		Assert.Same(arrow, second.gameObject);
		Assert.Same(other, arrow.transform.parent);
		Assert.True(arrow.activeInHierarchy);
		// Another prefab of the pack is a new object.
		Assert.NotSame(arrow, PoolManager.Instance.GetAtPool("BattleBullet", "Bullet_stone", other));

		// Copies of a template are pooled under their clone name.
		GameObject template = new GameObject("Spark");
		GameObject copy = PoolManager.Instance.GetGo(template, parent);
		Assert.Equal("Spark(Clone)", copy.name);
		PoolManager.Instance.PoolGo(copy);
		Assert.Same(copy, PoolManager.Instance.GetGo(template, other));
		Assert.NotSame(copy, PoolManager.Instance.GetGo(template, other));
		PoolManager.Instance.Clear();
	}

	[Fact]
	public void PerlinNoiseIsTheSameForASeedAndVariesSmoothly()
	{
		var a = new LibNoise.Generator.Perlin(1, 2, 0.5, 6, 7, LibNoise.QualityMode.Medium);
		var b = new LibNoise.Generator.Perlin(1, 2, 0.5, 6, 7, LibNoise.QualityMode.Medium);
		var c = new LibNoise.Generator.Perlin(1, 2, 0.5, 6, 8, LibNoise.QualityMode.Medium);
		var values = new List<double>();
		for (double x = 0.05; x < 20; x += 0.37)
		{
			double v = a.GetValue(x, 0.3, x * 0.5);
			Assert.Equal(v, b.GetValue(x, 0.3, x * 0.5));
			Assert.InRange(v, -2, 2);
			// Close points, close values.
			Assert.InRange(Math.Abs(a.GetValue(x + 0.001, 0.3, x * 0.5) - v), 0, 0.05);
			values.Add(v);
		}
		Assert.True(values.Distinct().Count() > values.Count / 2);
		Assert.True(values.Max() - values.Min() > 0.3);
		Assert.NotEqual(a.GetValue(3.3, 0.3, 1.7), c.GetValue(3.3, 0.3, 1.7));
		// The map floor's heights: a fifth of the low-quality noise on the ground plane, the same at each call.
		var provider = new NoiseProvider();
		var low = new LibNoise.Generator.Perlin { Quality = LibNoise.QualityMode.Low };
		Assert.Equal((float)low.GetValue(4.2, 0, 9.1) * 0.2f, provider.GetValue(4.2f, 9.1f), 5);
		Assert.Equal(provider.GetValue(4.2f, 9.1f), new NoiseProvider().GetValue(4.2f, 9.1f));
	}

	// The client logged in against the game server stand-in, with the views of the start closed.
	static GameServer.Player LogIn(GameServer.Server server)
	{
		GameServer.Player me = TestHost.LogIn(server);
		lock (errors) errors.Clear();
		return me;
	}

	static List<string> Logs(Action act)
	{
		var logs = new List<string>();
		Application.LogCallback cb = (c, s, t) => { lock (logs) logs.Add(c); };
		Application.logMessageReceived += cb;
		try { act(); } finally { Application.logMessageReceived -= cb; }
		return logs;
	}

	[Fact]
	public void TheFirstAnswerOfEachTimedRequestIsReportedOnceAndEverySixAnswersTheirAverage()
	{
		var server = new GameServer.Server();
		try
		{
			LogIn(server);
			var wm = new WaitManager();
			List<string> logs = Logs(() =>
			{
				// Role list (100): sent at 0, answered 0.3s later; the frame before was 0.2s ago, so 0.2s is taken off.
				wm.AddNetDelyListenr(7, OpcodeDefine.CSGetRoleList);
				wm.AddNetDelyListenr(8, 120);
				PlayerLoop.RunFrame(0.3f);
				wm.Remove(OpcodeDefine.CSGetRoleList, 7, Time.realtimeSinceStartup - 0.2f);
				// A second answer of the same kind is not reported; the delay stays when the sync wait is too long to take off.
				wm.AddNetDelyListenr(9, OpcodeDefine.CSGetRoleList);
				wm.Add(10, OpcodeDefine.CSSelectRole, false);
				PlayerLoop.RunFrame(0.3f);
				wm.Remove(OpcodeDefine.CSSelectRole, 10, Time.realtimeSinceStartup - 0.1f);
				wm.Remove(OpcodeDefine.CSGetRoleList, 9, Time.realtimeSinceStartup);
				// Pushes (50000 and up) end no wait.
				wm.Remove(50001, 9, Time.realtimeSinceStartup);
				for (int seq = 11; seq < 15; seq++)
				{
					wm.Add(seq, 120, false);
					wm.Remove(120, seq, Time.realtimeSinceStartup);
				}
				TestHost.RunUntil(() => false, 1f / 30, 100);
			});
			string[] reports = logs.Where(l => l.StartsWith("send net operate dely:")).ToArray();
			Assert.Equal(3, reports.Length);
			Func<string, float> delay = r => float.Parse(r.Split(' ').Last(), System.Globalization.CultureInfo.InvariantCulture);
			Assert.StartsWith("send net operate dely:100 ", reports[0]);
			Assert.Equal(0.1f, delay(reports[0]), 3);
			Assert.StartsWith("send net operate dely:101 ", reports[1]);
			Assert.Equal(0.3f, delay(reports[1]), 3);
			// The sixth answer sends the average.
			Assert.StartsWith("send net operate dely:131 ", reports[2]);
			Assert.Equal(3, logs.Count(l => l.StartsWith("Send,") && l.EndsWith(" id:131")));
			Assert.Equal(1, server.ConnectionCount);
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void AChosenLanguageRelabelsTheOpenViewTellsTheServerAndOtherViewsOnTheirNextShowAndTheNextStart()
	{
		var server = new GameServer.Server();
		try
		{
			GameServer.Player me = LogIn(server);
			LanguageManager.Instance.SetLanguage(LanguageManager.EN);
			UIManager.Instance.Show("PlayerChangeLangView");
			PlayerLoop.RunFrame(0.1f);
			Transform view = UIManager.Instance.GetLayer(UILayer.Default).Find("PlayerChangeLangView");
			UILabel title = view.Find("Top/Title/Label_Title").GetComponent<UILabel>();
			Assert.Equal("Change Language", title.text);
			Assert.Equal("btn_side_green", view.Find("Top/Btn_English").GetComponent<UISprite>().spriteName);

			UICamera.Click(view.Find("Top/Btn_Russian").gameObject);
			Transform dialog = UIManager.Instance.GetLayer(UILayer.Pupop).Find("DialogView");
			Assert.True(UIManager.Instance.IsShow("DialogView"));
			// Nothing changes before the player confirms.
			Assert.Equal(LanguageManager.EN, LanguageManager.Instance.language);
			UICamera.Click(dialog.Find("Center/Btn0").gameObject);
			Assert.Equal("Сменить язык", title.text);
			Assert.Equal("btn_side_green", view.Find("Top/Btn_Russian").GetComponent<UISprite>().spriteName);
			Assert.Equal("btn_side_blue", view.Find("Top/Btn_English").GetComponent<UISprite>().spriteName);
			Assert.Equal(LanguageManager.RE, PlayerPrefs.GetString("Language"));
			TestHost.RunUntil(() => me.Language == LanguageManager.RE, 1f / 30, 1000);
			Assert.Equal(LanguageManager.RE, me.Language);

			// A view that is not shown is relabelled when it is shown again.
			UIManager.Instance.Hide("PlayerChangeLangView");
			LanguageManager.Instance.SetLanguage(LanguageManager.EN);
			UIManager.Instance.LanguageChange();
			Assert.Equal("Сменить язык", title.text);
			UIManager.Instance.Show("PlayerChangeLangView");
			Assert.Equal("Change Language", title.text);

			// The next start comes up in the language chosen.
			UICamera.Click(view.Find("Top/Btn_Russian").gameObject);
			UICamera.Click(dialog.Find("Center/Btn0").gameObject);
			TestHost.StartOffline();
			Assert.Equal(SceneState.Login, Global.sceneFSM.State);
			Assert.Equal("Сменить язык", LanguageManager.Instance.GetLanguage("AccountChangeLang"));
		}
		finally
		{
			LanguageManager.Instance.SetLanguage(LanguageManager.EN);
			UIManager.Instance.HideAll();
			server.Stop();
		}
	}

	[Fact]
	public void APurchaseIsPaidOnceAfterTheCheckAndEndsUnpaidWithOrWithoutTheSdk()
	{
		var server = new GameServer.Server();
		try
		{
			GameServer.Player me = LogIn(server);
			long diamonds = DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.Diamond);
			List<string> logs = Logs(() =>
			{
				// A refused check keeps the order; the accepted one pays it, once.
				RechargeShare.Pay("gem_1", 1, "1001", "0", "0.99", "60");
				RechargeShare.RechargeCheckResoult(1);
				RechargeShare.RechargeCheckResoult(0);
				RechargeShare.RechargeCheckResoult(0);
				// Through the store of the platform: no store answers.
				Global.isUseSdk = true;
				RechargeShare.Pay("gem_2", 1, "1002", "0", "4.99", "300");
				RechargeShare.RechargeCheckResoult(0);
				TestHost.RunUntil(() => false, 1f / 30, 150);
			});
			string[] paid = logs.Where(l => l.StartsWith("ReallyPay")).Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1]).ToArray();
			Assert.Equal(new[] { "productId:gem_1", "productId:", "productId:gem_2" }, paid);
			Assert.Equal(diamonds, DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.Diamond));
			Assert.Equal(500, me.Props[GameServer.Player.Diamond]);
		}
		finally
		{
			Global.isUseSdk = false;
			server.Stop();
		}
	}
}
