using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The platform the game runs on: device facts, and the SDK calls made through sdk. Without an
/// SDK (sdk null) the calls do nothing, so a purchase never completes.
/// </summary>
public class PlatformCommon
{
	public class Account
	{
		public string userid = string.Empty;
		public string token = string.Empty;
	}

	public Account account = new Account();
	public U3dSdkBase sdk;
	public bool sdkRoleLoginedComplate;

	public static string GetCountry()
	{
		try
		{
			return RegionInfo.CurrentRegion.TwoLetterISORegionName;
		}
		catch (System.Exception)
		{
			return "US";
		}
	}

	public static string GetNetwork()
	{
		switch (Application.internetReachability)
		{
			case NetworkReachability.ReachableViaLocalAreaNetwork: return "wifi";
			case NetworkReachability.ReachableViaCarrierDataNetwork: return "mobile";
			default: return "none";
		}
	}

	public static string GetOSVersion()
	{
		return System.Environment.OSVersion.ToString();
	}

	/// <summary>Store rating page; there is no store on a platform without SDK.</summary>
	public static void OpenComment()
	{
		Debug.Log("OpenComment: no store");
	}

	/// <summary>Pay with productId, role level, bill number, price and pay stone.</summary>
	public void SdkPay(object[] args)
	{
		if (sdk == null) return;
		sdk.SdkPay(MiniJSON.Json.Serialize(new Dictionary<string, object> {
			{ "productID", args[0] }, { "roleLevel", args[1] }, { "remark", args[2] }, { "price", args[3] }, { "payStone", args[4] } }));
	}

	public void QueryStorePrice(string[] ids)
	{
		if (sdk != null) sdk.QueryStorePrice(MiniJSON.Json.Serialize(new List<object>(ids)));
	}

	public void TrackCoustomEvent(params object[] args)
	{
		if (sdk != null && args.Length > 0)
			sdk.TrackCoustomEvent(MiniJSON.Json.Serialize(new Dictionary<string, object> { { "eventName", args[0] } }));
	}

	/// <summary>Schedules notice id with title and body, time seconds from now.</summary>
	public void LocalPushNotify(string id, string title, string body, object time)
	{
		if (sdk == null) return;
		sdk.LocalPushNotify(MiniJSON.Json.Serialize(new Dictionary<string, object> {
			{ "localID", id }, { "title", title }, { "body", body }, { "time", time.ToString() } }));
	}

	public void CancleLoclPushNotify(string id)
	{
		if (sdk != null) sdk.CancleLoclPushNotify(id);
	}

	public void OpenUserCenter(string imageUrl, int imageType, string roleLevel)
	{
		if (sdk == null) return;
		sdk.SdkOpenUserSetting(MiniJSON.Json.Serialize(new Dictionary<string, object> {
			{ "imageUrl", imageUrl }, { "imageType", imageType.ToString() }, { "roleLevel", roleLevel } }));
	}

	public void OpenAssist()
	{
		if (sdk != null) sdk.OpenAssist();
	}

	public void SdkFaq(string json)
	{
		if (sdk != null) sdk.SdkFaq(json);
	}

	public void SetLanaguage(string language)
	{
		if (sdk != null) sdk.SdkSetLanguage(language);
	}
}
