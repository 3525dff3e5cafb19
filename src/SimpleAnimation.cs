/*
 * One sprite-sheet animation on a SpriteRenderer, timed by BaseAnimation and pooled by
 * AnimationManager. Play gets the AnimationCache for an atlas id and the frame array for the
 * action and direction, then starts base timing at the atlas frame rate. If the atlas isn't
 * loaded, the cache is null and the object is only activated; LoadComplete later repeats the
 * lookup with the stored action, direction and options. FrameSprite maps the base class's 1-based
 * CurrentFrame onto the frames array. ATransform must be set before Play, Clear or any renderer
 * setter, because those use the renderer and GameObject it fills in.
 */
using UnityEngine;
using LuaInterface;

public class SimpleAnimation : BaseAnimation
{
    /// <summary>动画容器</summary>
    private Transform mTransform;
    /// <summary>GameObject</summary>
    private GameObject mGameObject;
    /// <summary>精灵渲染组件</summary>
    private SpriteRenderer mRenderer;


    /// <summary>图集id</summary>
    private string id;
    /// <summary>当前动作</summary>
    private ActionType action;
    /// <summary>当前方向</summary>
    private int direction;
    /// <summary>当前方向是否翻转</summary>
    private bool flipX;
    /// <summary>播放总次数</summary>
    private int totalPlayCount;
    /// <summary>播放起始帧内容</summary>
    private FrameType frameType;
    /// <summary>回调帧</summary>
    private int callFrame;

    private AnimationCache animationCache;
    private SpriteData[] frames;
    private Vector3 position = Vector3.zero;


    [NoToLua]
    public SimpleAnimation(AnimationPlayCompleteCallBack playComplete = null, AnimationPlayToFrameCallBack playToFrame = null)
        : base(playComplete, playToFrame)
    {

    }

    [NoToLua]
    public override void Update(float time)
    {
        // Base timing runs only while state (set by Play, cleared by AnimationManager.Remove) and
        // isPlay are both true.
        if (state && isPlay)
        {
            base.Update(time);
        }
    }

