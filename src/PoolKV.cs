/*
 * Keeps per-key stacks of plain objects. Add clears and stacks a value, Get pops one or creates a
 * new instance, and Dispose disposes the pooled values.
 */
using System.Collections.Generic;
using System;

public class PoolKV<TKey, TValue> where TValue : IClear, IDispose, new()
{
    private Dictionary<TKey, Stack<TValue>> pool;
    private Dictionary<TKey, System.Type> typeDic;
    public PoolKV()
    {
        this.pool = new Dictionary<TKey, Stack<TValue>>();
        typeDic = new Dictionary<TKey, System.Type>();
    }

    public void RegType(TKey key, System.Type type)
    {
        // Throws on a duplicate key.
        typeDic.Add(key, type);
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
        if (this.pool.TryGetValue(key, out pool))
        {
            if (pool.Count > 0)
                return pool.Pop();
        }
        // An empty or missing stack falls back to the registered type, created through its
        // parameterless constructor, and then to new TValue(), so an unregistered key still yields
        // a value.
        Type t;
        if (typeDic.TryGetValue(key, out t))
        {
            return (TValue)Activator.CreateInstance(t);
        }
        return new TValue();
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
        if (typeDic != null)
        {
            typeDic.Clear();
            typeDic = null;
        }
    }
}
