/*
 * Pools MonoBehaviour components per key. Add clears a component and stacks it for reuse, while
 * Get pops one back or, when the stack is empty, instantiates the prefab registered for that key
 * and adds a component of the registered type. Dispose disposes only the components held in the
 * pools.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoolGO<TKey, TValue> where TValue : MonoBehaviour, IClear, IDispose
{
    private Dictionary<TKey, Stack<TValue>> pool;
    private Dictionary<TKey, Object> prefabDic;
    private Dictionary<TKey, System.Type> typeDic;
    public PoolGO()
    {
        this.pool = new Dictionary<TKey, Stack<TValue>>();
        prefabDic = new Dictionary<TKey, Object>();
        typeDic = new Dictionary<TKey, System.Type>();
    }

    /// <summary>
    /// Dictionary.Add throws if the key is already registered. The type must be TValue or derive
    /// from it, or the cast in Get fails.
    /// </summary>
    public void RegType(TKey key, System.Type type, Object prefab)
    {
        typeDic.Add(key, type);
        prefabDic.Add(key, prefab);
    }


    public void Add(TKey key, TValue value)
    {
        Stack<TValue> pool;
        if (!this.pool.TryGetValue(key, out pool))
        {
            pool = new Stack<TValue>();
            this.pool.Add(key, pool);
        }
        value.Clear();
        pool.Push(value);
    }

    public TValue Get(TKey key)
    {
        Stack<TValue> pool;
        if (this.pool.TryGetValue(key, out pool) && pool.Count > 0)
        {
            return pool.Pop();
        }
        else
        {
            Object obj;
            System.Type t;
            if (prefabDic.TryGetValue(key, out obj) && typeDic.TryGetValue(key, out t))
            {
                var go = (GameObject)Object.Instantiate(obj);
                return (TValue)go.AddComponent(t);
            }
        }
        // Get returns null only when the stack is empty and the key has no registered prefab and
        // type.
        return null;
    }

    public void Dispose()
    {
        if (this.pool != null)
        {
            foreach (Stack<TValue> value in this.pool.Values)
            {
                while (value.Count > 0)
                    value.Pop().Dispose();
            }
            this.pool.Clear();
            this.pool = null;
        }
        if (prefabDic != null)
        {
            prefabDic.Clear();
            prefabDic = null;
        }
        if (typeDic != null)
        {
            typeDic.Clear();
            typeDic = null;
        }
    }
}
