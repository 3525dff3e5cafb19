/*
 * Runs a masked scene change in two stages. ChangeScene stores both callbacks, shows
 * ChangeSceneView and sends message 1006 with MaskAniCallBack. That callback fires maskCallBack
 * and loads the scene asynchronously, then sends 1006 again with animType set to EndMask and fires
 * loadSceneCallBack.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.SceneManagement;
using slg.protocol;
using ProtoBuf;

/// <summary>
/// 切换场景管理
/// </summary>
public class ChangeSceneManager : MonoBehaviour
{
	public delegate void CallBack();
	public static ChangeSceneManager instance;
	private string sceneName;
	private CallBack maskCallBack;
	private CallBack loadSceneCallBack;
	public bool isChange;
	public eChangeAnim animType;

    void Awake()
    {
        instance = this;
    }

	public void ChangeScene(string sceneName, CallBack maskCallBack, CallBack loadSceneCallBack)
	{
		// Any pause set through timeScale is lifted before the change.
		Time.timeScale = 1;
		// ConnectServerManager's login timer skips sending while this flag is true.
		isChange = true;
		this.sceneName = sceneName;
		this.maskCallBack = maskCallBack;
		this.loadSceneCallBack = loadSceneCallBack;
		UIManager.Instance.Show ("ChangeSceneView");
		GameUtils.LogWarning ("MsgCMD.ChangeSceneAnimation " + animType.ToString ());
		Message.Instance.Send (1006, new Action(MaskAniCallBack));
	}

	private void MaskAniCallBack()
	{
		if (maskCallBack != null) {
			maskCallBack ();
			maskCallBack = null;
		}
		StartCoroutine (LoadScene ());
	}

	private IEnumerator LoadScene()
	{
		yield return SceneManager.LoadSceneAsync (sceneName);
		animType = eChangeAnim.EndMask;
		GameUtils.LogWarning ("MsgCMD.ChangeSceneAnimation " + animType.ToString ());
		Message.Instance.Send (1006, null);
		if (loadSceneCallBack != null) {
			loadSceneCallBack ();
			loadSceneCallBack = null;
		}
	}
}
