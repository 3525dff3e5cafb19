/*
 * Manages the player's own avatar. A picked or taken photo arrives as a file path in
 * GainPhotoTexture and is loaded into photoTexture, and on success an upload request goes to the
 * server. The server's reply in PlayerIconUploadResponse triggers UpLoadPNG, which posts the
 * texture as a PNG, and UpLoadComplete shows the outcome. Separately, SetMyIcon keeps a PNG copy
 * of the current icon at MyIcon/<pid>.png in persistent data. photoTexture is shared, so the photo
 * must be loaded before the server reply arrives.
 */
using UnityEngine;
using System.Collections;

using System;
using System.Collections.Generic;
using slg.protocol;
using ProtoBuf;
/// <summary>
/// 玩家头像管理类
/// </summary>
public class HeadIconManager : MonoBehaviour 
{
    public static HeadIconManager Instance;
    private string imgPath;
    private string uploadIconFileName;
    private string uploadAddress;
    private string uploadToken;
    //存放照片的路径
    private string photoTextruePath;
    //拍照获取的纹理
    private Texture2D photoTexture;
    //第三方平台的照片头像再web上传会长时间没有反应
    private bool isUploading;

    void Awake()
    {
        Instance = this;   
    }

	void Start()
	{
        // imgPath is set in Start; before that it is null, and paths built from it lack the
        // folder, for example "1001.png".
        imgPath = FileUtils.PersistentDataPath("MyIcon/");
	}

    /// <summary>
    /// 设置头像img
    /// </summary>
    public void SetMyIcon(bool isReplace, Texture2D tex = null)
    {
        long pid = DatabaseManager.PlayerDatabase.Player.pid;
        string mark = DatabaseManager.PlayerDatabase.Player.icon;
        string filePath = imgPath + pid + ".png";
        if (isReplace)
        {
            FileUtils.DeleteFile(filePath);
        }
        // A cached file is kept unless isReplace deleted it; only a missing file is rebuilt.
        byte[] bytes = FileUtils.ReadFileBytes(filePath);
        if (bytes == null)
        {
            Texture2D texture = null;
            if (tex != null)
            {
                texture = tex;
            }
            else if (mark.StartsWith("http"))
            {
                texture = photoTexture;
            }
            else
            {
                texture = ResourceManager.Instance.GetABResource("TexRole", mark) as Texture2D;
            }
            // If no texture is found, nothing is written and the file stays absent.
            if (texture)
            {
                bytes = texture.EncodeToPNG();
                if (bytes != null)
                {
                    FileUtils.WriteFile(filePath, ref bytes);
                }
            }
        }
	}

    public string GetMyIconPath()
    {
        long pid = DatabaseManager.PlayerDatabase.Player.pid;
        string mark = DatabaseManager.PlayerDatabase.Player.icon;
        string filePath = imgPath + pid + ".png";
        return filePath;
    }

	/// <summary>
	/// 响应服务器上传头像信息
	/// </summary>
    public void PlayerIconUploadResponse(string fileName,string uploadAddress,string token)
	{
        uploadIconFileName = fileName;
		this.uploadAddress = uploadAddress;
        uploadToken = token;
        UpLoadPNG();
	}

    /// <summary>
    /// 修改头像
    /// </summary>
    /// <param name="isPhotograph">是否拍照</param>
    public void OpenPhoto(bool isPhotograph)
    {
        ExtendManager.Instance.OpenPhoto(isPhotograph);
    }

    public void GainPhotoTexture(string path)
    {
        photoTextruePath = path;

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            LoadAsset(path);
        }
        else
        {
            StartCoroutine(LoadAsset());
        }
    }


    private IEnumerator LoadAsset()
    {
        bool isGain = false;
        string url = "file://" + photoTextruePath;
        WWW www = new WWW(url);
        yield return www;
        if (www.isDone && String.IsNullOrEmpty(www.error))
        {
            // Success needs both no error and a non-null texture.
            photoTexture = www.texture;
            if (photoTexture != null)
            {
                isGain = true;
            }
        }
        GainPhotoTextureCallback(isGain);

    }
    

    private void LoadAsset(string url)
    {
        if (FileUtils.Exists(url))
        {
            byte[] bytes = FileUtils.ReadFileBytes(url);
            if(bytes != null)
            {
                // The 128x128 size is temporary, because LoadImage resizes the texture to the
                // image.
                photoTexture = new Texture2D(128, 128);
                if (photoTexture.LoadImage(bytes))
                {
                    GainPhotoTextureCallback(true);
                    return;
                }
            }      
        }
        GainPhotoTextureCallback(false);
    }

    private void GainPhotoTextureCallback(bool isGain)
    {
        if (isGain)
        {
            // The request carries no image; the PNG is sent once the server answers with
            // PlayerIconUploadResponse.
            Client.Instance.ClientSender.PlayerIconUploadRequest();
        }
        else
        {
            GameUtils.LogError("获取照片失败");
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("GainPhotoFail"), true);
        }
    }

    //上传PNG图片
    public void UpLoadPNG()
    {
        // With no photo loaded, nothing is sent and isUploading stays unchanged.
        if (photoTexture != null)
        {
            byte[] bytes = photoTexture.EncodeToPNG();
            if (bytes != null)
            {
                WWWForm wwwFrom = new WWWForm();
                wwwFrom.AddBinaryData("file", bytes, uploadIconFileName + ".png", "image/png");
                string url = string.Format("http://{0}?token={2}&serverId={3}", ConnectServerManager.Instance.AvatarUrl, uploadAddress, this.uploadToken, ConnectServerManager.Instance.serverCode);
                HttpManager.Instance.Send(url, wwwFrom, string.Empty, UpLoadComplete);
                isUploading = true;
            }
        }
    }

    private void UpLoadComplete(object data)
    {
        // Any response ends the upload, and null data counts as failure.
        isUploading = false;
        if (data != null)
        {
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("UpLoading_Photo_Suc"), true);
        }
        else
        {
            GameUtils.LogError("http上传图片失败");
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("UploadPhotoFail"), true);
        }
    }
}
