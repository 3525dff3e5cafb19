/*
 * Default SDK bridge. The login, pay, setting, tracking, language and Facebook calls only log
 * their name and argument. Every other call does nothing, and both push-state queries return
 * false. A subclass overrides only the calls its platform supports.
 */
using UnityEngine;

/// <summary>
/// Base of the platform SDK bridges. The base calls only log; a platform subclass forwards each
/// call to its SDK, and results come back through U3dSdkListener.
/// </summary>
public class U3dSdkBase
{
	public virtual void SdkInit() { Debug.Log("SdkInit"); }
	public virtual void SdkLogin(string prama = null) { Debug.Log("SdkLogin " + prama); }
	public virtual void SdkLoginOut() { Debug.Log("SdkLoginOut"); }
	public virtual void SdkRoleLogin(string param) { Debug.Log("SdkRoleLogin " + param); }
	public virtual void SdkPay(string payJson) { Debug.Log("SdkPay " + payJson); }
	public virtual void SdkOpenUserSetting(string json) { Debug.Log("SdkOpenUserSetting " + json); }
	public virtual void TrackCoustomEvent(string json) { Debug.Log("TrackCoustomEvent " + json); }
	public virtual void SdkSetLanguage(string languageID) { Debug.Log("SdkSetLanguage " + languageID); }
	public virtual void FacebookInviate(string json) { Debug.Log("FacebookInviate " + json); }
	public virtual void FacebookShare(string json) { Debug.Log("FacebookShare " + json); }
	/// <summary>
	/// From here on the defaults are silent: no log and no effect.
	/// </summary>
	public virtual void OpenAssist() { }
	/// <summary>
	/// False reports push notifications as off when no platform is present.
	/// </summary>
	public virtual bool GlobalPushNotifyState() { return false; }
	public virtual void ChangeGlobalPushState(bool state) { }
	/// <summary>
	/// Likewise reports the push state for the given id as off.
	/// </summary>
	public virtual bool GlobalPushNotifyStateWithIndentifier(string guilID) { return false; }
	public virtual void ChangeIndentifierGlobalPushState(bool state, string guilID) { }
	public virtual void LocalPushNotify(string json) { }
	public virtual void CancleLoclPushNotify(string localID) { }
	/// <summary>
	/// The two ratio arguments are ignored here.
	/// </summary>
	public virtual void SdkAdsWall(bool isBulletinBoard, float bRatio, float fBillBoardRatio) { }
	public virtual void PushActiveGroupWithName(string activeName) { }
	public virtual void TrackRoleEvent(string json) { }
	public virtual void QuitIndentifierGlobalPushState(string guildID) { }
	/// <summary>
	/// No price result is produced by this default.
	/// </summary>
	public virtual void QueryStorePrice(string json) { }
	public virtual void PerfStartTrace(string traceName) { }
	public virtual void PerfStopTrace(string traceName) { }
	public virtual void SdkFaq(string json) { }
	public virtual void OpenSDKInternalWebView(string url) { }
}