    /// <summary>
    /// 图片滑动
    /// </summary>
    protected override void FrameSprite()
    {
        // CurrentFrame is 1-based. A null slot, a frame the atlas lacks, keeps the previous sprite
        // on screen.
        SpriteData data = frames[CurrentFrame - 1];
        if (data != null)
        {
            mRenderer.sprite = data.sprite;
            mRenderer.flipX = flipX;
        }
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="id">图集Id</param>
    /// <param name="action">动作类型</param>
    /// <param name="direction">方向</param>
    /// <param name="flipX">是否翻转</param>
    /// <param name="totalPlayCount">播放总次数</param>
    /// <param name="frameType">播放起始帧类型</param>
    /// <param name="callFrame">回调时机帧</param>
    public void Play(string id, ActionType action, int direction, bool flipX, int totalPlayCount, FrameType frameType, int callFrame = 0)
    {
        this.id = id;
        // The cache is null while the atlas isn't loaded. Play still marks the animation live, and
        // AnimationManager.Add triggers the load.
        animationCache = AnimationManager.Instance.GetAnimationCache(id);
        Play(action, direction, flipX, totalPlayCount, frameType, callFrame);
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="action">动作类型</param>
    /// <param name="direction">方向</param>
    /// <param name="flipX">是否翻转</param>
    /// <param name="totalPlayCount">播放总次数</param>
    /// <param name="frameType">播放起始帧类型</param>
    /// <param name="callFrame">回调时机帧</param>
    public void Play(ActionType action, int direction, bool flipX, int totalPlayCount, FrameType frameType = FrameType.First, int callFrame = 0)
    {
        this.action = action;
        this.direction = direction;
        this.flipX = flipX;
        this.totalPlayCount = totalPlayCount;
        this.frameType = frameType;
        this.callFrame = callFrame;
        state = true;
        if (animationCache != null)
        {
            AnimationData aniData = animationCache.GetAnimationData(action, direction);
            if (aniData != null)
            {
                frames = animationCache.GetSpriteDatas(action, direction);
                // The interval is the inverse of the frame rate; for example, 20 fps gives 0.05 s
                // per frame.
                base.Play(1f / aniData.frameRate, aniData.totalFrame, totalPlayCount, GetFrame(aniData.totalFrame), callFrame);
            }
        }
        // The object is shown even when no frame data was found yet.
        mGameObject.SetActive(true);
    }

    [NoToLua]
    public void LoadComplete()
    {
        animationCache = AnimationManager.Instance.GetAnimationCache(id);
        if (animationCache != null)
        {
            AnimationData aniData = animationCache.GetAnimationData(action, direction);
            if (aniData != null)
            {
                frames = animationCache.GetSpriteDatas(action, direction);
                // The object isn't activated here, because the earlier Play call already did that.
                base.Play(1f / aniData.frameRate, aniData.totalFrame, totalPlayCount, GetFrame(aniData.totalFrame), callFrame);
            }
        }
    }

    private int GetFrame(int totalFrame)
    {
        int frame = 1;
        if (frameType == FrameType.Current)
        {
            // Current keeps the frame number reached so far, so switching actions can continue at
            // the same position.
            frame = CurrentFrame;
        }
        else if (frameType == FrameType.Random)
        {
            // The integer Random.Range excludes its upper bound, so with 8 frames this picks 1 to
            // 7. With 1 frame, Range(1, 1) returns 1.
            frame = Random.Range(1, totalFrame);
        }
        return frame;
    }

    #region 属性
    public Transform ATransform
    {
        get { return mTransform; }
        set
        {
            mTransform = value;
            // The Transform must carry a SpriteRenderer; AnimationManager.Create adds one to new
            // objects.
            mRenderer = mTransform.GetComponent<SpriteRenderer>();
            mGameObject = mTransform.gameObject;
        }
    }

    [NoToLua]
    public Transform CameraTransform
    {
        set
        {
            if (mTransform != null)
            {
                // Copying the camera's forward keeps the sprite facing the camera.
                mTransform.forward = value.forward;
            }
        }
    }

    [NoToLua]
    public void SetMaterial(Material mat)
    {
        mRenderer.material = mat;
    }

    [NoToLua]
    public int Layer
    {
        set { mGameObject.layer = value; }
    }

    public string LayerName
    {
        set { Layer = LayerMask.NameToLayer(value); }
    }

    [NoToLua]
    public string SpriteLayer
    {
        set { mRenderer.sortingLayerName = value; }
    }

    [NoToLua]
    public int SpriteOrder
    {
        set { mRenderer.sortingOrder = value; }
    }

    [NoToLua]
    public Color SpriteColor
    {
        set { mRenderer.color = value; }
    }

    [NoToLua]
    public string ID
    {
        get { return id; }
    }

    [NoToLua]
    public ActionType Action
    {
        get { return action; }
        set
        {
            // A new action restarts timing with that action's frame rate, frame count and start
            // frame.
            if (action != value)
            {
                action = value;
                if (animationCache != null)
                {
                    AnimationData aniData = animationCache.GetAnimationData(action, direction);
                    if (aniData != null)
                    {
                        frames = animationCache.GetSpriteDatas(action, direction);
                        base.Play(1f / aniData.frameRate, aniData.totalFrame, totalPlayCount, GetFrame(aniData.totalFrame), callFrame);
                    }
                }
            }
        }
    }

    [NoToLua]
    public int Direction
    {
        get { return direction; }
        set
        {
            // A direction change only swaps the frames array and keeps the current timing and
            // frame index.
            if (direction != value)
            {
                direction = value;
                if (animationCache != null)
                {
                    AnimationData aniData = animationCache.GetAnimationData(action, direction);
                    if (aniData != null)
                    {
                        frames = animationCache.GetSpriteDatas(action, direction);
                    }
                }
            }
        }
    }

    [NoToLua]
    public bool FlipX
    {
        get { return flipX; }
        set { flipX = value; }
    }

    public AnimationPlayCompleteCallBack PlayComplete
    {
        set { playComplete = value; }
    }

    public AnimationPlayToFrameCallBack PlayToFrame
    {
        set { playToFrame = value; }
    }
    #endregion

    [NoToLua]
    public void Clear()
    {
        // state is not reset here; AnimationManager.Remove clears it before the object reaches the
        // pool.
        id = string.Empty;
        isPlay = false;
        mRenderer.sprite = null;
        flipX = false;
        SpriteColor = Color.white;
        mGameObject.SetActive(false);
        frames = null;
        animationCache = null;
    }

    [NoToLua]
    public override void Dispose()
    {
        Clear();
        mRenderer = null;
        mTransform = null;
        if (mGameObject != null)
        {
            // DestroyImmediate removes the GameObject at once, instead of at the end of the frame.
            GameObject.DestroyImmediate(mGameObject);
            mGameObject = null;
        }
        base.Dispose();
    }
}
