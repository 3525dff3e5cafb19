/*
 * Singleton that owns every SimpleAnimation. Create hands out a pooled or new sprite object with a
 * material. Add registers it for per-frame updates and, if its atlas isn't loaded, queues it and
 * requests the load. The LoadComplete message, subscribed in the constructor, passes the loaded id
 * to each waiting animation. Remove only flags and parks an animation; the next Update removes it
 * from the live list and pools it. AnimationCache instances are shared per atlas id until
 * RemoveAnimation disposes them.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// 动画管理器
/// </summary>
public class AnimationManager : IMessage
{
    public static readonly AnimationManager Instance = new AnimationManager();

    /// <summary>动画资源缓存</summary>
    private Dictionary<string, AnimationCache> aniCacheDic;
    /// <summary>运行中的动画列表</summary>
    private List<SimpleAnimation> aniList;
    /// <summary>动画对象池</summary>
    private Stack<SimpleAnimation> pools;
    /// <summary>正在加载中的动画数组</summary>
    private List<SimpleAnimation> loadList;
    /// <summary>动画容器</summary>
    private Transform animationPool;

    /// <summary>默认材质</summary>
    private Material defaultMat;
    /// <summary>自定义材质</summary>
    private Material customMat;

    [NoToLua]
    public AnimationManager()
    {
        aniCacheDic = new Dictionary<string, AnimationCache>();
        aniList = new List<SimpleAnimation>();
        pools = new Stack<SimpleAnimation>();
        loadList = new List<SimpleAnimation>();
        // The container is inactive, so animations parented here by Remove are hidden.
        GameObject aniObj = new GameObject("Animation");
        aniObj.SetActive(false);
        animationPool = aniObj.transform;
        animationPool.parent = PoolManager.Instance.PoolRoot;
        defaultMat = Resources.Load<Material>("Materials/Mat_DefaultSprite");
        customMat = Resources.Load<Material>("Materials/Mat_CustomSprite");
        // RecvMsg treats data[0] as the id of the loaded resource.
        Message.Instance.Add(MsgCMD.LoadComplete, this);
    }

    [NoToLua]
    public void RecvMsg(int cmd, params object[] data)
    {
        LoadComplete((string)data[0]);
    }

    [NoToLua]
    public void Update()
    {
        if (aniList.Count > 0)
        {
            SimpleAnimation ani;
            float time = Time.deltaTime;
            // The index advances only when nothing was removed, because RemoveAt shifts later
            // entries down. For [A (state false), B], A is pooled and B, now at index 0, is
            // updated in the same pass.
            for (int i = 0; i < aniList.Count; )
            {
                ani = aniList[i];
                if (!ani.state)
                {
                    aniList.RemoveAt(i);
                    AddToPool(ani);
                }
                else
                {
                    ani.Update(time);
                    i++;
                }
            }
        }
    }

    /// <summary>
    /// 创建动画
    /// </summary>
    /// <param name="isDefault">是否使用默认材质</param>
    public SimpleAnimation Create(bool isDefault = true)
    {
        SimpleAnimation ani;
        if (pools.Count > 0)
        {
            // Pooled animations were already reset by Clear in AddToPool. The material is set
            // again on every Create because each caller may choose a different one.
            ani = pools.Pop();
        }
        else
        {
            GameObject go = new GameObject("Animation");
            SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
            sr.sortingLayerName = "Animation";
            ani = new SimpleAnimation();
            ani.ATransform = go.transform;
        }
        ani.SetMaterial(isDefault ? defaultMat : customMat);
        return ani;
    }

    /// <summary>
    /// 添加动画
    /// </summary>
    /// <param name="animation">动画数据</param>
    public void Add(SimpleAnimation animation)
    {
        // The IndexOf checks keep an animation from being listed twice. The load request is still
        // sent on every Add while the resource is missing.
        if (aniList.IndexOf(animation) == -1)
        {
            aniList.Add(animation);
        }
        if (!ResourceManager.Instance.HasResource(animation.ID))
        {
            if (loadList.IndexOf(animation) == -1)
            {
                loadList.Add(animation);
            }
            LoadManager.Instance.Load(animation.ID, null, string.Empty);
        }
    }

    /// <summary>
    /// 移除动画
    /// </summary>
    /// <param name="animation">动画数据</param>
    public void Remove(SimpleAnimation animation)
    {
        // Only flags the animation. Update detaches it from aniList and pools it on its next pass;
        // until then it is parked under the inactive container on layer 0.
        animation.state = false;
        animation.Layer = 0;
        animation.ATransform.parent = animationPool;
        loadList.Remove(animation);
    }

    /// <summary>
    /// 获取动画
    /// </summary>
    /// <param name="id">动画Id</param>
    /// <returns>动画数据</returns>
    [NoToLua]
    public AnimationCache GetAnimationCache(string id)
    {
        // Returns null while the resource isn't loaded. The cache is created lazily on the first
        // request after loading.
        if (ResourceManager.Instance.HasResource(id))
        {
            AnimationCache aniCache;
            if (!aniCacheDic.TryGetValue(id, out aniCache))
            {
                aniCache = new AnimationCache(id);
                aniCacheDic.Add(id, aniCache);
            }
            return aniCache;
        }
        return null;
    }

    /// <summary>
    /// 移除整个动画组(如有播放中的动画将会停止)
    /// </summary>
    /// <param name="id">动画Id</param>
    public void RemoveAnimation(string id)
    {
        AnimationCache aniCache;
        if (aniCacheDic.TryGetValue(id, out aniCache))
        {
            aniCacheDic.Remove(id);
            aniCache.Dispose();
            aniCache = null;
        }
        // The resource is removed even when no cache was ever created for this id.
        ResourceManager.Instance.RemoveResource(id, true);
    }

    [NoToLua]
    public void Clear()
    {
        loadList.Clear();
        // Live and pooled animations are disposed; the per-id caches in aniCacheDic are kept.
        for (int i = 0, max = aniList.Count; i < max; i++)
        {
            aniList[i].Dispose();
        }
        aniList.Clear();
        while (pools.Count > 0)
        {
            pools.Pop().Dispose();
        }
        pools.Clear();
    }

    private void LoadComplete(string resId)
    {
        SimpleAnimation ani;
        int len = loadList.Count;
        // len shrinks with each removal so the loop ends at the list's new length. Each matching
        // animation is dequeued before its LoadComplete runs.
        for (int i = 0; i < len; )
        {
            ani = loadList[i];
            if (ani.ID == resId)
            {
                loadList.RemoveAt(i);
                len--;
                ani.LoadComplete();
            }
            else
            {
                i++;
            }
        }
    }

    private void AddToPool(SimpleAnimation animation)
    {
        animation.Clear();
        pools.Push(animation);
    }
}
