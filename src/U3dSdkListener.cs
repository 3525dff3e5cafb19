using UnityEngine;
using SDKProtocol.ZenraZo;
using SDKProtocol;


/// <summary>
/// Unity message calls find methods by name and pass at most one string, so keep these names and
/// signatures.
/// </summary>
public class U3dSdkListener : MonoBehaviour
{
    public U3dSdkListener()
    {
    }

    /// <summary>
    /// SDK初始化回调
    /// </summary>
    public void OnSdkInit()
    {
    }

    /// <summary>
    /// SDK登录回调
    /// </summary>
    public void OnSdkLogin(string resultJson)
    {
    }

    /// <summary>
    /// 第三方平台账号登出回调
    /// </summary>
    public void OnSdkLoginOut()
    {
    }

    /// <summary>
    /// 支付回调
    /// </summary>
    public void OnSdkPayResult(string payResultJson)
    {
    }
}
