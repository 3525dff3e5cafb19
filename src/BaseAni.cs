/// <summary>
/// Base animation keyed by an integer code: Play stores a completion callback, PlayEnd fires it
/// with delayTime, and Clear zeroes both timings and drops the callback.
/// </summary>
public class BaseAni
{
    public int code;
    public bool isRemove;
    public float aniPlayendTime;
    public float delayTime;
    public AniPlayManager.AniCallback callback;
    public BaseAni(int code)
    {
        this.code = code;
    }
    public virtual void Play(int code, bool forward, AniPlayManager.AniCallback callback, object param)
    {
        this.callback = callback;
    }
    public virtual void PlayEnd()
    {
        if (callback != null)
        {
            var tempCallback = callback;
            // Clearing before the call makes a repeated PlayEnd a no-op, and keeps any new
            // callback that the callback itself sets through Play.
            callback = null;
            tempCallback(delayTime);
        }
    }

    public virtual void Clear()
    {
        aniPlayendTime = 0;
        delayTime = 0;
        callback = null;
    }
}
