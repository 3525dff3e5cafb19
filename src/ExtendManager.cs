/*
 * Bridges to the Android activity. Awake fetches the current activity through UnityPlayer, and
 * Call and Call<T> invoke Java methods on it by name, taking the names from the And_ and
 * ANDROID_FUNC_ constants. The methods that take a single string store their value in the public
 * fields, or pass it on (the device id to the player database, the photo path to HeadIconManager),
 * and log it. OpenPhoto, GetEventInfo and OpenUrl send requests outward, and Clear releases the
 * Java handles, after which Call no longer works.
 */
using UnityEngine;
using System;


public class ExtendManager : MonoBehaviour {
    public static ExtendManager Instance;
    public const string And_DeviceId = "GetDeviceId";
    public const string And_RemoveDeviceId = "RemoveDeviceId";
    public const string And_SystemSoftware = "GetSystemSoftware";
    public const string And_SystemHardware = "GetSystemHardware";
    public const string And_TelecomOper = "GetTelecomOper";
    public const string And_Network = "GetNetwork";
    public const string And_Density = "GetDensity";
    public const string And_Mac = "GetMac";
    public const string And_GetPhoto = "GetPhoto";
    public const string And_AddNotification = "AddNotification";
    public const string And_ClearNotification = "ClearNotification";

    public static string ANDROID_FUNC_GETLOCALE_COUNTY = "getLocale";
    public static string ANDROID_FUNC_REGISTRAR_GCM = "RegistrarGCM";
    public static string ANDROID_FUNC_INIT_THIRDPART_SDK = "InitThirdPartSDK";
    public static string And_GotoLike = "GotoLike";
    public static string And_Select_Photo = "savePhoto";
	public static string And_Take_Photo = "takePhoto";
    [HideInInspector]
    public int keyboardHeight;
    [HideInInspector]
    public string systemSoftware = string.Empty;
    [HideInInspector]
    public string systemHardware = string.Empty;
    [HideInInspector]
    public string telecomOper = string.Empty;
    [HideInInspector]
    public string network = string.Empty;
    [HideInInspector]
    public string density = string.Empty;
    [HideInInspector]
    public string mac = string.Empty;

    [HideInInspector]
    public int advertiser_tracking_enabled = 0;
    [HideInInspector]
    public int application_tracking_enabled = 0;
    [HideInInspector]
    public string appsflyerid = string.Empty;
    [HideInInspector]
    public string advertiser_id = string.Empty;
    [HideInInspector]
    public string country = string.Empty;



    void Awake()
    {
        Instance = this;

        //------------ android ------------
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    private AndroidJavaClass jc;
    private AndroidJavaObject jo;
    /// <summary>
    /// jo must be set; after Clear it is null and both Call overloads throw a
    /// NullReferenceException.
    /// </summary>
    public void Call(string methodName, params object[] args)
    {
        GameUtils.Log("call android "+methodName);
        jo.Call(methodName, args);
    }

    public T Call<T>(string methodName, params object[] args)
    {
        GameUtils.Log("Call<T> android " + methodName);
        // AndroidJavaObject.Call<T> converts the Java return value to T.
        T v = jo.Call<T>(methodName, args);
        return v;
    }

    public void Clear()
    {
        // The object is disposed before the class and both are set to null, so a second Clear does
        // nothing.
        if (jo != null)
        {
            jo.Dispose();
            jo = null;
        }
        if(jc!=null)
        {
            jc.Dispose();
            jc = null;
        }
    }


    private void GetKeyboardHeight(string data)
    {
        int keyHeight;
        if(int.TryParse(data, out keyHeight))
        {
            // This converts a pixel height to the design height, rounding up: 600 px on a 1920 px
            // screen with deviceHeight 1280 gives 400. Text that is not an integer leaves
            // keyboardHeight unchanged.
            keyHeight = Mathf.CeilToInt((float)keyHeight / Screen.height * Global.deviceHeight);
            keyboardHeight = keyHeight;
            GameUtils.Log("keyboardHeight=" + keyHeight);
        }
    }

    private void GetDeviceId(string data)
    {
        // This overwrites the database value, while ConnectServerManager.SetDeviceId only fills it
        // when empty, so a value set here first is kept.
        DatabaseManager.PlayerDatabase.deviceId = data;
        GameUtils.Log("deviceId=" + data);
    }

    public void GetSystemSoftware(string data)
    {
        this.systemSoftware = data;
        GameUtils.Log("systemSoftware=" + data);
    }

    public void GetSystemHardware(string data)
    {
        systemHardware = data;
        GameUtils.Log("systemHardware=" + data);
    }

    public void GetTelecomOper(string data)
    {
        telecomOper = data;
        GameUtils.Log("telecomOper=" + data);
    }

    public void GetNetwork(string data)
    {
        network = data;
        GameUtils.Log("network=" + data);
    }

    public void GetDensity(string data)
    {
        density = data;
        GameUtils.Log("density=" + data);
    }

    public void GetMac(string data)
    {
        mac = data;
        GameUtils.Log("mac=" + data);
    }
    
    public void GetPhoto(string data)
    {
        // The path goes on to HeadIconManager, which loads the image and starts the upload.
        HeadIconManager.Instance.GainPhotoTexture(data);
        GameUtils.Log("photo=" + data);
        GameUtils.Log("Application.persistentDataPath ==" + Application.persistentDataPath);
    }

    public void GetEventInfo()
    {
        // These are two native requests with no arguments, and Call discards any return value.
        Call("GetAdvertisingIdAndTracking");
        Call("GetAppFlyerUID");
    }

    public void GetAdTrackingEnabled(string data)
    {
        int isEnabled = -1;
        // TryParse sets the out value to 0 on failure, so non-numeric text stores 0, not -1.
        int.TryParse(data, out isEnabled);
        application_tracking_enabled = isEnabled;
        GameUtils.Log("application_tracking_enabled == " + application_tracking_enabled);
    }

    public void GetAdvertisingId(string data)
    {
        advertiser_id = data;
        GameUtils.Log("advertiser_id== " + advertiser_id);
    }

    public void GetAppFlyerUID(string data)
    {
        appsflyerid = data;
        GameUtils.Log("appsflyerid== " + appsflyerid);
    }
    
    #region 手机拍照 
   /// <summary>
   /// 修改头像
   /// </summary>
   /// <param name="isPhotograph">是否拍照</param>
   public void OpenPhoto( bool isPhotograph)
	{
        // The native GetPhoto receives one string that chooses between the camera and the gallery.
        Call(And_GetPhoto, isPhotograph == true ? And_Take_Photo : And_Select_Photo);
	}
	#endregion

	#region 打开网页
	public void OpenUrl(string url)
	{
		// Surrounding whitespace is removed before the URL is opened.
		url = url.Trim();
		GameUtils.Log("OpenUrl==="+url);
        Application.OpenURL(url);
    }
    #endregion
}
