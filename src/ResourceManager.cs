/*
 * Keeps resource configuration entries keyed by id and serves their loaded data, whose type
 * depends on the entry: text, AssetBundles, object dictionaries or sprite atlases. InitResource
 * builds the table by parsing the text of the entry with id "Resource", so that entry must already
 * be added and loaded. InitManifest fills a manifest lookup from the "Manifest" group that
 * LoadManager lists. Getters look up an entry and cast or query its data, and the Remove methods
 * release data while keeping or dropping the entry. The group methods sum sizes over the ids
 * LoadManager lists for a group.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 资源管理 负责加载本地资源
/// </summary>
public class ResourceManager
{
    /// <summary>
    /// Shared instance; the constructor is public, so other instances with their own tables can
    /// still be made.
    /// </summary>
    public static readonly ResourceManager Instance = new ResourceManager();
    /// <summary>
    /// 静态资源 不会释放
    /// </summary>
    private Dictionary<string, ResourceConfig> resourceDic = new Dictionary<string, ResourceConfig>();

    /// <summary>
    /// Manifest entries keyed by their first comma field; each value is the full split entry, key
    /// included.
    /// </summary>
    private Dictionary<string, string[]> manifestDic = new Dictionary<string, string[]>();
    /// <summary>
    /// UIAtlas cache keyed as package_name, filled by GetAtlas.
    /// </summary>
    private Dictionary<string, UIAtlas> atlasDic = new Dictionary<string, UIAtlas>();
    public ResourceManager()
    {
        resourceDic = new Dictionary<string, ResourceConfig>();
        manifestDic = new Dictionary<string, string[]>();
        atlasDic = new Dictionary<string, UIAtlas>();
    }

    /// <summary>
    /// 静态资源
    /// </summary>
    /// <value>The static resource dic.</value>
    public Dictionary<string, ResourceConfig> ResourceDic
    {
        get { return resourceDic; }
    }

    /// <summary>
    /// 初始化配置表 static为静态不会释放
    /// 需提前自行初始化
    /// </summary>
    public void InitResource()
    {
        object text = GetResource("Resource");
        if (text != null)
        {
            // Read into a string before Remove, because removing the entry also clears its data.
            string data = text.ToString();
            Remove("Resource");     // 不在内存里面保留数据
            ParserResource(data, resourceDic);
        }
    }

    /// <summary>
    /// 初始化清单
    /// 需提前自行初始化
    /// </summary>
    public void InitManifest()
    {
        // Each id in the group names an entry whose text is a ';' separated list of ',' separated
        // fields, so "a,b,c;d" maps "a" to [a,b,c] and "d" to [d]. A repeated first field is
        // logged and the first one kept.
        List<object> list = LoadManager.Instance.GetResGroup("Manifest");
        if (list != null)
        {
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                object ab = GetResource(list[i].ToString());
                if (ab != null)
                {
                    string[] mList = ab.ToString().Split(';');
                    int len = mList.Length;
                    for (int j = 0; j < len; j++)//遍历清单里的abname
                    {
                        string[] info = mList[j].Split(',');
                        if (manifestDic.ContainsKey(info[0]))
                        {
                            GameUtils.LogError("manifestDic ContainsKey key==== " + info[0]);
                        }
                        else
                        {
                            manifestDic.Add(info[0], info);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 得到静态资源
    /// </summary>
    /// <typeparam name="T">泛型 对应资源类型</typeparam>
    /// <param name="id">配置ID</param>
    public T GetResource<T>(string id)
    {
        ResourceConfig resource;
        if (resourceDic.TryGetValue(id, out resource))
        {
            // A missing id gives default(T); data of another type makes the cast throw.
            return (T)resource.data;
        }
        return default(T);
    }

    /// <summary>
    /// 得到静态资源
    /// </summary>
    /// <param name="id">配置ID</param>
    public object GetResource(string id)
    {
        ResourceConfig resource;
        if (resourceDic.TryGetValue(id, out resource))
        {
            return resource.data;
        }
        return null;
    }

    /// <summary>
    /// 得到动态资源
    /// </summary>
    /// <typeparam name="T">泛型 对应资源类型</typeparam>
    /// <param name="package">资源ID</param>
    /// <param name="id">资源ID</param>
    public T GetResource<T>(string package, string id)
    {
        ResourceConfig resource;
        if (resourceDic.TryGetValue(package, out resource))
        {
            return (T)resource.GetObject(id);
        }
        return default(T);
    }

    /// <summary>
    /// 得到动态资源
    /// </summary>
    /// <param name="package">资源ID</param>
    /// <param name="id">资源ID</param>
    public object GetResource(string package, string id)
    {
        ResourceConfig resource;
        if (resourceDic.TryGetValue(package, out resource))
        {
            return resource.GetObject(id);
        }
        return null;
    }

    public GameObject GetResourceGO(string package, string id)
    {
        // The asset is cloned, and an asset that is not a GameObject fails the cast.
        Object obj = GetResource<Object>(package, id);
        if (obj != null)
        {
            return (GameObject)GameObject.Instantiate(obj);
        }

        return null;
    }

    /// <summary>
    /// 取出AB资源
    /// </summary>
    /// <param name="package">资源名称</param>
    /// <param name="id">资源组名</param>
    public Object GetABResource(string package, string id)
    {
        ResourceConfig resource;
        if (resourceDic.TryGetValue(package, out resource))
        {
            //单个AB
            AssetBundle sourceAB = (AssetBundle)resource.data;
            if (sourceAB != null)
            {
                return sourceAB.LoadAsset(id);
            }
        }
        return null;
    }

    /// <summary>
    /// 判断是否拥有静态资源
    /// </summary>
    /// <param name="id">配置ID</param>
    public bool HasResource(string id)
    {
        ResourceConfig resource;
        if (resourceDic.TryGetValue(id, out resource))
        {
            // An entry whose data was released by RemoveResource counts as absent.
            return resource.data != null;
        }
        return false;
    }

    /// <summary>
    /// 清理静态资源
    /// </summary>
    /// <param name="id">配置ID</param>
    public void RemoveResource(string id, bool unload = true)
    {
        Debug.Log("RemoveResource " + id);
        ResourceConfig resource;
        if (resourceDic.TryGetValue(id, out resource))
        {
            // Only entries with the .ab extension release anything here. Every other kind just has
            // its data reference dropped at the end, and the entry itself stays, so it can be
            // loaded again.
            if (resource.extension == ".ab")
            {
                if (resource.resType == ResourceType.AssetBundle)
                {
                    AssetBundle assetBundle = (AssetBundle)resource.data;
                    if (assetBundle != null)
                    {
                        //卸载AB包Sprite可以访问 释放AB包必须  图片需要显示时会丢失
                        assetBundle.Unload(unload);
                        assetBundle = null;
                    }
                }
                else if (resource.resType == ResourceType.Object)
                {
                    Dictionary<string, UnityEngine.Object> d = (Dictionary<string, UnityEngine.Object>)resource.data;
                    if (d != null)
                    {
                        // GameObjects are destroyed with asset destruction allowed, other objects
                        // go through Resources.UnloadAsset, and the dictionary is then emptied.
                        foreach (Object o in d.Values)
                        {
                            if (o is GameObject)
                            {
                                GameObject.DestroyImmediate(o, true);
                            }
                            else
                            {
                                Resources.UnloadAsset(o);
                            }
                        }

                        d.Clear();
                    }
                }
            }
            resource.data = null;
        }
    }

    public string[] GetManifest(string id)
    {
        string[] withDependences;
        // A missing id leaves the out value null, which is what gets returned.
        manifestDic.TryGetValue(id, out withDependences);
        return withDependences;
    }

    public UIAtlas GetAtlas(string package, string id)
    {
        UIAtlas ui;
        string key = package + "_" + id;
        // On a cache miss, every GameObject in the package's AssetBundle is loaded, and each one
        // carrying a UIAtlas is cached under package_name. One miss therefore fills the cache for
        // the whole package, and existing keys are kept. Package "ui" with id "main" looks up
        // "ui_main"; when no object has that name, null is returned and the next call scans again.
        if (!atlasDic.TryGetValue(key, out ui))
        {
            ResourceConfig resource;
            if (resourceDic.TryGetValue(package, out resource) && resource.data != null)
            {
                AssetBundle ab = (AssetBundle)resource.data;

                GameObject[] goes = ab.LoadAllAssets<GameObject>();
                int len = goes.Length;
                for (int i = 0; i < len; i++)
                {
                    GameObject go = goes[i];
                    if (go != null)
                    {
                        key = package + "_" + go.name;
                        UIAtlas uiatlas = go.GetComponent<UIAtlas>();
                        if (uiatlas != null)
                        {
                            if (!atlasDic.ContainsKey(key))
                            {
                                atlasDic.Add(key, uiatlas);
                            }
                            if (go.name == id)
                                ui = uiatlas;
                        }
                    }
                }
            }
        }
        return ui;
    }

    public void RemoveAtlas(string package, string id)
    {
        // Only forgets the cached reference; the bundle and the atlas object are not unloaded
        // here.
        atlasDic.Remove(package + "_" + id);
    }

    public void ClearAtlas()
    {
        atlasDic.Clear();
    }

    /// <summary>
    /// 根据名称得到对应配置表信息
    /// </summary>
    /// <returns>The config text.</returns>
    /// <param name="name">Name.</param>
    public string[] GetConfigText(string name)
    {
        // Tries a string stored under name first, then a TextAsset inside the "Config" package.
        // When Global.isUseSdk is false, an existing name.txt in the persistent data path replaces
        // either result.
        string text = GetResource<string>(name);
        if (string.IsNullOrEmpty(text))
        {
            TextAsset txt = GetResource<TextAsset>("Config", name);
            if (txt != null)
            {
                text = txt.text;
            }

            if (!Global.isUseSdk)
            {
                string filePath = FileUtils.PersistentDataPath(name + ".txt");
                if (File.Exists(filePath))
                {
                    text = FileUtils.ReadFile(filePath);
                    UIHelper.Tip("测试加载 " + name + "成功");
                }
            }
        }

        if (!string.IsNullOrEmpty(text))
        {
            // Splitting on both CR and LF while dropping empties means CRLF endings yield no blank
            // lines; null means no text was found.
            return text.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        }
        return null;
    }

    #region Sprite
    public void AddSprite(ResourceConfig resource, SpriteAtlas atlas)
    {
        // A null atlas leaves the resource unchanged. Otherwise entries and animations are indexed
        // by name for GetSprite, and Dictionary.Add throws on a repeated name.
        if (atlas == null)
            return;
        //将条目放入字典
        int count;
        if (atlas.datas != null)
        {
            count = atlas.datas.Length;
            SpriteData data;
            Dictionary<string, SpriteData> dic = new Dictionary<string, SpriteData>(count);
            for (int i = 0; i < count; i++)
            {
                data = atlas.datas[i];
                dic.Add(data.name, data);
            }
            atlas.dataDic = dic;
        }

        if (atlas.animations != null)
        {
            count = atlas.animations.Length;
            AnimationData data;
            Dictionary<string, AnimationData> dic = new Dictionary<string, AnimationData>(count);
            for (int i = 0; i < count; i++)
            {
                data = atlas.animations[i];
                dic.Add(data.name, data);
            }
            atlas.animationDic = dic;
        }

        resource.data = atlas;
    }

    /// <summary>
    /// 创建一个单图的Sprite
    /// </summary>
    public Sprite GetSprite(string package, string name)
    {
        ResourceConfig resource;
        if (resourceDic.TryGetValue(package, out resource))
        {
            SpriteAtlas atlas = (SpriteAtlas)resource.data;
            SpriteData data;
            if (atlas != null && atlas.dataDic != null && atlas.dataDic.TryGetValue(name, out data))
            {
                // Builds a sprite only when the entry has none stored; otherwise the stored sprite
                // is returned as it is.
                if (data.sprite == null)
                {
                    Vector2 v;
                    // The pivot is normalised to the rect: with sw 100, ox 10 and w 80, x is
                    // (50-10)/80 = 0.5.
                    v.x = (data.sw * 0.5f - data.ox) / data.w;
                    v.y = (data.sh * 0.5f - data.oy) / data.h;
                    Sprite sprite = Sprite.Create(atlas.texture, new Rect(data.x, data.y, data.w, data.h), v);
                    sprite.name = name;
                    data.sprite = sprite;
                }
                return data.sprite;
            }
        }
        return null;
    }

    /// <summary>
    /// 创建一个单图的Sprite
    /// </summary>
    public Sprite GetSprite(string package, string name, Vector2 pivot)
    {
        ResourceConfig resource;
        if (resourceDic.TryGetValue(package, out resource))
        {
            SpriteAtlas atlas = (SpriteAtlas)resource.data;
            SpriteData data;
            if (atlas != null && atlas.dataDic != null && atlas.dataDic.TryGetValue(name, out data))
            {
                // A sprite already stored is returned as is, so this pivot only applies when the
                // sprite is first built.
                if (data.sprite == null)
                {
                    Sprite sprite = Sprite.Create(atlas.texture, new Rect(data.x, data.y, data.w, data.h), pivot);
                    sprite.name = name;
                    data.sprite = sprite;
                }
                return data.sprite;
            }
        }
        return null;
    }

    /// <summary>
    /// 创建一个单图的Sprite
    /// </summary>
    public Sprite GetSprite(string package, string name, Vector2 pivot, int leftRemove, int rightRemove, int topRemove, int bottomRemove)
    {
        ResourceConfig resource;
        if (resourceDic.TryGetValue(package, out resource))
        {
            SpriteAtlas atlas = (SpriteAtlas)resource.data;
            SpriteData data;
            if (atlas != null && atlas.dataDic != null && atlas.dataDic.TryGetValue(name, out data))
            {
                if (data.sprite == null)
                {
                    // Trims the rect inward: x 10, w 64, left 2 and right 3 become x 12, w 59,
                    // while y moves up by topRemove.
                    Sprite sprite = Sprite.Create(atlas.texture, new Rect(data.x + leftRemove, data.y + topRemove, data.w - leftRemove - rightRemove, data.h - topRemove - bottomRemove), pivot);
                    sprite.name = name;
                    data.sprite = sprite;
                }
                return data.sprite;
            }
        }
        return null;
    }

    /// <summary>
    /// 清理Sprite资源
    /// </summary>
    public void RemoveSprite(string package)
    {
        ResourceConfig resource;
        if (resourceDic.TryGetValue(package, out resource))
        {
            // Drops the atlas's references, its name index and the resource's data, so later
            // GetSprite calls for the package return null.
            SpriteAtlas atlas = (SpriteAtlas)resource.data;
            if (atlas != null)
            {
                atlas.datas = null;
                atlas.texture = null;
                if (atlas.dataDic != null)
                    atlas.dataDic.Clear();
                atlas.dataDic = null;
            }
            resource.data = null;
        }
    }
    #endregion

    /// <summary>
    /// 添加资源配置
    /// </summary>
    /// <param name="resource">配置文件</param>
    public void Add(ResourceConfig resource)
    {
        // The indexer replaces an entry with the same id, unlike ParserResource, which keeps the
        // first one.
        resourceDic[resource.id] = resource;
    }

    /// <summary>
    /// 添加资源配置
    /// </summary>
    /// <param name="id">资源ID</param>
    /// <param name="path">资源路径</param>
    /// <param name="extension">文件类型</param>
    public ResourceConfig Add(string id, string path, string extension)
    {
        ResourceConfig resource = new ResourceConfig();
        resource.id = id;
        resource.path = path;
        resource.extension = extension;
        Add(resource);
        return resource;
    }

    /// <summary>
    /// 清理资源配置
    /// </summary>
    /// <param name="id">资源ID</param>
    public void Remove(string id)
    {
        // Data is released first, while the entry can still be found, then the entry itself is
        // dropped.
        RemoveResource(id, true);
        resourceDic.Remove(id);
    }

    /// <summary>
    /// True only when the group exists and each listed id has an entry with a positive size. A
    /// missing group, a missing id, or a size of zero or less gives false, and an empty group list
    /// gives true.
    /// </summary>
    public bool IsDownload(string groupName)
    {
        ResourceConfig resource;
        List<object> list = LoadManager.Instance.GetResGroup(groupName);
        if (list != null)
        {
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                if (resourceDic.TryGetValue(list[i].ToString(), out resource))
                {
                    if (resource.size <= 0)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// 得到资源总大小
    /// </summary>
    public int GetResSize(string groupName)
    {
        int size = 0;
        List<object> list = LoadManager.Instance.GetResGroup(groupName);
        if (list != null)
        {
            ResourceConfig resource;
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                if (resourceDic.TryGetValue(list[i].ToString(), out resource))
                {
                    // Sizes are summed by absolute value, so negative ones count in full; ids
                    // without an entry add nothing.
                    size += resource.size < 0 ? -resource.size : resource.size;
                }
            }
        }
        return size;
    }

    public float GetDownloadSize(string groupName)
    {
        List<object> list = LoadManager.Instance.GetResGroup(groupName);
        if (list != null)
        {
            ResourceConfig resource;

            float size = 0f;
            string name;
            int count = list.Count;

            for (int i = 0; i < count; i++)
            {
                name = list[i].ToString();
                // A positive size counts in full, while a non-positive one adds LoadManager's
                // progress for that id times its absolute size. Sizes 100 and -200 with progress
                // 0.25 give 100 + 50 = 150, against 300 from GetResSize.
                if (resourceDic.TryGetValue(name, out resource) == true)
                {
                    if (resource.size > 0)
                    {
                        size += resource.size;
                    }
                    else
                    {
                        float scale = LoadManager.Instance.GetProgress(name);
                        size -= scale * resource.size;
                    }
                }
            }
            return size;
        }
        return 0f;
    }

    #region Parser
    /// <summary>
    /// 解析资源配置文件
    /// </summary>
    /// <param name="data">资源配置正文</param>
    public void ParserResource(string data, Dictionary<string, ResourceConfig> resDic)
    {
        // Each non-empty line is one tab-separated entry handed to ResourceConfig.Init; a repeated
        // id is logged and the first entry kept.
        string[] resList = data.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        int count = resList.Length;
        ResourceConfig resource;
        for (int i = 0; i < count; i++)
        {
            resource = new ResourceConfig();
            resource.Init(resList[i].Split('\t'));
            if (!resDic.ContainsKey(resource.id))
                resDic.Add(resource.id, resource);
            else
                GameUtils.LogError("资源配置重复" + resource.id);
        }
    }

    public ulong GetSysMemorySize()
    {
        // systemMemorySize is in megabytes; casting to ulong before multiplying keeps 4096 * 1024
        // * 1024 = 4294967296 from overflowing int.
        return (ulong)SystemInfo.systemMemorySize * 1024 * 1024;
    }
    #endregion

}
