using UnityEngine;

/// <summary>
/// Process-wide state the client reads: the scene state machine, the active scene controller, the
/// main camera, screen sizes in UI units (portrait, 640 wide) and the build flags.
/// </summary>
public static class Global
{
	public static FSM sceneFSM;
	public static SceneController sceneCtrl;

	public static bool isUseSdk = false;
	public static bool isRelease = false;
	public static bool isTestSdkLogin = false;
	public static bool IsOuterNet = false;
	public static bool isIntranetSSO = false;
	public static bool isCheckVersionUpdate = false;
	public static bool isDownLoadPackage = false;
	/// <summary>Set once the start-up loading has finished and the game is running.</summary>
	public static bool isFinish = false;
	public static string platform = "pc";
	public static int FrameRate = 30;
	/// <summary>Loading step 1..4 shown by LoadingView; 0 while no step runs.</summary>
	public static int loadStep = 0;
	/// <summary>SDK login progress: 0 SDK, 1 login server, 2 game server, 3 starting.</summary>
	public static int loginStat = 0;

	public const int designWidth = 640;
	public const int designHeight = 1136;
	/// <summary>Screens taller than this aspect get the fixed top and bottom bars.</summary>
	private const float fixedAspect = 2f;
	private const int fixedBarHeight = 60;

	private static Camera mainCamera;
	private static Transform gameEffectTf;

	public static Camera MainCamera
	{
		get
		{
			if (mainCamera == null)
				mainCamera = Camera.main;
			return mainCamera;
		}
		set { mainCamera = value; }
	}

	public static Transform MainCameraTF
	{
		get { return MainCamera != null ? MainCamera.transform : null; }
	}

	public static int deviceWidth
	{
		get { return designWidth; }
	}

	/// <summary>Screen height in UI units: the screen scaled to the design width.</summary>
	public static int deviceRealyHeight
	{
		get { return Screen.width > 0 ? Mathf.CeilToInt(Screen.height * (float)designWidth / Screen.width) : designHeight; }
	}

	/// <summary>Usable height; on very tall screens the fixed bars are taken off.</summary>
	public static int deviceHeight
	{
		get { return NeedScreenFixed() ? deviceRealyHeight - fixedBarHeight * 2 : deviceRealyHeight; }
	}

	public static bool NeedScreenFixed()
	{
		return Screen.width > 0 && Screen.height / (float)Screen.width > fixedAspect;
	}

	public static Vector2 pixelOffestBottom
	{
		get { return NeedScreenFixed() ? new Vector2(0, fixedBarHeight) : Vector2.zero; }
	}

	public static Vector2 GetPixelOffestByName(string viewName, UILayer layer)
	{
		return NeedScreenFixed() && layer != UILayer.Scene ? new Vector2(0, -fixedBarHeight) : Vector2.zero;
	}

	public static int GetViewHeightByName(string viewName, UILayer layer)
	{
		return layer == UILayer.Scene ? deviceRealyHeight : deviceHeight;
	}

	public static bool IsShowFixedBarView(string viewName)
	{
		return NeedScreenFixed() && viewName != "LoadingView";
	}

	/// <summary>Full views of the default layer show the resource bar, except the main view itself.</summary>
	public static bool IsShowResBar(string viewName, UILayer layer)
	{
		return layer == UILayer.Default && viewName != "MainView";
	}

	public static bool IsLowProfile()
	{
		return SystemInfo.systemMemorySize > 0 && SystemInfo.systemMemorySize < 2048;
	}

	/// <summary>Parent for screen effects that outlive scene changes.</summary>
	public static Transform gameEffect
	{
		get
		{
			if (gameEffectTf == null)
			{
				GameObject go = new GameObject("GameEffect");
				GameObject.DontDestroyOnLoad(go);
				gameEffectTf = go.transform;
			}
			return gameEffectTf;
		}
	}

	/// <summary>The hidden switch on the loading logo: shows the frame rate and guide overlay.</summary>
	public static void ShowLog()
	{
		GameObject main = GameObject.Find("Main");
		if (main != null && main.GetComponent<FPS>() == null)
			main.AddComponent<FPS>();
	}
}
