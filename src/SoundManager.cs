/*
 * Plays music and sound effects through pooled SoundEntity objects, each owning a GameObject with
 * an AudioSource parented under the transform given to Init. Play loads the clip, configures a
 * pooled entity and registers it both in the sounds list, kept sorted for eviction, and in
 * soundDic under its id. The id-based PlaySound and PlayMusic wrappers read a SoundConfig and
 * apply per-name and total limits, evicting less important effects when full. Stopping only sets
 * isRemove; Update later takes flagged or finished entities out of both collections and returns
 * them to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One playing, paused or pooled sound; the same instance is reused after pooling and keeps its
/// GameObject and AudioSource.
/// </summary>
public class SoundEntity
{
    public string id;
    public SoundType type;
    public GameObject soundObj;
    public AudioSource source;
    /// <summary>
    /// Realtime at which a non-looping clip ends, or -1 for a loop, which Update never expires.
    /// </summary>
    public float time;
    public bool isPause;
    public bool isRemove;
    /// <summary>
    /// Volume given at Play; ducking halves and restores from this value.
    /// </summary>
    public float originalVolume;
    public SoundManager.SoundCallBack callBack;
}

public class SoundManager
{
    public static readonly SoundManager Instance = new SoundManager();

    public delegate void SoundCallBack();

    /// <summary>
    /// Entities waiting for reuse; taking from here avoids creating a new GameObject and
    /// AudioSource.
    /// </summary>
    private Stack<SoundEntity> pools;

    /// <summary>
    /// Lists of live entities keyed by the exact id played, so a variant is stored under a name
    /// such as hit_2 rather than hit.
    /// </summary>
    private Dictionary<string, List<SoundEntity>> soundDic;

    private List<SoundEntity> sounds;

    /// <summary>
    /// Volume(SoundType, float) stores its last value here.
    /// </summary>
    public float volume = 1f;

    private bool isMusic = true;

    private bool isSound = true;

    private Transform transform;

    /// <summary>
    /// Cap on active Sound-type entities across all ids, enforced in PlaySound.
    /// </summary>
    private int soundNumLimit = 20;

    public SoundManager()
    {
        pools = new Stack<SoundEntity>();
        soundDic = new Dictionary<string, List<SoundEntity>>();
        sounds = new List<SoundEntity>();
    }

    public void Init(Transform transform)
    {
        // Should run before the first Play, or new audio objects are created at the scene root.
        this.transform = transform;
    }

    /// <summary>
    /// Must be called every frame. It pools entities that were flagged, have ended, or have a
    /// destroyed source. The callback runs only for an entity that ended on its own, never for an
    /// explicit Stop, except the ducking restore, which always runs.
    /// </summary>
    public void Update()
    {
        List<SoundEntity> dic;
        SoundEntity data;
        SoundCallBack callBack = null;
        int count = sounds.Count;
        // The index only advances when nothing is removed, because RemoveAt shifts the next entity
        // into slot i.
        for (int i = 0; i < count; )
        {
            data = sounds[i];
            // An entity goes if flagged, if it is unpaused and past its end time, or if its
            // AudioSource was destroyed; paused and looping entities never time out.
            if (data.isRemove || (!data.isPause && data.time > 0f && Time.realtimeSinceStartup > data.time) || data.source == null)
            {
                // The callback is copied before AddToPool, which clears it, and runs only after
                // the entity is pooled.
                callBack = (data.isRemove && data.callBack != PlayDuckingCallback) ? null : data.callBack;
                sounds.RemoveAt(i);
                if (soundDic.TryGetValue(data.id, out dic))
                {
                    dic.Remove(data);
                }
                count--;
                AddToPool(data);
                if (callBack != null)
                {
                    callBack();
                    callBack = null;
                }
            }
            else
            {
                i++;
            }
        }
    }

    public bool IsMusic
    {
        get
        {
            return isMusic;
        }
        set
        {
            isMusic = value;
            // Turning music off flags every music entity, while turning it on starts nothing; Play
            // refuses music while this is false.
            if (!isMusic)
            {
                Stop(SoundType.Music);
            }
        }
    }

    public bool IsSound
    {
        get
        {
            return isSound;
        }
        set
        {
            isSound = value;
            if (!isSound)
            {
                Stop(SoundType.Sound);
            }
        }
    }

    /// <summary>
    /// Counts Sound-type entities that have a source and are not flagged; paused ones count too.
    /// </summary>
    private int ActiveSoundCount()
    {
        int count = 0;
        foreach (SoundEntity entity in sounds)
        {
            if (entity.source != null && !entity.isRemove && entity.type == SoundType.Sound)
            {
                count++;
            }
        }
        return count;
    }

    private int ActiveSoundCount(string key)
    {
        int count = 0;
        foreach (KeyValuePair<string, List<SoundEntity>> kv in soundDic)
        {
            // Prefix match, so key hit also counts hit_1 and hit_2 played as variants of it.
            if (kv.Key.StartsWith(key))
            {
                foreach (SoundEntity entity in kv.Value)
                {
                    if (entity.source != null && !entity.isRemove && entity.type == SoundType.Sound)
                    {
                        count++;
                    }
                }
            }
        }
        return count;
    }

    public SoundEntity PlaySound(int id, bool is3D = false, SoundCallBack callBack = null)
    {
        SoundConfig soundConfig = ConfigManager.Instance.GetConfig<int, SoundConfig>(id);
        string log = string.Empty;
        if (soundConfig != null)
        {
            string soundId = soundConfig.name;
            int count = ActiveSoundCount(soundId);
            // The per-name limit is checked before a variant suffix is added, so all variants
            // share it: with limit 2 and hit_1 and hit_2 active, the call returns null.
            if (count >= soundConfig.limit)
            {
                return null;
            }
            if (soundConfig.len > 1)
            {
                // The upper bound is exclusive, so len 3 picks 1 to 3 and the id becomes, say,
                // hit_2.
                soundId = string.Format("{0}_{1}", soundId, UnityEngine.Random.Range(1, soundConfig.len + 1));
            }

            count = ActiveSoundCount();
            if (count >= soundNumLimit)
            {
                log += string.Format("Total Sound Effect Is Off Limit! Sound: {0}, Count: {1} \r\n", soundId, count);
                // The list is sorted with the numerically largest priority first, and a larger
                // AudioSource priority value means less important. The walk stops at the first
                // entity more important than the new sound, and until the count falls under the
                // cap it stops effects less important than it plus any entity whose source is
                // gone. For a new sound at 128 with entities at 200, 200, 150 and 128, the 200s go
                // first; equal priorities are never stopped.
                foreach (SoundEntity entity in sounds)
                {
                    if (entity.source != null && entity.source.priority < soundConfig.priority)
                    {
                        break;
                    }

                    if (entity.source == null || (!entity.isRemove && entity.type == SoundType.Sound && entity.source.priority > soundConfig.priority))
                    {
                        log += string.Format("  Stopped Sound Effect: {0}, Count: {1}", entity.id, count);
                        // Stop only flags the entity; it stays in sounds until Update, but the
                        // counts above already skip it.
                        Stop(entity);
                        count--;
                        if (count < soundNumLimit)
                        {
                            break;
                        }
                    }
                }
                if (count >= soundNumLimit)
                {
                    log += string.Format("Total Sound Effect Still Off Limit! Count: {0}", count);
                    return null;
                }
                else
                {
                    GameUtils.LogWarning(log);
                }
            }

            // is3D maps to a spatial blend of 1, fully 3D, otherwise 0.
            return Play(soundId, SoundType.Sound, soundConfig.loop, soundConfig.volume, is3D ? 1 : 0, soundConfig.priority, callBack);
        }
        return null;
    }

    public SoundEntity PlaySound(int id, Vector3 position, SoundCallBack callBack = null)
    {
        SoundEntity data = this.PlaySound(id, true, callBack);
        if (data != null)
        {
            data.soundObj.transform.position = position;
        }
        return data;
    }

    public SoundEntity PlayMusic(int id, SoundCallBack callBack = null)
    {
        SoundConfig soundConfig = ConfigManager.Instance.GetConfig<int, SoundConfig>(id);
        if (soundConfig != null)
        {
            // All current music is flagged before the new entity is added, so the new track is not
            // caught by this Stop.
            Stop(SoundType.Music);
            return Play(soundConfig.name, SoundType.Music, soundConfig.loop, soundConfig.volume, 0f, soundConfig.priority, callBack);
        }
        return null;
    }

    public SoundEntity PlayOtherMusic(int id, SoundCallBack callBack = null)
    {
        SoundConfig soundConfig = ConfigManager.Instance.GetConfig<int, SoundConfig>(id);
        if (soundConfig != null)
        {
            // Unlike PlayMusic, existing music keeps playing alongside this one.
            return Play(soundConfig.name, SoundType.Music, soundConfig.loop, soundConfig.volume, 0f, soundConfig.priority, callBack);
        }
        return null;
    }

    public SoundEntity PlayDucking(int id, SoundCallBack callBack = null)
    {
        // Music drops to half its originalVolume, so 0.8 becomes 0.4. PlayDuckingCallback restores
        // it, and Update runs that callback whenever the effect is removed.
        SoundEntity ducking = PlaySound(id, false, PlayDuckingCallback);
        if (ducking != null)
        {
            SetMusicVolume(true);
        }
        return ducking;
    }

    private void PlayDuckingCallback()
    {
        SetMusicVolume(false);
    }

    private void SetMusicVolume(bool reduce)
    {
        SoundEntity entity;
        int length = sounds.Count;
        for (int i = 0; i < length; i++)
        {
            entity = sounds[i];
            if (entity != null && entity.type == SoundType.Music)
            {
                // Working from originalVolume keeps repeated reduces from compounding: 0.8 becomes
                // 0.4 however often it runs, and a restore sets it back to 0.8, replacing any
                // level set through Volume since.
                entity.source.volume = reduce ? entity.originalVolume * 0.5f : entity.originalVolume;
            }
        }
    }

    public SoundEntity Play(string id, SoundType type, bool loop, float volume, float spatialBlend = 0f, int priority = 0, SoundCallBack callBack = null)
    {
        // Plays at normal pitch 1.
        return Play(id, type, loop, volume, 1f, spatialBlend, priority, callBack);
    }

    private static int CompareSoundEntity(SoundEntity a, SoundEntity b)
    {
        // Orders higher priority values first, then by end time with the earliest first, with
        // loops (time -1) after timed entities. Priorities 200 and 128 put 200 first; at equal
        // priority, ends of 3.0 and 5.0 put 3.0 first.
        if (a.source.priority > b.source.priority)
        {
            return -1;
        }
        else if (a.source.priority < b.source.priority)
        {
            return 1;
        }
        if (a.time != -1 && b.time != -1)
        {
            if (a.time > b.time)
            {
                return 1;
            }
            else if (a.time < b.time)
            {
                return -1;
            }
            return 0;
        }
        else if (a.time == -1 && b.time == -1)
        {
            return 0;
        }
        else if (a.time == -1)
        {
            return 1;
        }
        else if (b.time == -1)
        {
            return -1;
        }
        return 0;
    }

    public SoundEntity Play(string id, SoundType type, bool loop, float volume, float pitch, float spatialBlend, int priority, SoundCallBack callBack)
    {
        if (type == SoundType.Music && !isMusic)
        {
            return null;
        }
        if (type == SoundType.Sound && !isSound)
        {
            return null;
        }

        // A clip not found in Resources is looked up through ResourceManager; if neither finds it,
        // nothing is taken from the pool.
        AudioClip clip = Resources.Load<AudioClip>("Sound/" + id);
        if (clip == null)
        {
            clip = ResourceManager.Instance.GetResource<AudioClip>("Sound", id);
        }
        if (clip != null)
        {
            SoundEntity data = GetAtPool();
            data.id = id;
            data.type = type;
            data.isPause = false;
            data.originalVolume = volume;
            // A 2.5-second clip started at realtime 10 gets an end time of 12.5.
            data.time = loop ? -1f : (Time.realtimeSinceStartup + clip.length);
            data.callBack = callBack;
            // Pooled entities keep their GameObject and AudioSource, but Clear may have destroyed
            // them, so each is recreated when null.
            GameObject go = data.soundObj;
            if (go == null)
            {
                go = new GameObject();
                go.transform.parent = transform;
                data.soundObj = go;
            }
            go.name = "Audio_" + id;
            go.SetActive(true);
            AudioSource audioSource = data.source;
            if (audioSource == null)
            {
                audioSource = go.AddComponent<AudioSource>();
                data.source = audioSource;
            }
            audioSource.clip = clip;
            audioSource.volume = volume;
            audioSource.pitch = pitch;
            audioSource.loop = loop;
            audioSource.spatialBlend = spatialBlend;
            audioSource.priority = priority;
            audioSource.Play();
            sounds.Add(data);
            // Resorted on every add so PlaySound's eviction walk sees the order CompareSoundEntity
            // defines.
            sounds.Sort(CompareSoundEntity);
            List<SoundEntity> dataList;
            if (!soundDic.TryGetValue(id, out dataList))
            {
                dataList = new List<SoundEntity>();
                soundDic.Add(id, dataList);
            }
            dataList.Add(data);
            return data;
        }
        else
        {
            GameUtils.LogWarning(string.Format("Can not found sound: {0}!", id));
        }
        return null;
    }

    public void Play(SoundType type)
    {
        SoundEntity entity;
        int length = sounds.Count;
        for (int i = 0; i < length; i++)
        {
            entity = sounds[i];
            if (entity != null)
            {
                if (entity.type == type && entity.isPause)
                {
                    entity.soundObj.SetActive(true);
                    entity.source.UnPause();
                    if (entity.time > 0f)
                    {
                        // The end time is rebuilt from the remaining clip: a 4-second clip paused
                        // 1.5 seconds in and resumed at realtime 100 ends at 102.5. Loops keep -1.
                        entity.time = Time.realtimeSinceStartup + entity.source.clip.length - entity.source.time;
                    }
                    entity.isPause = false;
                }
            }
        }
    }

    public void Pause(SoundType type)
    {
        SoundEntity entity;
        int length = sounds.Count;
        for (int i = 0; i < length; i++)
        {
            entity = sounds[i];
            if (entity != null)
            {
                // Pausing leaves time unchanged; Update ignores the end time while isPause is set,
                // and Play(SoundType) moves it on resume.
                if (entity.type == type && !entity.isPause)
                {
                    entity.source.Pause();
                    entity.soundObj.SetActive(false);
                    entity.isPause = true;
                }
            }
        }
    }

    public void Pause(string id)
    {
        List<SoundEntity> dataList;
        // Matches the exact stored id, including any variant suffix.
        if (soundDic.TryGetValue(id, out dataList))
        {
            SoundEntity entity;
            int length = dataList.Count;
            for (int i = 0; i < length; i++)
            {
                entity = dataList[i];
                if (entity != null)
                {
                    if (!entity.isPause)
                    {
                        entity.source.Pause();
                        entity.soundObj.SetActive(false);
                        entity.isPause = true;
                    }
                }
            }
        }
    }

    public void Stop(SoundType type)
    {
        SoundEntity entity;
        int length = sounds.Count;
        for (int i = 0; i < length; i++)
        {
            entity = sounds[i];
            if (entity != null)
            {
                if (entity.type == type)
                {
                    // Only flags; the entities stay in both collections until the next Update
                    // pools them.
                    entity.isRemove = true;
                }
            }
        }
    }

    public void Stop(int id)
    {
        SoundConfig soundConfig = ConfigManager.Instance.GetConfig<int, SoundConfig>(id);
        List<SoundEntity> dataList;
        if (soundConfig != null && soundDic.TryGetValue(soundConfig.name, out dataList))
        {
            SoundEntity entity;
            int length = dataList.Count;
            for (int i = 0; i < length; i++)
            {
                entity = dataList[i];
                if (entity != null)
                {
                    entity.isRemove = true;
                }
            }
            // The list leaves soundDic at once, so IsPlaying and Pause for this name stop seeing
            // these entities before Update pools them.
            soundDic.Remove(soundConfig.name);
        }
    }

    public void Stop(SoundEntity data)
    {
        data.isRemove = true;
    }

    public void Volume(SoundType type, float value)
    {
        // Only the source volume changes; originalVolume keeps the Play value.
        volume = value;
        SoundEntity entity;
        int length = sounds.Count;
        for (int i = 0; i < length; i++)
        {
            entity = sounds[i];
            if (entity != null)
            {
                if (entity.type == type)
                {
                    entity.source.volume = value;
                }
            }
        }
    }

    public void Volume(string id, float value)
    {
        List<SoundEntity> dataList;
        if (soundDic.TryGetValue(id, out dataList))
        {
            SoundEntity entity;
            int length = dataList.Count;
            for (int i = 0; i < length; i++)
            {
                entity = dataList[i];
                if (entity != null)
                {
                    entity.source.volume = value;
                }
            }
        }
    }

    public bool IsPlaying(string id)
    {
        List<SoundEntity> dataList;
        if (soundDic.TryGetValue(id, out dataList))
        {
            SoundEntity entity;
            int length = dataList.Count;
            for (int i = 0; i < length; i++)
            {
                entity = dataList[i];
                if (entity != null)
                {
                    // isRemove is not checked, so an entity flagged by Stop(SoundEntity) or
                    // Stop(SoundType) still counts until Update pools it.
                    if (!entity.isPause)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    public void Clear()
    {
        SoundEntity data;
        // Destroys the objects of both live and pooled entities; the pooled ones stay in the stack
        // with null fields, which Play recreates.
        soundDic.Clear();
        int count = sounds.Count;
        for (int i = 0; i < count; i++)
        {
            data = sounds[i];
            DestroySound(data);
        }
        sounds.Clear();

        count = pools.Count;
        SoundEntity[] soundData = pools.ToArray();
        for (int i = 0; i < count; i++)
        {
            DestroySound(soundData[i]);
        }
    }

    private void DestroySound(SoundEntity soundData)
    {
        if (soundData != null)
        {
            if (soundData.source != null)
            {
                soundData.source.Stop();
                soundData.source.clip = null;
                soundData.source = null;
            }
            if (soundData.soundObj != null)
            {
                Object.DestroyImmediate(soundData.soundObj);
                soundData.soundObj = null;
            }
        }
    }

    private void AddToPool(SoundEntity data)
    {
        if (data.source != null)
        {
            data.source.Stop();
            data.source.clip = null;
        }
        if (data.soundObj != null)
        {
            // The GameObject is kept inactive for reuse; isPause is not reset here, since Play
            // sets it.
            data.soundObj.SetActive(false);
        }
        // Cleared so a reused entity is not removed again at once and does not fire the previous
        // owner's callback.
        data.isRemove = false;
        data.callBack = null;
        pools.Push(data);
    }

    private SoundEntity GetAtPool()
    {
        if (pools.Count > 0)
        {
            return pools.Pop();
        }
        else
        {
            return new SoundEntity();
        }
    }
}
