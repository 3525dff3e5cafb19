/*
 * Keeps reusable GameObjects in per-key stacks under one hidden root and hands them out again,
 * instantiating new ones when a stack is empty. GetAtPool keys by prefab name and loads from
 * Resources, or from ResourceManager and an asset bundle. PoolGo and GetGo key by the object's own
 * name, which for an Instantiate copy carries the (Clone) suffix. Clear destroys pooled objects
 * immediately.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// only for gameObject 
/// </summary>
public sealed class PoolManager
{
    public static readonly PoolManager Instance = new PoolManager();
    /// <summary>
    ///  save the pooled gameObject   
    /// </summary>
    private Dictionary<string, Stack<GameObject>> poolDic = new Dictionary<string, Stack<GameObject>>();
    private Transform poolRoot;

    /// <summary>
    /// The root is inactive and survives scene loads, so pooled children are inactive in the
    /// hierarchy without their own active flag changing.
    /// </summary>
    [LuaInterface.NoToLua]
    public PoolManager()
    {
        GameObject poolObj = new GameObject("Pool Root");
        GameObject.DontDestroyOnLoad(poolObj);
        poolObj.SetActive(false);
        poolRoot = poolObj.transform;
    }
    /// <summary>
    /// The object's own active state is left alone; the inactive root keeps it hidden.
    /// </summary>
    public void AddToPool(string prefab, GameObject obj)
    {
        obj.transform.parent = poolRoot;
        obj.transform.localPosition = Vector3.zero;
        Stack<GameObject> objs;
        if (!poolDic.TryGetValue(prefab, out objs))
        {
            objs = new Stack<GameObject>();
            poolDic.Add(prefab, objs);
        }
        objs.Push(obj);
    }
    public GameObject GetAtPool(string prefab, Transform parent)
    {
        GameObject go = null;
        Stack<GameObject> objs;
        if (poolDic.TryGetValue(prefab, out objs)
            && objs.Count > 0)
        {
            go = objs.Pop();
        }
        // A destroyed pooled object compares equal to null under Unity's == overload, so it is
        // replaced by a fresh instance.
        if (go == null)
        {
            Object res = Resources.Load(prefab);
            if (res != null)
            {
                go = GameObject.Instantiate(res) as GameObject;
            }
        }
        if (go != null)
        {
            // With a null parent the transform is untouched, so a reused object stays a child of
            // the pool root.
            if (parent != null)
            {
                Transform t = go.transform;
                t.parent = parent;
                t.localPosition = Vector3.zero;
                t.localRotation = Quaternion.identity;
                t.localScale = Vector3.one;
            }
            go.SetActive(true);
        }
        return go;
    }
    /// <summary>
    /// The pool key is the prefab name alone, so equal names in different packages share one stack.
    /// Loading tries ResourceManager's object first, then LoadAsset on the package's asset bundle.
    /// </summary>
    public GameObject GetAtPool(string package, string prefab, Transform parent = null)
    {
        GameObject go = null;
        Stack<GameObject> objs;
        if (poolDic.TryGetValue(prefab, out objs)
            && objs.Count > 0)
        {
            go = objs.Pop();
        }
        if (go == null)
        {
            Object res = ResourceManager.Instance.GetResource<Object>(package, prefab);
            if (res == null)
            {
                AssetBundle ab = ResourceManager.Instance.GetResource<AssetBundle>(package);
                if (ab != null)
                {
                    res = ab.LoadAsset(prefab);
                }
            }
            if (res != null)
            {
                go = GameObject.Instantiate(res) as GameObject;
            }
        }
        if (go != null)
        {
            if (parent != null)
            {
                Transform t = go.transform;
                t.parent = parent;
                t.localPosition = Vector3.zero;
                t.localRotation = Quaternion.identity;
                t.localScale = Vector3.one;
            }
            go.SetActive(true);
        }
        return go;
    }
    public void Clear(string prefab)
    {
        Stack<GameObject> objs;
        if (poolDic.TryGetValue(prefab, out objs))
        {
            while (objs.Count > 0)
                GameObject.DestroyImmediate(objs.Pop());
            poolDic.Remove(prefab);
        }
    }
    [LuaInterface.NoToLua]
    public void Clear()
    {
        foreach (Stack<GameObject> objs in poolDic.Values)
        {
            while (objs.Count > 0)
                GameObject.DestroyImmediate(objs.Pop());
        }
        poolDic.Clear();
    }
    public Transform PoolRoot
    {
        get { return poolRoot; }
    }
    void CheckPool()
    {

    }
    [LuaInterface.NoToLua]
    public void PoolGo(GameObject obj)
    {
        // Uses obj.name as the key; for an Instantiate copy this is the source name plus (Clone).
        AddToPool(obj.name, obj);
    }
    [LuaInterface.NoToLua]
    public GameObject GetGo(GameObject go, Transform parent)
    {
        GameObject resultGO = null;
        if (go != null)
        {
            Stack<GameObject> objs;
            // For example, a prefab named Tree produces instances named Tree(Clone); PoolGo stores
            // them under that key and GetGo(tree) finds them. A reused object keeps its active
            // state, and only its parent and scale are set.
            if (!poolDic.TryGetValue(go.name + "(Clone)", out objs) || objs.Count == 0)
            {
                resultGO = GameObject.Instantiate(go);
                if (resultGO.activeSelf == false)
                {
                    resultGO.SetActive(true);
                }
            }
            else
            {
                resultGO = objs.Pop();
            }
            if (parent != null)
            {
                resultGO.transform.parent = parent;
                resultGO.transform.localScale = Vector3.one;
            }
        }
        return resultGO;
    }
    [LuaInterface.NoToLua]
    public GameObject GetGo(GameObject go)
    {
        return GetGo(go, null);
    }
}
