/*
 * Runs the game's particle effects: it creates ParticleEntity objects on request, expires timed
 * ones each Update, fades others out on request, and recycles finished ones in per-id stacks
 * instead of destroying them. Effects whose package is not loaded yet wait in loadList until the
 * LoadComplete message arrives, and are then built and given the settings stored earlier. A pool
 * key is the effect id, with "_with_queue" added when a render queue was set, so effects with
 * changed render queues never mix with plain ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleManager : IMessage
{
    private Dictionary<string, Stack<ParticleEntity>> poolDic;
    private List<ParticleEntity> particleList;
    private List<ParticleEntity> RemoveWaitTimeList;
    private List<ParticleEntity> loadList;
    private Transform poolTransform;
    public static readonly ParticleManager Instance = new ParticleManager();
    public ParticleManager()
    {
        this.poolDic = new Dictionary<string, Stack<ParticleEntity>>();
        this.particleList = new List<ParticleEntity>();
        this.loadList = new List<ParticleEntity>();
        this.RemoveWaitTimeList = new List<ParticleEntity>();
        // Pooled effects are parked under this object, since ParticleEntity.Clear moves released
        // effects to PoolTransform.
        GameObject poolGo = new GameObject("Particle");
        this.poolTransform = poolGo.transform;
        this.poolTransform.parent = PoolManager.Instance.PoolRoot;
        Message.Instance.Add(MsgCMD.LoadComplete, this);
    }

    /// <summary>
    /// Only LoadComplete is registered, so data[0] is read as the loaded resource id without
    /// checking cmd.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        this.LoadComplete((string)data[0]);
    }

    public void Update()
    {
        int l = this.particleList.Count;
        if (l > 0)
        {
            ParticleEntity ped;
            var time = Time.time;
            for (int i = 0; i < l;)
            {
                ped = this.particleList[i];
                if (ped != null)
                {
                    // ped.time is an absolute Time.time deadline set by SetData or Play, and a
                    // value of zero or less never expires here. The index is not advanced after
                    // Remove because the list has shifted down.
                    if (ped.time > 0 && time > ped.time)
                    {
                        this.Remove(ped);
                        --l;
                        continue;
                    }
                }
                ++i;
            }

        }
        l = this.RemoveWaitTimeList.Count;
        if (l > 0)
        {
            ParticleEntity ped;
            for (int i = 0; i < l; i++)
            {
                ped = this.RemoveWaitTimeList[i];
                // DeadTimeToRemove lowers each system's tint alpha by one step and returns 0 only
                // once the last system reaches zero alpha.
                float t = ped.DeadTimeToRemove();
                if (t == 0)
                {
                    this.Remove(ped);
                    l--;
                }
            }
        }
    }

    public Transform PoolTransform
    {
        get { return this.poolTransform; }
    }

    public ParticleEntity Add(
        string package,
        string id,
        float time,
        Transform parent,
        bool isDestroy = false,
        bool isUI = false,
        ParticleEntity.OnPlayEnd endCall = null,
        int renderQueue = 0)
    {
        return this.Create(package, id, time, parent, isDestroy, isUI, endCall, renderQueue);
    }

    public void Remove(ParticleEntity data)
    {
        this.particleList.Remove(data);
        this.loadList.Remove(data);
        this.RemoveWaitTimeList.Remove(data);
        if (data.isDestroy)
        {
            data.Dispose();
        }
        else
        {
            // The key is built before Clear because Clear resets renderQueueIndex to 0, which
            // would drop the suffix and push the effect onto the wrong stack.
            string poolId = data.id;
            if (data.renderQueueIndex > 0)
                poolId += "_with_queue";
            data.Clear();
            Stack<ParticleEntity> pool;
            if (!this.poolDic.TryGetValue(poolId, out pool))
            {
                pool = new Stack<ParticleEntity>();
                this.poolDic.Add(poolId, pool);
            }
            pool.Push(data);
        }
        data = null;
    }

    public bool RemoveWaitTime(ParticleEntity data, float time)
    {
        if (this.RemoveWaitTimeList.Contains(data))
        {
            return false;
        }
        this.RemoveWaitTimeList.Add(data);
        // Each fade step is the starting alpha divided by this value, so a time of 2 gives 60
        // steps of 1/60 each. SetReduceList must run after this value is set.
        data.DeadWatiTime = time * 30;
        data.SetReduceList();
        return true;
    }

    public void Clear()
    {
        this.RemoveWaitTimeList.Clear();
        for (int i = 0, l = this.particleList.Count; i < l; i++)
        {
            this.particleList[i].Dispose();
        }
        // Loading entities are disposed only if they are not also in particleList, so none is
        // disposed twice.
        for (int i = 0, l = this.loadList.Count; i < l; i++)
        {
            if (!this.particleList.Contains(this.loadList[i]))
            {
                this.loadList[i].Dispose();
            }
        }
        this.loadList.Clear();
        this.particleList.Clear();

        Stack<ParticleEntity> pool;
        foreach (string key in this.poolDic.Keys)
        {
            pool = this.poolDic[key];
            while (pool.Count > 0)
            {
                pool.Pop().Dispose();
            }
        }
        this.poolDic.Clear();
    }

    private ParticleEntity Create(
        string package,
        string id,
        float time,
        Transform parent,
        bool isDestroy,
        bool isUI,
        ParticleEntity.OnPlayEnd playEndCall = null,
        int renderQueue = 0)
    {
        ParticleEntity ped = null;
        Stack<ParticleEntity> pool;
        var poolId = id;
        if (renderQueue > 0)
            poolId += "_with_queue";
        // Empty stacks are removed from poolDic, so a key that is found always has an entity to
        // pop.
        if (this.poolDic.TryGetValue(poolId, out pool))
        {
            ped = pool.Pop();
            if (pool.Count <= 0)
            {
                this.poolDic.Remove(poolId);
            }
        }

        if (ped == null)
        {
            ped = new ParticleEntity(package, id, isUI, playEndCall);
            if (ResourceManager.Instance.HasResource(package))
            {
                ped.Create();
            }
            else
            {
                // The entity has no GameObject yet, so SetData below only stores its settings, and
                // LoadComplete applies them later.
                this.loadList.Add(ped);
                LoadManager.Instance.Load(id, null, string.Empty);
            }
        }
        // A time of -1 keeps the effect out of particleList, so Update never expires it and only
        // an explicit Remove releases it.
        if (time != -1)
        {
            this.particleList.Add(ped);
        }
        ped.SetData(time, parent, isDestroy, renderQueue);
        return ped;
    }

    private void LoadComplete(string resId)
    {
        ParticleEntity ped;

        // Every waiting entity with this id is built from the one load. i is not advanced after
        // RemoveAt.
        for (int i = 0, l = this.loadList.Count; i < l; )
        {
            ped = this.loadList[i];
            if (ped.id == resId)
            {
                this.loadList.RemoveAt(i);
                --l;
                ped.Create();
                ped.SetData();
            }
            else
            {
                ++i;
            }
        }
    }
}
