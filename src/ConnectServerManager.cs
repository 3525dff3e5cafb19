/*
 * Keeps the main-server login settings and drives connecting, login and recovery. The Set*Data
 * methods choose a login type and store the address and port, and IP, PORT and Account are also
 * saved to PlayerPrefs. Connect opens the socket through Client; OnConnect then either schedules
 * the login request or, on failure, retries through a shared timer. Disconnects and kicks clear
 * all game state with ClearData and restart through ReStartGame, while isUnConnectTip and
 * isOnlineKicked block reconnects as long as their dialogs are up. Init should run first, since
 * visitor login uses the device id it sets.
 */
using UnityEngine;
using System;
using slg.protocol;
using ProtoBuf;

/// <summary>
/// 主服务器连接管理
/// </summary>
public class ConnectServerManager
{
    public static readonly ConnectServerManager Instance = new ConnectServerManager();
	/// <summary>
	/// This is static, so the chosen login type is shared and is not reset by ClearData.
	/// </summary>
	private static eLoginType loginType = eLoginType.Visitors; //登录方式 默认是游客登录
    public string serverCode = "999";
    public string serverName;
    private string testSSOjwt = string.Empty;
    private string ip = string.Empty;
    private int port;
    private long loginPlayerId;
    private string account;
    private string avatarUrl = string.Empty;
	public UserInfoDTO userInfo;

    /// <summary>
    /// sendNum counts login sends after a connect and connectNum counts failed-connect retries;
    /// ClearRetry sets both back to 0.
    /// </summary>
    private int sendNum;
    private int connectNum;
    public bool isReStartConnect;
    private bool isUnConnectTip;
    private bool isOnlineKicked;
    /// <summary>
    /// -1 means no timer; the field is passed by ref to TimerManager, which can replace the handle.
    /// </summary>
    private int timeId = -1;

    public ConnectServerManager()
    {
    }

	public void Init()
	{
		//玩家信息数据库初始
		DatabaseManager.PlayerDatabase.Init ();
		//设置设备Id
		SetDeviceId ();
        SetUserInfo ();
	}

	//设置登录数据
	public void SetData(string account, string ip, int port)
	{
		Account = account;
		// With no account the player logs in as a visitor under the device id, which Init must
		// already have set.
		if (string.IsNullOrEmpty (account)) {
			DatabaseManager.PlayerDatabase.Player.openid = DatabaseManager.PlayerDatabase.deviceId;
			loginType = eLoginType.Visitors;
		} else {
			DatabaseManager.PlayerDatabase.Player.openid = account;
			loginType = eLoginType.Account;
		}
		IP = ip;
		PORT = port;
	}

    public void SetTestSDKLoginData(long playerId, string ip, int port, string avatarUrl)
    {
        loginType = eLoginType.TestSdkLogin;
        loginPlayerId = playerId;
        this.avatarUrl = avatarUrl;
        IP = ip;
        PORT = port;
    }

    public void SetServerData(string serverId, string serverName, string ip, string port, string avatarUrl)
    {
        loginType = eLoginType.Sdk;
        serverCode = serverId;
        this.serverName = serverName;
        this.avatarUrl = avatarUrl;
        IP = ip;
		// int.Parse throws on a port that is not numeric, and by then the login type and names
		// above have already changed.
		PORT = int.Parse(port);
        DatabaseManager.ServerListDatabase.InitData();
    }

    public void SetTestSSOLoginData(string testSSOjwt, string serverId, string serverName, string ip, string port, string avatarUrl)
    {
        loginType = eLoginType.TestSSO;
        this.testSSOjwt = testSSOjwt;
        serverCode = serverId;
        this.serverName = serverName;
        this.avatarUrl = avatarUrl;
        IP = ip;
        PORT = int.Parse(port);
        DatabaseManager.ServerListDatabase.InitData();
    }

	public string Account
	{
		get
		{
			// The saved value is read once and cached; the setter writes even an empty value to
			// PlayerPrefs.
			if (string.IsNullOrEmpty (account)) {
				account = PlayerPrefs.GetString ("Account");
			}
			return account;
		}
		set 
		{
			account = value;
			PlayerPrefs.SetString ("Account", account);
		}
	}

	public string IP
	{
		get
		{
			if (string.IsNullOrEmpty (ip)) {
                ip = PlayerPrefs.GetString("IP");
                if (string.IsNullOrEmpty(ip))
                {
                    ip = "203.0.113.125";
                }
			}
			return ip;
		}
		set 
		{
			ip = value;
			PlayerPrefs.SetString ("IP", ip);
		}
	}

    public int PORT
	{
		get
		{
			// A port of 0 counts as unset, so the saved value is tried first and 9102 is used if
			// that is also 0.
			if (port == 0) {
				port = PlayerPrefs.GetInt ("PORT");
				if (port == 0)
				{
					//0-外网：9002;1-外部网服务器ip:cpp: 9102 java:9001; 2-测试服ip:9001
					port = 9102;
				}
			}
			return port;
		}
		set
		{
			port = value;
			PlayerPrefs.SetInt ("PORT", port);
		}
	}

