/*
 * Passes game-side SDK requests to Android. Each override calls
 * AndroidPlatformTool.Instance.ObjectCall with the shared AndroidPlatformTool.curCallClass and
 * curCallObject, a method-name string and its own arguments unchanged. Several overrides first run
 * the U3dSdkBase version and then forward the call. The others only forward, and the two Facebook
 * overrides only call the base. Only the two push-state queries return anything; every other
 * override is void.
 */
using SDKProtocol.ZenraZo;
using UnityEngine;
using SDKProtocol;

public class U3dSdkAndroid : U3dSdkBase
{
    public U3dSdkAndroid() { }

    public override void SdkInit()
    {
        // base.SdkInit runs before the Android call, so any U3dSdkBase work for init happens
        // first. The other overrides that call base keep this base-then-forward order.
        base.SdkInit();
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "SdkInit");
    }

    public override void SdkLogin(string prama = null)
    {
        base.SdkLogin(prama);
        // prama defaults to null and is passed on without any check.
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "SdkLogin", prama);
    }

    public override void SdkLoginOut()
    {
        base.SdkLoginOut();
        // The Android-side name is the string "SdkLogout", not this method's name. Renaming the
        // override does not change which call is made, and the strings below differ from their C#
        // names in the same way.
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "SdkLogout");
    }

    public override void SdkRoleLogin(string param)
    {
        base.SdkRoleLogin(param);
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "SdkRoleLogin", param);
    }

    public override void SdkPay(string payJson)
    {
        base.SdkPay(payJson);
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "SdkPay", payJson);
    }

    public override void SdkOpenUserSetting(string json)
    {
        base.SdkOpenUserSetting(json);
        // The user-setting request goes out under the name "SdkUserCenter".
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "SdkUserCenter", json);
    }

    public override void TrackCoustomEvent(string json)
    {
        base.TrackCoustomEvent(json);
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "TrackCoustomEvent", json);
    }

    public override void OpenAssist()
    {
        // No base call is made here, only the Android call, as in most overrides from here down.
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "OpenAssit");
    }

    public override void SdkSetLanguage(string languageID)
    {
        base.SdkSetLanguage(languageID);
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "SetSdkLanauge", languageID);
    }

    public override bool GlobalPushNotifyState()
    {
        // ObjectCall<bool> hands back the Android call's result as the push state. This method and
        // GlobalPushNotifyStateWithIndentifier are the only ones here that return a value.
        return AndroidPlatformTool.Instance.ObjectCall<bool>(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "GlobalPushNotifyState");
    }

    public override void ChangeGlobalPushState(bool state)
    {
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "ChangeGlobalPushNotifyState", state);
    }

    public override bool GlobalPushNotifyStateWithIndentifier(string guilID)
    {
        return AndroidPlatformTool.Instance.ObjectCall<bool>(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "GlobalPushNotifyStateWithIndentifier", guilID);
    }

    public override void ChangeIndentifierGlobalPushState(bool state, string guilID)
    {
        // The arguments are sent in the order state, then guilID.
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "ChangeIndentifierGlobalPushState", state, guilID);
    }

    public override void LocalPushNotify(string json)
    {
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "LocalPushNotify", json);
    }

    public override void CancleLoclPushNotify(string localID)
    {
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "CancelLocalPushNotify", localID);
    }

    public override void SdkAdsWall(bool isBulletinBoard, float bRatio, float fBillBoardRatio)
    {
        // The flag and both float ratios are forwarded in parameter order under the name
        // "OpenAdsWall".
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "OpenAdsWall", isBulletinBoard, bRatio, fBillBoardRatio);
    }

    public override void FacebookInviate(string json)
    {
        // Only the base version runs, and no Android call is made. FacebookShare below works the
        // same way.
        base.FacebookInviate(json);
    }

    public override void FacebookShare(string json)
    {
        base.FacebookShare(json);
    }

    public override void PushActiveGroupWithName(string activeName)
    {
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "PushActiveGroupWithName", activeName);
    }

    public override void TrackRoleEvent(string json)
    {
        // The role-event json is forwarded without the base call that TrackCoustomEvent makes.
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "TrackRoleEvent", json);
    }

    public override void QuitIndentifierGlobalPushState(string guildID)
    {
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "QuitIndentifierGlobalPushState",guildID);
    }

    public override void QueryStorePrice(string json)
    {
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "QueryStorePrice", json);
    }

    public override void PerfStartTrace(string traceName)
    {
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "PerfStartTrace",traceName);
    }

    public override void PerfStopTrace(string traceName)
    {
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "PerfStopTrace", traceName);
    }

    public override void SdkFaq(string json)
    {
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "SdkFaq");
    }

    public override void OpenSDKInternalWebView(string url)
    {
        // The url is forwarded unchanged under the name "OpenInternalWebView".
        AndroidPlatformTool.Instance.ObjectCall(AndroidPlatformTool.curCallClass, AndroidPlatformTool.curCallObject, "OpenInternalWebView", url);
    }
    

}
