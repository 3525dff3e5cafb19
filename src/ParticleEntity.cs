using UnityEngine;

public class ParticleEntity
{
    public delegate void OnPlayEnd();
    public string id;
    public string package;
    public bool isUI;
    public float time;
    public bool isDestroy;
#if LUACS_GENERATE
    [LuaInterface.ToLua]
#endif
    public GameObject obj;
#if LUACS_GENERATE
    [LuaInterface.ToLua]
#endif
    public Transform transform;
    public ParticleSystem[] psList;
    private float playTime;
    public Transform parent;
#if LUACS_GENERATE
    [LuaInterface.ToLua]
#endif
    public Vector3 position = Vector3.zero;
    public Vector3 scale = Vector3.one;
    public int renderQueueIndex
    {
        get;
        private set;
    }
    public float PlayTime
    {
        get { return this.playTime; }
    }
    public ParticleEntity(string package, string id, bool isUI, OnPlayEnd endCall = null)
    {
        this.package = package;
        this.id = id;
        this.isUI = isUI;
        this.onPlayEnd = endCall;
        this.renderQueueIndex = 0;
    }

    public void Create()
    {
        obj = ResourceManager.Instance.GetResourceGO(package, id);
        if (obj != null)
        {
            var orderIndex = id.GetHashCode() % 10000;
            GameUtils.ResetShader(obj);
            GameUtils.ResetTrailShader(obj);
            transform = obj.transform;
            psList = obj.GetComponentsInChildren<ParticleSystem>();
            if (!isUI)
            {
                for (int i = 0, l = psList.Length; i < l; i++)
                {
                    var ps = psList[i];
                    ps.GetComponent<ParticleSystemRenderer>().sortingOrder = orderIndex++;
                }
            }
            this.ReduceList = new float[psList.Length];
        }
        playTime = GetParticleSystemTime(this);
    }

    public void SetData(float time, Transform parent, bool isDestroy, int renderQueue)
    {
        this.time = time > 0 ? (time + Time.time) : time;
        this.parent = parent;
        this.isDestroy = isDestroy;
        this.renderQueueIndex = renderQueue;
        SetData();
        Play();
    }

    public void SetData()
    {
        if (transform != null)
        {
            transform.parent = parent;
            SetPosition(position);
            SetScale(scale);
            transform.localRotation = Quaternion.identity;

            if (this.hasRotation)
            {
                transform.rotation = this.rotation;
            }
            if (this.renderQueueIndex > 0)
            {
                var renderqueueList = transform.GetComponentsInChildren<RenderQueue>();
                for (int i = 0; i < renderqueueList.Length; ++i)
                {
                    renderqueueList[i].renderQueue = renderQueueIndex;
                    renderqueueList[i].SetRenderQueue();
                }
            }
            Play();
        }
    }
#if LUACS_GENERATE
    [LuaInterface.ToLua]
#endif
    public void SetPosition(Vector3 position)
    {
        this.position = position;
        if (transform != null)
        {
            transform.localPosition = position;
        }
    }
    protected bool hasRotation = false;
    public Quaternion rotation;
    public void SetRotation(Quaternion quaternion)
    {
        this.rotation = quaternion;
        this.hasRotation = true;
        if (transform != null)
            transform.localRotation = quaternion;
    }

    public void SetScale(Vector3 scale)
    {
        this.scale = scale;
        if (transform != null)
        {
            transform.localScale = scale;
        }
    }

    public void SetScale()
    {
        if (this.isUI && this.psList != null)
        {
            float s = UIManager.UICamera.orthographicSize;
            for (int i = 0, l = this.psList.Length; i < l; i++)
            {
                this.psList[i].transform.localScale *= s;
            }
        }
    }

    public void SetReduceList()
    {
        for (int i = 0; i < psList.Length; i++)
        {
            var renderer = psList[i].GetComponent<Renderer>();
            Color originalColor = renderer.material.GetColor("_TintColor");
            ReduceList[i] = originalColor.a / this.DeadWatiTime;
        }

    }
    public float DeadWatiTime;
    private float[] ReduceList;
    public float DeadTimeToRemove()
    {
        for (int i = 0; i < psList.Length; i++)
        {
            if (psList[i] != null)
            {
                var renderer = psList[i].GetComponent<Renderer>();
                Color originalColor = renderer.material.GetColor("_TintColor");
                float v = originalColor.a - ReduceList[i];
                if (v <= 0)
                    v = 0;
                originalColor.a = v;
                renderer.material.SetColor("_TintColor", originalColor);
                if (i == psList.Length - 1)
                {
                    if (v == 0)
                        return originalColor.a;
                }
            }
        }
        return 1;
    }
    public void Play()
    {
        if (psList != null)
        {
            if (time == 0)
            {
                time = Time.time + playTime;
            }
            ParticleSystem ps;
            for (int i = 0, l = psList.Length; i < l; i++)
            {
                ps = psList[i];
                if (!ps.isPlaying)
                {
                    ps.Play();
                }
            }
        }
    }

    public void Clear()
    {
        if (transform != null)
        {
            transform.parent = ParticleManager.Instance.PoolTransform;
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
        }
        if (onPlayEnd != null)
        {
            onPlayEnd();
            onPlayEnd = null;
        }
        this.renderQueueIndex = 0;
        this.parent = null;
    }

    public void Dispose()
    {
        Clear();
        psList = null;
        transform = null;
        if (obj != null)
        {
            GameObject.DestroyImmediate(obj);
            obj = null;
        }
    }

    private static float GetParticleSystemTime(ParticleEntity data)
    {
        float l;
        float t = 0f;
        if (data.psList != null)
        {
            for (int i = 0, m = data.psList.Length; i < m; i++)
            {
                ParticleSystem p = data.psList[i];
                if (p.emission.enabled)
                {
                    if (p.loop)
                    {
                        return -1;
                    }
                    if (p.emission.rate.constantMax <= 0f && p.emission.burstCount <= 0)
                    {
                        l = p.startDelay + p.startLifetime;
                    }
                    else
                    {
                        l = p.startDelay + Mathf.Max(p.duration, p.startLifetime);
                    }
                    if (l > t)
                    {
                        t = l;
                    }
                }
            }
        }
        return t;
    }
    private OnPlayEnd onPlayEnd;
}
