// Stand-in for the Unity player's scenes: the first scene ("UI Root" with its cameras, "Main" with the
// start component) and the root objects of each scene the client loads by name. A scene's "Main" is
// described by Assets/Scenes/<scene>.prefab (all castle ages share Castle.prefab); every scene also
// has a "Main Camera", placed where the description's "MainCamera" stands if it has one.
using System;
using System.IO;
using UnityEngine;

public static class Host
{
	// The report server stand-in, started once per process on Run/web: a report N is the file report/N there.
	static HttpStandIn.FileServer web;
	public static string WebFolder;

	static readonly string[] scenes = { "Login", "Map", "MiniMap", "ServerList", "WorldMap", "Anim", "AllianceWar", "Battle", "BattleArena", "BattleExpedition" };

	// The folder holding Game.sln, looked for upwards from the given folder.
	public static string FindCheckout(string dir)
	{
		for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
			if (File.Exists(Path.Combine(d.FullName, "Game.sln"))) return d.FullName;
		return null;
	}

	// Points the engine at the checkout, sets the server and report addresses and builds the first scene.
	public static void Start(string checkout, int port)
	{
		PlayerLoop.Reset();
		Screen.width = 720;
		Screen.height = 1280;
		Application.dataPath = Path.Combine(checkout, "Assets");
		Application.streamingAssetsPath = Path.Combine(checkout, "Assets", "StreamingAssets");
		Application.persistentDataPath = Path.Combine(checkout, "Run", "persistent");
		PlayerPrefs.Reload();
		PlayerPrefs.SetString("IP", "127.0.0.1");
		PlayerPrefs.SetInt("PORT", port);
		WebFolder = Directory.CreateDirectory(Path.Combine(checkout, "Run", "web")).FullName;
		web ??= new HttpStandIn.FileServer(WebFolder);
		PlayerPrefs.SetString("REPORT", web.Url + "report");

		foreach (string name in scenes) Register(name, name);
		for (int age = 1; age <= 10; age++) Register("Castle" + age, "Castle");

		// The UI root is made once: the client's UIManager holds on to it for the life of the process.
		if (PlayerLoop.Kept.Count == 0)
		{
			GameObject root = new GameObject("UI Root");
			root.AddComponent<UIRoot>();
			GameObject camera = new GameObject("Camera");
			camera.transform.SetParent(root.transform, false);
			camera.AddComponent<Camera>().orthographic = true;
			camera.AddComponent<UICamera>();
			GameObject perspect = new GameObject("PerspectCamera");
			perspect.transform.SetParent(root.transform, false);
			perspect.AddComponent<Camera>();
			PlayerLoop.Kept.Add(root);
		}
		new GameObject("Main").AddComponent<GameMain>();
	}

	static void Register(string scene, string file)
	{
		PlayerLoop.SceneBuilders[scene] = () =>
		{
			Transform camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform;
			AssetBundle descriptions = AssetBundle.LoadFromFile(Path.Combine(Application.dataPath, "Scenes"));
			GameObject main = descriptions != null ? descriptions.LoadAsset<GameObject>(file) : null;
			main = main != null ? UnityEngine.Object.Instantiate(main) : new GameObject();
			main.name = "Main";
			Transform place = main.transform.Find("MainCamera");
			if (place != null) { camera.position = place.position; camera.rotation = place.rotation; }
			Debug.Log("Scene " + scene + " loaded");
		};
	}
}
