/*
 * Drives engine-side managers with simulated frames and checks what they visibly do: tip timers,
 * map geometry, files, pooled particles, tweens, flights, cut-out textures, exception reports,
 * dials, meshes, the web view, uploads and swipe lists. Tests start from TestHost.StartOffline,
 * TestHost.Reset or a login against a local GameServer.Server. PlayerLoop.Run and RunFrame move
 * time forward by given frame lengths, so every timing check is a sum of frame times. Files,
 * servers and views that a test creates are removed in finally blocks so later tests see a clean
 * host.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine-side services: timers of the building tips, file and map rules, textures, particles, UI animations,
// flights, screen fitting and the HTTP reports.
public class EngineServicesTests
{
	/// <summary>
	/// Tests that need loaded packs or UI call this; the pure-logic tests call TestHost.Reset
	/// instead.
	/// </summary>
	static void StartClient()
	{
		TestHost.StartOffline();
	}

	[Fact]
	public void ResearchAndTrainingTimersFeedTheTipsAndTrainingOutlivesItsCountdown()
	{
		TestHost.Reset();
		// The int read back is the base that the research and training times below are offset
		// from.
		DatabaseManager.SetSysTime(1000000L * 1000);
		int now = DatabaseManager.SysTime;
		// The start is 10 before now and the end 50 after, so the research is under way when the
		// tip is checked.
		TechShare.SetTime(9, "army", "tech_icon", now - 10, now + 50, "Bronze");
		BuildingTimeData tech = DatabaseManager.BuildingTipDatabase.techTime;
		Assert.Equal("tech_icon", tech.techIcon);
		Assert.Equal(string.Empty, tech.armyIcon);
		Assert.True(TechShare.IsTeching());
		TechShare.RemoveTime();
		Assert.Null(DatabaseManager.BuildingTipDatabase.techTime);
		// RemoveTime clears the tip and also resets the timer handle to 0.
		Assert.Equal(0, TechShare.timerTaskId);
		// Research finished early or cancelled is no longer in progress.
		Assert.False(TechShare.IsTeching());

		// Building 301 trains 20 soldiers, and the tip shows that count.
		TrainShare.SetTime(301, "army_icon", "", now, now + 30, "Spearman", 20);
		BuildingTimeData train = DatabaseManager.BuildingTipDatabase.trainingTime[301];
		Assert.Equal(20, train.showNum);
		Assert.True(TrainShare.IsTraining(301));
		// The countdown's end takes the tip away; the building still counts as training until its soldiers are taken.
		train.callBack();
		Assert.False(DatabaseManager.BuildingTipDatabase.trainingTime.ContainsKey(301));
		Assert.True(TrainShare.IsTraining(301));
		TrainShare.RemoveArmyPao(301);
		Assert.False(TrainShare.IsTraining(301));
	}

	[Fact]
	public void LinesCrossRectsOnlyWithinTheirSegmentAndTheWorldMapSpiralsOut()
	{
		// The rect (0,10)-(10,0): world y falls downward.
		Assert.True(MapUtils.IsLineIntersectRect(-5, 5, 15, 5, 0, 10, 10, 0));
		// A diagonal through the rect crosses it too.
		Assert.True(MapUtils.IsLineIntersectRect(-5, -5, 15, 15, 0, 10, 10, 0));
		// The same line, cut short before the rect; and one that passes by.
		Assert.False(MapUtils.IsLineIntersectRect(-5, 5, -1, 5, 0, 10, 10, 0));
		Assert.False(MapUtils.IsLineIntersectRect(-5, 20, 15, 20, 0, 10, 10, 0));
		// Corners given the other way round.
		Assert.True(MapUtils.IsLineIntersectRect(5, -5, 5, 15, 10, 0, 0, 10));
		// A point on a corner counts as inside.
		Assert.True(MapUtils.IsPointRect(10, 0, 0, 10, 10, 0));
		Assert.False(MapUtils.IsPointRect(5, 11, 0, 10, 10, 0));

		int fold;
		// With 5, the result is six x,y pairs that start at the origin and step round it. With 1
		// it is the origin alone, and fold is 0.
		Assert.Equal(new[] { 0, 0, 1, 0, 1, 1, 0, 1, -1, 1, -1, 0 }, MapUtils.GetWorldMapData(5, out fold));
		Assert.Equal(new[] { 0, 0 }, MapUtils.GetWorldMapData(1, out fold));
		Assert.Equal(0, fold);

		int gx, gy;
		// x is 5.2 / 2 = 2.6, taken down to 2. y is the negated world value, 3 / 2 = 1.5, taken
		// down to 1.
		MapUtils.RectWorldToGrid(5.2f, -3f, out gx, out gy, 2f, 2f);
		Assert.Equal((2, 1), (gx, gy));
		float px, py;
		// Going back: (2, 1) gives (2·2, -(1·2)) = (4, -2), the cell's corner rather than the
		// original point.
		MapUtils.RectGridToWorld(2, 1, out px, out py, 2f, 2f);
		Assert.Equal((4f, -2f), (px, py));
		// The small-map bound is 199 cells of 11.55·0.1 by 13.337·0.1 with a margin of 3. The
		// finally block restores the big map for later tests.
		MapUtils.isBigMap = false;
		try { Assert.Equal(new Vector4(-3f, 3f, 199 * 11.55f * 0.1f + 3f, -(199 * 13.337f * 0.1f + 3f)), MapUtils.GetSceneBound()); }
		finally { MapUtils.isBigMap = true; }
	}

	[Fact]
	public void FilesAppendReadBackAndAreListedByExtension()
	{
		// A fresh temp folder per run, deleted in finally.
		string dir = Path.Combine(Path.GetTempPath(), "EngineServices_" + Guid.NewGuid().ToString("N"));
		try
		{
			string log = Path.Combine(dir, "a", "log.txt");
			// The write creates the missing folder "a". A second write appends, so the file holds
			// "one\ntwo\n", which is 8 bytes.
			Assert.True(FileUtils.WriteStringFile(log, "one\n"));
			FileUtils.WriteStringFile(log, "two\n");
			var lines = new List<string> { "kept" };
			// The list overload adds lines after the existing entries instead of replacing them.
			FileUtils.ReadFile(log, ref lines);
			Assert.Equal(new[] { "kept", "one", "two" }, lines);
			Assert.Equal(8, FileUtils.GetFileSize(log));
			// WriteFile replaces.
			FileUtils.WriteFile(log, "three");
			Assert.Equal("three", FileUtils.ReadFile(log));
			// CopyFile creates the nested folders b/c.
			Assert.True(FileUtils.CopyFile(log, Path.Combine(dir, "b", "c", "copy.lua")));
			File.WriteAllText(Path.Combine(dir, "b", "skip.meta"), "");
			File.WriteAllText(Path.Combine(dir, "noext"), "");
			// The include string ".txt.lua" matches both extensions, ".meta" is excluded, and the
			// file "noext" has no extension and is not listed.
			var found = FileUtils.GetFiles(new DirectoryInfo(dir), ".txt.lua", ".meta").Select(f => f.Name).OrderBy(n => n);
			Assert.Equal(new[] { "copy.lua", "log.txt" }, found);
			// An empty include string matches every extension, but the file without one is still
			// left out.
			Assert.Equal(new[] { "copy.lua", "log.txt", "skip.meta" }, FileUtils.GetFiles(new DirectoryInfo(dir), "", ".x").Select(f => f.Name).OrderBy(n => n));
			FileUtils.DeleteFile(log);
			// After deletion, each read gives an empty result (null bytes, empty text, size 0)
			// instead of throwing.
			Assert.Null(FileUtils.ReadFileBytes(log));
			Assert.Equal(string.Empty, FileUtils.ReadFile(log));
			Assert.Equal(0, FileUtils.GetFileSize(log));
		}
		finally { FileUtils.DeleteDirectory(dir); }
	}

	[Fact]
	public void ATimedParticleIsPooledAtItsEndAndReusedAndAnEndlessOneWaitsForItsRemoval()
	{
		StartClient();
		// Loads the pack only if it is not cached, then runs frames at 30 per second until it is
		// present.
		if (!ResourceManager.Instance.HasResource("MapAllianceNuclearsilo")) LoadManager.Instance.Load("MapAllianceNuclearsilo");
		Assert.True(TestHost.RunUntil(() => ResourceManager.Instance.HasResource("MapAllianceNuclearsilo"), 1f / 30));
		var parent = new GameObject("Silo").transform;
		int ended = 0;
		// Life of 1 s, with a callback at its end.
		ParticleEntity timed = ParticleManager.Instance.Add("MapAllianceNuclearsilo", "Eft_nuke", 1f, parent, false, false, () => ended++);
		GameObject obj = timed.obj;
		Assert.Same(parent, obj.transform.parent);
		// 20 frames of 0.03 s make 0.6 s, so the particle is still attached. The next 0.6 s pass
		// the 1 s mark, it moves under PoolTransform and the callback runs once.
		PlayerLoop.Run(20, 0.03f);
		Assert.Same(parent, obj.transform.parent);
		PlayerLoop.Run(20, 0.03f);
		Assert.Same(ParticleManager.Instance.PoolTransform, obj.transform.parent);
		Assert.Equal(1, ended);
		// The pooled one comes back; an endless one (-1) stays until it is removed.
		ParticleEntity endless = ParticleManager.Instance.Add("MapAllianceNuclearsilo", "Eft_nuke", -1, parent);
		Assert.Same(obj, endless.obj);
		Assert.Same(parent, obj.transform.parent);
		// Six seconds of frames leave the endless particle attached.
		PlayerLoop.Run(60, 0.1f);
		Assert.Same(parent, obj.transform.parent);
		ParticleManager.Instance.Remove(endless);
		Assert.Same(ParticleManager.Instance.PoolTransform, obj.transform.parent);
		ParticleManager.Instance.Clear();
		// Clear destroys the pooled objects; Unity's == null is true for a destroyed object.
		Assert.True(obj == null);
	}

	[Fact]
	public void ATweenAnimationCallsBackAfterItsLongestTweenOnceAndARemovedOneNever()
	{
		StartClient();
		var go = new GameObject("Banner");
		var move = go.AddComponent<TweenPosition>();
		move.duration = 0.3f; move.delay = 0.2f;
		// The move ends at 0.2 delay + 0.3 = 0.5 s, and the alpha tween at 0.4 s. The longer one
		// sets the callback time, and the callback is passed 0.5.
		go.AddComponent<TweenAlpha>().duration = 0.4f;
		int code = AniPlayManager.Instance.AddAni(go.transform);
		var calls = new List<float>();
		AniPlayManager.Instance.Play(code, true, d => calls.Add(d));
		// At 0.4 s there is no call yet. By 0.8 s there is exactly one, and 0.4 s more adds none.
		PlayerLoop.Run(4, 0.1f);
		Assert.Empty(calls);
		PlayerLoop.Run(4, 0.1f);
		Assert.Equal(new[] { 0.5f }, calls);
		PlayerLoop.Run(4, 0.1f);
		Assert.Single(calls);
		// Played again, then removed before its end: no call; the code is gone.
		AniPlayManager.Instance.Play(code, false, d => calls.Add(d));
		AniPlayManager.Instance.RemoveAni(code);
		PlayerLoop.Run(10, 0.1f);
		// Playing a removed code does nothing.
		AniPlayManager.Instance.Play(code, true, d => calls.Add(d));
		PlayerLoop.Run(10, 0.1f);
		Assert.Single(calls);
		UnityEngine.Object.Destroy(go);
	}

	[Fact]
	public void AFlightReachesItsTargetInItsPointsThenCallsBackOnceAndAnUnregisteredTypeDoesNotFly()
	{
		StartClient();
		var target = new GameObject("ExpBar").transform;
		target.position = new Vector3(10, 5, 0);
		var coin = new GameObject("Coin").transform;
		// Only the Exp type gets a target, so the RankDamond flight never calls back.
		FlyEffectManager.Instance.RegData(FlyEffectType.Exp, target);
		var arrived = new List<Transform>();
		// Four points: after 3 frames the coin is on its way, after 5 it is at the target, and the
		// callback comes only in the later frames.
		FlyEffectManager.Instance.PlayTF(FlyEffectType.Exp, coin, t => arrived.Add(t), 4);
		FlyEffectManager.Instance.PlayTF(FlyEffectType.RankDamond, new GameObject("Other").transform, t => arrived.Add(t));
		PlayerLoop.Run(3, 0.03f);
		Assert.True(coin.position.x > 0 && coin.position.x < 10);
		PlayerLoop.Run(2, 0.03f);
		Assert.Equal(target.position, coin.position);
		Assert.Empty(arrived);
		PlayerLoop.Run(5, 0.03f);
		Assert.Equal(new[] { coin }, arrived);
		// Cut short by the restart's Clear: still called back once.
		FlyEffectManager.Instance.PlayTF(FlyEffectType.Exp, coin, t => arrived.Add(t), 40);
		PlayerLoop.RunFrame(0.03f);
		FlyEffectManager.Instance.Clear();
		PlayerLoop.Run(3, 0.03f);
		Assert.Equal(2, arrived.Count);
		FlyEffectManager.Instance.Dispose();
	}

	[Fact]
	public void ACutOutIconTakesItsSizeAndCentreFromItsRowAndItsItemIsReusedPerParentAndFromThePool()
	{
		StartClient();
		var slot = new GameObject("AgeSlot").transform;
		// 200 x 100, centre (50, 40) from the top, radius 25: scaled by 200 / 25 and shifted so the centre sits in the slot.
		GameObject item = TextureReduceManager.Instance.AddCircleTexture(slot, "TexAge", "age_icon_1", 1f);
		Assert.Same(slot, item.transform.parent);
		UITexture tex = item.GetComponent<UITexture>();
		Assert.Equal((200, 100), (tex.width, tex.height));
		// 200 / 25 = 8.
		Assert.Equal(Vector3.one * 8f, item.transform.localScale);
		// x: the centre is 50 from the left against a texture centre of 100, so (100 − 50)·8 =
		// 400. y: the centre is 40 from the top against 50, so the texture moves down 10·8 = 80.
		Assert.True((new Vector3(400f, -80f, 0f) - item.transform.localPosition).magnitude < 0.01f);
		// For the same parent and icon, the existing item is returned even when a square is asked
		// for, and its scale is kept.
		Assert.Same(item, TextureReduceManager.Instance.AddSquareTexture(slot, "TexAge", "age_icon_1", 1f));
		Assert.Equal(Vector3.one * 8f, item.transform.localScale);
		// Returned to the pool, it serves the next parent, rebuilt for its icon.
		TextureReduceManager.Instance.RemoveTexture(item);
		var head = new GameObject("HeadSlot").transform;
		// The pooled item is rebuilt for the new icon: the texture name changes and the scale goes
		// back to one.
		GameObject again = TextureReduceManager.Instance.AddSquareTexture(head, "TexRole", "role_head_1", 0.5f);
		Assert.Same(item, again);
		Assert.Same(head, again.transform.parent);
		Assert.Equal("role_head_1", again.GetComponent<TextureReduce>().textureName);
		Assert.Equal(Vector3.one, again.transform.localScale);
		// An icon with no row, as a training tip's army icon, gets the item unshaped.
		var army = new GameObject("ArmySlot").transform;
		GameObject plain = TextureReduceManager.Instance.AddCircleTexture(army, "TexHead", "army_icon", 0.1f);
		Assert.Same(army, plain.transform.parent);
		Assert.Equal("army_icon", plain.GetComponent<TextureReduce>().textureName);
		UnityEngine.Object.Destroy(army.gameObject);
		UnityEngine.Object.Destroy(slot.gameObject);
		UnityEngine.Object.Destroy(head.gameObject);
	}

	[Fact]
	public void EachDistinctExceptionIsWrittenOnceToTheReportFile()
	{
		StartClient();
		// The report file is removed before the test and again in finally.
		string file = FileUtils.PersistentDataPath("ExceptionLogReport.txt");
		FileUtils.DeleteFile(file);
		// Throwing and catching inside Fault gives every exception from it the same stack.
		Exception Fault(string m) { try { throw new InvalidOperationException(m); } catch (Exception e) { return e; } }
		// Each start of the client in this process adds a reporter: every one records a stack once.
		string[] Records() => FileUtils.ReadFile(file).Split("<br>\r\n", StringSplitOptions.RemoveEmptyEntries);
		Exception first = Fault("first");
		try
		{
			Debug.LogException(first);
			// n counts the reporters added so far; logging the same exception again adds nothing.
			int n = Records().Length;
			Assert.True(n >= 1);
			Debug.LogException(first);
			Assert.Equal(n, Records().Length);
			// Keyed by the stack, not the message; a fault from another place is new.
			Debug.LogException(Fault("second"));
			Assert.Equal(n, Records().Length);
			try { throw new ArgumentException("third"); } catch (Exception e) { Debug.LogException(e); }
			// An exception thrown at another place makes every reporter write once more.
			Assert.Equal(2 * n, Records().Length);
			var rec = (Dictionary<string, object>)MiniJSON.Json.Deserialize(Records()[0]);
			Assert.Equal("InvalidOperationException: first", rec["condition"]);
			// Each record is JSON holding "Type: message" and the MD5 of the stack trace's bytes
			// in the default encoding.
			Assert.Equal(HashUtils.MD5(System.Text.Encoding.Default.GetBytes(first.StackTrace)), rec["md5"]);
		}
		finally { FileUtils.DeleteFile(file); }
	}

	[Fact]
	public void ABannerTextureWaitsOnItsPackWithThePlaceholderAndEveryWaitingTextureGetsIt()
	{
		StartClient();
		// The start's loading view has fetched the age icon; unloaded, it is fetched again on demand.
		Assert.True(ResourceManager.Instance.HasResource("icon_age1"));
		// Removing the resource forces the next GetTexture to load it.
		ResourceManager.Instance.RemoveResource("icon_age1");
		UITexture Tex(string n) => new GameObject(n).AddComponent<UITexture>();
		UITexture first = Tex("A"), second = Tex("B"), kept = Tex("C");
		var old = new Texture2D(1, 1);
		kept.mainTexture = old;
		// With true, the banner_common placeholder is shown while the pack loads; with false, the
		// texture stays empty. A texture that already has one keeps it until the load finishes.
		TextureLoadManager.Instance.GetTexture("icon_age1", "icon_age1", first, true);
		TextureLoadManager.Instance.GetTexture("icon_age1", "icon_age1", second, false);
		TextureLoadManager.Instance.GetTexture("icon_age1", "icon_age1", kept, true);
		Assert.Equal("banner_common", first.mainTexture.name);
		Assert.Null(second.mainTexture);
		Assert.Same(old, kept.mainTexture);
		// Once loaded, all three waiting textures get the 8×4 icon.
		Assert.True(TestHost.RunUntil(() => second.mainTexture != null, 1f / 30));
		foreach (UITexture t in new[] { first, second, kept })
			Assert.Equal(("icon_age1", 8, 4), (t.mainTexture.name, t.mainTexture.width, t.mainTexture.height));
		// Present now: applied at once.
		UITexture later = Tex("D");
		TextureLoadManager.Instance.GetTexture("icon_age1", "icon_age1", later, true);
		// Cached now, the same texture instance is applied straight away.
		Assert.Same(first.mainTexture, later.mainTexture);
	}

	[Fact]
	public void ADialTurnsClockwiseByItsAngleAndExtraCirclesSlowingDownThenCallsBackOnce()
	{
		TestHost.Reset();
		var dial = DialEffect.GetDialEffect(new GameObject("Dial"));
		// A second call returns the existing component rather than adding one.
		Assert.Same(dial, DialEffect.GetDialEffect(dial.gameObject));
		PlayerLoop.RunFrame(0.02f);
		dial.Reset();
		int calls = 0;
		// A 120° target; the 100 frames of 0.02 s make 2 s.
		dial.SetDialAngle(120, () => calls++);
		PlayerLoop.Run(100, 0.02f);
		// 2 s at full speed: 1200 degrees in all, so still turning.
		Assert.Equal(0, calls);
		// Waits up to 1000 frames for the slow-down to finish.
		Assert.True(TestHost.RunUntil(() => calls > 0, 0.02f, 1000));
		// 50 frames more bring no second call.
		PlayerLoop.Run(50, 0.02f);
		Assert.Equal(1, calls);
		// Turning clockwise by 120° leaves z at 360 − 120 = 240.
		Assert.True(Mathf.Abs(dial.transform.localEulerAngles.z - 240) < 0.5f);
	}

	[Fact]
	public void ATerritoryBorderIsAClosedRibbonOfVertexPairsAndAGridMeshHasTwoTrianglesACell()
	{
		TestHost.Reset();
		var border = new GameObject("Border").AddComponent<CurveMeshBuilder>();
		border.width = 0.2f;
		// A width of 0.2 puts the edges 0.1 either side of each node. The four nodes form a unit
		// square.
		border.AddNodeList(new List<Vector2> { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1) });
		Assert.True(border.BuildMesh());
		Mesh mesh = border.GetComponent<MeshFilter>().mesh;
		// Four corners, the closing one and the smoothing one; an outer and an inner vertex each, in the XZ plane.
		Assert.Equal(12, mesh.vertices.Length);
		// Five segments between six nodes, two triangles each, three indices per triangle: 30.
		Assert.Equal(30, mesh.triangles.Length);
		Assert.Equal(new[] { 0, 2, 1, 1, 2, 3 }, mesh.triangles.Take(6));
		// The node's 2D y becomes world z, so the first node's pair lies at z ±0.1.
		Assert.True((mesh.vertices[0] - new Vector3(0, 0, 0.1f)).magnitude < 1e-4f && (mesh.vertices[1] - new Vector3(0, 0, -0.1f)).magnitude < 1e-4f);
		// The corner (1,0) is mitred: inside (0.9, 0.1), outside (1.1, -0.1).
		Assert.True((mesh.vertices[2] - new Vector3(0.9f, 0, 0.1f)).magnitude < 1e-4f && (mesh.vertices[3] - new Vector3(1.1f, 0, -0.1f)).magnitude < 1e-4f);
		// The last vertex carries the full uvTiling in u.
		Assert.Equal(new Vector2(border.uvTiling, 0), mesh.uv[11]);
		border.Clear();
		Assert.False(border.IsUsed);
		border.AddNode(Vector2.one);
		// After Clear, a single node is not enough to build.
		Assert.False(border.BuildMesh());

		var filter = new GameObject("Floor").AddComponent<MeshFilter>();
		// A 4 by 2 size split into 2 by 1 cells puts vertices every 2 units: 3×2 = 6 vertices, and
		// 2 cells × 2 triangles.
		MeshUtils.CreateMesh(filter, 4f, 2f, 2, 1);
		Assert.Equal(new[] { new Vector3(0, 0, 0), new Vector3(2, 0, 0), new Vector3(4, 0, 0), new Vector3(0, 0, 2), new Vector3(2, 0, 2), new Vector3(4, 0, 2) }, filter.mesh.vertices);
		Assert.Equal(new[] { 0, 4, 1, 0, 3, 4, 1, 5, 2, 1, 4, 5 }, filter.mesh.triangles);
		// Vertex 4 sits at (2, 0, 2), which is half the width and the full depth.
		Assert.Equal(new Vector2(0.5f, 1f), filter.mesh.uv[4]);
	}

	[Fact]
	public void TheHelpCentreOpensItsPageInTheWebView()
	{
		StartClient();
		// An empty module opens the index page. A module name opens the detail page with
		// moduleType added.
		LuaDBHelper.HelperCenter("");
		Assert.True(UIManager.Instance.IsShow("WebView"));
		UniWebView web = GameObject.Find("WebView").GetComponentInChildren<UniWebView>();
		string code = LanguageManager.Instance.GetFaqLanguageCode(), user = PlatformManager.platfrom.account.userid.ToString();
		Assert.Equal("https://help.example/SDKFAQ/index.html?gameCode=YOUR_GAME_CODE&language=" + code + "&userId=" + user + "&source=sdk", web.url);
		LuaDBHelper.HelperCenter("pay");
		Assert.EndsWith("&source=sdk&moduleType=pay", web.url);
		Assert.StartsWith("https://help.example/SDKFAQ/detail.html?", web.url);
	}

	[Fact]
	public void APhotoIsUploadedToTheAvatarServerUnderTheNameTheGameServerGives()
	{
		var server = new GameServer.Server();
		string dir = Path.Combine(Path.GetTempPath(), "Avatar_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		var http = new HttpStandIn.FileServer(dir);
		try
		{
			GameServer.Player me = TestHost.LogIn(server);
			// Logs in as the player and points uploads at the local file server.
			ConnectServerManager.Instance.SetTestSDKLoginData((long)me.Id, "127.0.0.1", server.Port, "127.0.0.1:" + http.Port + "/upload");
			string photo = Path.Combine(dir, "camera.png");
			// A PNG from the checkout plays the camera photo.
			File.Copy(Path.Combine(TestHost.Checkout(), "Assets", "Resources", "Texture", "banner_common.png"), photo);
			// The upload button asks the device for a photo; the device hands back its path.
			UIManager.Instance.Show("PlayerChangeIconView");
			TestHost.Click(TestHost.View("PlayerChangeIconView", UILayer.Default), "Bottom/Btn_Upload");
			ExtendManager.Instance.GetPhoto(photo);
			string landed = Path.Combine(dir, me.Id + ".png");
			Assert.True(TestHost.RunUntil(() => File.Exists(landed) && new FileInfo(landed).Length > 8));
			// Bytes 1 to 3 of a PNG signature spell "PNG", so the stored file is the image itself
			// and not an error body. It lands under the player's id.
			Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(landed), 1, 3));
		}
		finally
		{
			// Clears the upload target so later tests do not send to a stopped server.
			ConnectServerManager.Instance.SetTestSDKLoginData(0, "127.0.0.1", server.Port, "");
			http.Stop();
			server.Stop();
			Directory.Delete(dir, true);
		}
	}

	// The swipe lists: the alliance building carousel (DragPanel) and the mail rows that slide open (DragItem).
	[Fact]
	public void TheBuildingCarouselTurnsOneItemASwipeAndAMailRowSlidesOpenUntilClickedShut()
	{
		var server = new GameServer.Server();
		try
		{
			TestHost.LogIn(server);
			AllianceBuildDatabase db = DatabaseManager.AllianceBuildDatabase;
			// Entries are taken in the dictionary's order, and the view opens on entry 1.
			var order = new List<AllianceBuildingConfig>(db.firstConfigDict.Values);
			UIManager.Instance.Show("AllianceConstructView", order[1]);
			Transform view = UIManager.Instance.GetLayer(UILayer.Secondary).Find("AllianceConstructView");
			Transform box = view.Find("Bottom/BuildingContainer");
			UILabel title = view.Find("Top/Title/Label_Title").GetComponent<UILabel>();
			string Name(int i) => LanguageManager.Instance.GetLanguage(order[i].name.ToString());
			Assert.Equal(Name(1), title.text);
			// A short drag does nothing; a long one turns one item, the right spare entering with the wrapped next entry.
			UICamera.Drag(box.GetChild(2).gameObject, new Vector2(-8, 0));
			UICamera.Drag(box.GetChild(2).gameObject, new Vector2(-40, 0));
			UICamera.Drag(box.GetChild(2).gameObject, new Vector2(-40, 0));
			Assert.Equal(Name(1), title.text);
			// The title changes only after the frames that finish the turn.
			PlayerLoop.Run(8, 0.1f);
			Assert.Equal(Name(2), title.text);
			Assert.Equal(order[0].icon, box.GetChild(4).Find("BuildIcon").GetComponent<UISprite>().spriteName);
			// Clicking the item left of the centre turns back.
			UICamera.Click(box.GetChild(2).gameObject);
			PlayerLoop.Run(8, 0.1f);
			Assert.Equal(Name(1), title.text);
			UIManager.Instance.HideAll();

			UIManager.Instance.Show("SystemInfoView");
			ScrollController ctl = GameObject.Find("SystemInfoView").transform.Find("Top/Scroll").GetComponent<ScrollController>();
			// Two read mails, each row 602 by 108.
			var mails = new[] { "m1", "m2" }.Select(id => new ScrollData("SystemInfoItem", 602, 108, new Dragon.SystemInfoData { id = id, title = "T", name = "Sys", desc = "D", content = "C", timeStr = "12:00", isRead = true }, 0)).ToList();
			ctl.SetData(mails);
			// Only active rows are mail rows; inactive children are skipped.
			var rows = ctl.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToList();
			GameObject row = rows[0].gameObject;
			Transform item = rows[0].Find("Item");
			// A left swipe within 15 degrees slides the row open by 106 and holds the list still; a steep one does not.
			UICamera.Press(row, true);
			UICamera.DragStart(row);
			// (-6, -10) is about 59° off horizontal, too steep to open the row.
			UICamera.Drag(row, new Vector2(-6, -10));
			PlayerLoop.Run(5, 0.1f);
			Assert.Equal(0f, item.localPosition.x);
			UICamera.Press(row, true);
			UICamera.DragStart(row);
			// (-20, 1) is about 3° off horizontal, so the row opens.
			UICamera.Drag(row, new Vector2(-20, 1));
			PlayerLoop.Run(5, 0.1f);
			Assert.Equal(-106f, item.localPosition.x);
			Assert.True(UIScrollView.IsLock);
			// Clicking an open row only shuts it; the next click opens the mail.
			UICamera.Click(row);
			PlayerLoop.Run(5, 0.1f);
			Assert.Equal(0f, item.localPosition.x);
			Assert.False(UIScrollView.IsLock);
			Assert.False(UIManager.Instance.IsShow("SystemInfoDetailsView"));
			UICamera.Click(row);
			Assert.True(UIManager.Instance.IsShow("SystemInfoDetailsView"));
		}
		finally
		{
			// Cleanup runs even when an assertion fails, so later tests start with no views, no
			// login data and no server.
			UIManager.Instance.HideAll();
			UIManager.Instance.DestroyAll();
			ConnectServerManager.Instance.ClearData();
			server.Stop();
		}
	}
}