    public string AvatarUrl
    {
        get 
        {
            if (!string.IsNullOrEmpty(avatarUrl))
            {
                return avatarUrl;
            }

            // Without a given avatar URL, the server host with port 9010 is used, giving for
            // example "host:9010".
            return string.Format("{0}:{1}", IP, 9010);
        }
    }

    /// <summary>
	/// 设置设备Id
	/// </summary>
	private void SetDeviceId()
	{
		string deviceId = DatabaseManager.PlayerDatabase.deviceId;
		// Sources are tried in order: the database value, then the saved PlayerPrefs value, then a
		// new GUID, which the "N" format writes as 32 hex digits without hyphens.
		if (string.IsNullOrEmpty (deviceId))
		{
			deviceId = PlayerPrefs.GetString("deviceId");
            if (string.IsNullOrEmpty(deviceId))
            {
                // The fallback device id is a random GUID, saved so it stays the
                // same across restarts.
                deviceId = Guid.NewGuid().ToString("N");
                PlayerPrefs.SetString("deviceId", deviceId);
            }
			DatabaseManager.PlayerDatabase.deviceId = deviceId;
		}
	}

    private void SetUserInfo()
    {
        // The info is rebuilt on every call, and loadTime holds the whole seconds since start-up,
        // truncated.
        userInfo = new UserInfoDTO();
        userInfo.language = LanguageManager.Instance.language;
        userInfo.open_udid = SystemInfo.deviceUniqueIdentifier;
        userInfo.create_ip = Network.player.ipAddress;
        string country = PlatformCommon.GetCountry();
        PlayerPrefs.SetString("country", country);
        userInfo.create_area = country;
        userInfo.netWork = PlatformCommon.GetNetwork();
        userInfo.device_model = SystemInfo.deviceModel;
        userInfo.platform = Global.platform;
        userInfo.os_version = PlatformCommon.GetOSVersion();
        userInfo.loadTime = (int)Time.realtimeSinceStartup;
        userInfo.clientVersion = CheckVersionManager.Instance.version;
        GameUtils.LogWarning("Identifier:" + userInfo.open_udid + "\r\nIP:" + userInfo.create_ip +
            "\r\nNET:" + userInfo.netWork + "\r\nDEVICENAME:" + userInfo.device_model + "\r\nPlatform:" + userInfo.platform +
            "\r\nOSVER:" + userInfo.os_version + "\r\nCOUNTRY:" + userInfo.create_area +
            "\r\nLanguage:" + userInfo.language + "\r\nLoadTime:" + userInfo.loadTime);
    }

	public void Connect(bool isAlert = false)
	{
        // Connect does nothing while the disconnect dialog is up; ReStartGameCallback and
        // ForceReConnect clear the flag.
        if (isUnConnectTip)
        {
            return;
        }

		if (isAlert)
		{
			UIManager.Instance.Show("ConnectWaitView", connectNum);
		}
		// This uses the ip and port fields directly, so the PlayerPrefs fallbacks of IP and PORT
		// are not applied here.
		Client.Instance.Connect (ip, port, OnConnect);
	}

	/// <summary>
	/// 连接回调
	/// </summary>
	private void OnConnect(ConnectState state)
	{
		if (state == ConnectState.Connected)
		{
			GameUtils.PrintConnectInfo ("ConnectServerManager", "OnConnect", "Socket连接成功 ");
			// Resetting the retry count gives a later failure a fresh set of retries.
			ClearRetry ();
            TimerManager.Instance.Add(ref timeId, (number) =>
			{
                // While a scene change is flagged, the tick returns without counting, so login
                // waits until the change is over.
                if (ChangeSceneManager.instance.isChange)
				{
					return;
				}
				// The first tick after connecting sends the login; if the timer ticks again while
				// sendNum is still non-zero, the connection is treated as lost.
				if (sendNum == 0)
				{
					sendNum++;
					SendLoginRequest ();
				}
				else
				{
					UnConnectTip ();
				}
			}, 8, 1, true);
		}
		else
		{
			GameUtils.PrintConnectInfo ("ConnectServerManager", "OnConnect", "连接失败 connectNum ===" + connectNum);
            GameUtils.PrintExceptionConnectInfo("ConnectServerManager", "OnConnect", "连接失败 connectNum ===" + connectNum + " IP:" + ip + " Port:" + port);
            TimerManager.Instance.Add(ref timeId, (number) =>
			{
				// The increment comes after the test, so the values 0, 1 and 2 pass and give three
				// retries; on the next tick connectNum is 3 and the dialog is shown.
				if (connectNum++ < 3) 
				{
					WaitManager.Instance.Clear ();
					Connect (true);
                    GameUtils.Log("OnConnect,ConnectState="+state+",num="+connectNum);
				}
				else
				{
					UnConnectTip ();
                    GameUtils.PrintExceptionConnectInfo("ConnectServerManager", "OnConnect", "UnConnectTip! IP:"+ip+" Port:"+port);
				}
			}, 5, int.MaxValue);
		}
	}
	
