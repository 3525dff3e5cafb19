/*
 * Assigns textures from resource packages to UITexture widgets. If the package is already present,
 * the texture is set at once; otherwise the request waits for the package. One TextureLoader
 * exists per package, and each waiting widget and its texture id are queued in two parallel lists
 * keyed by package. When the loader reports completion, SetTexture disposes it, fills every queued
 * widget and clears the queues.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextureLoadManager
{
    public static readonly TextureLoadManager Instance = new TextureLoadManager();

    //记录加载对象
    private Dictionary<string, TextureLoader> loaderDict;

    private Dictionary<string, List<UITexture>> loaderTextureDic;

    private Dictionary<string, List<string>> loaderIdDic;

    public TextureLoadManager() {
        this.loaderDict = new Dictionary<string, TextureLoader>();

        this.loaderTextureDic = new Dictionary<string, List<UITexture>>();

        this.loaderIdDic = new Dictionary<string, List<string>>();
    }

    public void GetTexture(string package,string id,UITexture uiTexture,bool isSetDefult)
    {
        if (ResourceManager.Instance.HasResource(package))
        {
            uiTexture.mainTexture = ResourceManager.Instance.GetResource<Texture2D>(package,id);
        }
        else
        {
            //设置加载器
            if(!this.loaderDict.ContainsKey(package))
            {
                TextureLoader loader = new TextureLoader();
                // The loader keeps only this first id; ids from later requests for the same
                // package come from loaderIdDic.
                loader.SetInfo(package,id,this.SetTexture);
                this.loaderDict.Add(package,loader);
            }

            // Optional placeholder shown while waiting, applied only when the widget has no
            // texture yet.
            if(isSetDefult && uiTexture.mainTexture == null)
            {
                uiTexture.mainTexture = Resources.Load<Texture2D>("Texture/banner_common");
            }

            List<UITexture> uiTextureList = null;
            if (!this.loaderTextureDic.TryGetValue(package, out uiTextureList))
            {
                uiTextureList = new List<UITexture>();
                this.loaderTextureDic.Add(package, uiTextureList);
            }

            // Both lists get one entry per request, so index i of the widget list matches index i
            // of the id list; a widget queued twice ends with the later id.
            uiTextureList.Add(uiTexture);

            List<string> idList = null;
            if (!this.loaderIdDic.TryGetValue(package, out idList))
            {
                idList = new List<string>();
                this.loaderIdDic.Add(package, idList);
            }
            idList.Add(id);
        }         
    }

    private void SetTexture(string package, string id)
    {
        TextureLoader loader;
        if (this.loaderDict.TryGetValue(package, out loader))
        {
            loader.Dispose();
            this.loaderDict.Remove(package);
        }

        List<UITexture> uiTextureList = null;
        if (this.loaderTextureDic.TryGetValue(package, out uiTextureList))
        {
            List<string> idList = null;
            this.loaderIdDic.TryGetValue(package, out idList);
            for (int i = 0; i < uiTextureList.Count; i++)
            {
                // Falls back to the loader's id if the id list is missing or shorter than the
                // widget list.
                string texId = (idList != null && i < idList.Count) ? idList[i] : id;
                uiTextureList[i].mainTexture = ResourceManager.Instance.GetResource<Texture2D>(package,texId);
            }

            this.loaderTextureDic.Remove(package);
            this.loaderIdDic.Remove(package);
        }
    }
}
