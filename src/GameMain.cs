using UnityEngine;

/// <summary>
/// The start of the client, on the first scene's "Main" (kept across scene loads): creates the scene
/// state machine and the managers, loads the resource list, configs and scripts behind LoadingView,
/// enters the Login state and connects to the server saved in PlayerPrefs ("IP", "PORT"). Each frame
/// it drives the managers that are no MonoBehaviour.
/// </summary>
public class GameMain : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		gameObject.AddComponent<ChangeSceneManager>();
		gameObject.AddComponent<BattleRecordLoadManager>();
		gameObject.AddComponent<CaptureManager>();
		gameObject.AddComponent<HeadIconManager>();
		gameObject.AddComponent<ExtendManager>();
		gameObject.AddComponent<LogReportManager>();
	}

	void Start()
	{
		LanguageManager.Instance.Init();
		SoundManager.Instance.Init(transform);
		ConfigManager.CreateInstance(ResourceManager.Instance.GetConfigText);
		// Shown before the scene state machine exists, so it comes up as the start screen.
		UIManager.Instance.Show("LoadingView");
		Global.loadStep = 1;
		Global.sceneFSM = new FSM(null);
		Global.sceneFSM.Add(SceneState.Login, typeof(LoginSceneState));
		Global.sceneFSM.Add(SceneState.Castle, typeof(CastleSceneState));
		Global.sceneFSM.Add(SceneState.Map, typeof(MapSceneState));
		Global.sceneFSM.Add(SceneState.MiniMap, typeof(MiniMapSceneState));
		Global.sceneFSM.Add(SceneState.ServerList, typeof(ServerListSceneState));
		Global.sceneFSM.Add(SceneState.Battle, typeof(BattleSceneState));
		Global.sceneFSM.Add(SceneState.AllianceWarMap, typeof(AllianceWarSceneState));
		Global.sceneFSM.Add(SceneState.WorldMap, typeof(WorldMapSceneState));
		GameUtils.Log("GameMain: LoadingView up, language " + LanguageManager.Instance.language);

		// The version and resource list saved by an update win over the shipped ones.
		CheckVersionManager.Instance.InitVersion(FileUtils.ReadFile(FileUtils.StreamingAssetsPath("Version.txt")), FileUtils.ReadFile(FileUtils.PersistentDataPath("Version.txt")));
		ResourceManager.Instance.Add("Resource", string.Empty, ".txt");
		LoadManager.Instance.Load("Resource", OnResourceList, string.Empty);
	}

	private void OnResourceList()
	{
		ResourceManager.Instance.InitResource();
		GameUtils.Log("GameMain: resource list read, " + ResourceManager.Instance.ResourceDic.Count + " entries, version " + CheckVersionManager.Instance.version);
		CheckVersionManager.Instance.CheckVersionRoll(() => CheckVersionManager.Instance.CheckVersionUpdate(LoadGroups));
	}

	// The group list first, then the manifest, then the packs the start needs (group "Start").
	private void LoadGroups()
	{
		Global.loadStep = 2;
		LoadManager.Instance.Load("ResGroup", () => LoadManager.Instance.LoadGroup("Manifest", () =>
		{
			ResourceManager.Instance.InitManifest();
			LoadManager.Instance.LoadGroup("Start", OnStartLoaded, "Start");
		}, "Manifest"), string.Empty);
	}

	private void OnStartLoaded()
	{
		Global.loadStep = 3;
		Global.isFinish = true;
		LanguageManager.Instance.SetLanguage(LanguageManager.Instance.language);
		ConnectServerManager.Instance.Init();
		LuaManager.Instance.Init();
		GameUtils.Log("GameMain: configs and scripts loaded, entering Login");

		Global.sceneFSM.State = SceneState.Login;
		ConnectServerManager csm = ConnectServerManager.Instance;
		csm.SetData(csm.Account, csm.IP, csm.PORT);
		GameUtils.Log("GameMain: connecting to " + csm.IP + ":" + csm.PORT);
		csm.Connect();
	}

	void Update()
	{
		Client.Instance.Update();
		TimerManager.Instance.Update();
		TimerTaskManager.Instance.Update();
		WaitManager.Instance.Update();
		MoveManager.Instance.Update();
		AniPlayManager.Instance.Update();
		AnimationManager.Instance.Update();
		ParticleManager.Instance.Update();
		FlyEffectManager.Instance.Update();
		GuideManager.Instance.Update();
		SoundManager.Instance.Update();
		LuaUtils.LuaUpdate();
		Global.sceneFSM.OnUpdate(Time.deltaTime);
	}
}