	public void SendLoginRequest()
	{
		// Visitor login falls through to the final branch and sends the openid set in SetData.
		if (loginType == eLoginType.Sdk) 
		{
			Client.Instance.ClientSender.PlatformLoginRequest(PlatformManager.platfrom.account.token);
		} 
		else if (loginType == eLoginType.Account) 
		{
			Client.Instance.ClientSender.UserAccountLoginRequest(account);
        }
        else if (loginType == eLoginType.TestSdkLogin)
        {
            Client.Instance.ClientSender.PlayerLoginRequest((ulong)loginPlayerId);
        }
        else if (loginType == eLoginType.TestSSO)
        {
            Client.Instance.ClientSender.PlatformLoginRequest(this.testSSOjwt);
        }
        else
        {
			Client.Instance.ClientSender.UserAccountLoginRequest (DatabaseManager.PlayerDatabase.Player.openid);
		}
	}

    public void PlayerReconnectResponse(ReconnectState state)
    {

    }

	public bool IsAccount()
	{
		return (loginType == eLoginType.Account);
	}

    #region 清理重连数据
    public void ClearData()
    {
        // Retry state and the socket are cleared first, then the cached data of each manager.
        ClearRetry();
		Client.Instance.Close ();
		GuideManager.Instance.SetAccwiz (0);
		WaitManager.Instance.Clear ();
		TaskSkipShare.CloseFinger (true);
		ResourceHarvestManager.Instance.Clear ();
        DatabaseManager.Clear();
		FlyEffectManager.Instance.Clear ();
		GuideManager.Instance.Clear ();
		AniPlayManager.Instance.Clear ();
		TrackPointManager.Instance.Clear ();
		GameUtils.GC (true);
    }

    public void UnConnectTip()
    {
        isUnConnectTip = true;
        ClearData();
        string title = LanguageManager.Instance.GetLanguage("TipTile");
        string content = LanguageManager.Instance.GetLanguage("Disconnect");
        string okBtn = LanguageManager.Instance.GetLanguage("Reconnect");
        UIHelper.Dialog(title, content, okBtn, () =>
        {
            ReStartGame(true);
        }, false);
    }

    /// <summary>
    /// 重新开始战局
    /// </summary>
    public void ReStartGame(bool isConnect = false)
    {
        isReStartConnect = isConnect;
        // In the login scene the callback runs at once; elsewhere only the state is switched to
        // Login, and ReStartGameCallback is not called here.
        if (Global.sceneFSM.State == SceneState.Login)
        {
            ClearData();
            ReStartGameCallback();
        }
        else
        {
            UIManager.Instance.HideAll();
            ClearData();
            Global.sceneFSM.State = SceneState.Login;
        }

        if (UIManager.Instance.IsShow("DialogView"))
        {
            UIManager.Instance.Hide("DialogView");
        }
    }

    public void ReStartGameCallback()
    {
        isUnConnectTip = false;
        // Account logins return to the login view, and Sdk and TestSSO logins reconnect only when
        // the restart asked for it; visitor and test-SDK logins always reconnect.
        if (loginType == eLoginType.Account)
        {
            UIManager.Instance.Show("LoginView", true);
        }
        else if (loginType == eLoginType.Sdk || loginType == eLoginType.TestSSO)
        {
            if (isReStartConnect)
            {
                Instance.Connect();
                // The reconnect request is used only once.
                isReStartConnect = false;
            }
        }
        else
        {
            Instance.Connect();
        }
    }

    /// <summary>
    /// 被顶号重新连接
    /// </summary>
    public void ForceReConnect()
    {
        // A kicked session waits for the kick dialog instead of reconnecting.
        if (isOnlineKicked)
        {
            return;
        }
        isUnConnectTip = false;
        int gameState = Global.sceneFSM.State;
        if (gameState == SceneState.Login)
        {
            ReStartGame(true);
        }
        else
        {
            // In the castle or map scene the UI is reset to the main view before reconnecting.
            if (gameState == SceneState.Castle || gameState == SceneState.Map)
            {
                UIManager.Instance.HideAll();
                UIManager.Instance.ShowLua("MainView");
            }
			ClearData();
            Connect(true);
        }
    }

    public void OnlineKicked()
    {
        isOnlineKicked = true;
        // 只有游戏运行时才能被顶替弹窗提示玩家是否重连
        if (Global.isFinish)
        {
            ClearData();
            string content = LanguageManager.Instance.GetLanguage("OnlineKickedTip");
            string okBtn = LanguageManager.Instance.GetLanguage("OnlineKickedBtn");
            UIHelper.Dialog(string.Empty, content, okBtn, () =>
            {
                isOnlineKicked = false;
                ReStartGame(true);
            }, false);
        }
    }

    public bool CheckOnlineKicked()
    {
        // While the kick flag is set, each call shows the kick dialog again and returns true.
        if (isOnlineKicked)
        {
            OnlineKicked();
        }

        return isOnlineKicked;
    }

	/// <summary>
	/// 清除重连
	/// </summary>
	public void ClearRetry()
	{
		connectNum = 0;
		sendNum = 0;
        // Removing the timer stops any pending retry or login tick.
        TimerManager.Instance.Remove(ref timeId);
		UIManager.Instance.Hide ("ConnectWaitView");
	}
    #endregion
}
