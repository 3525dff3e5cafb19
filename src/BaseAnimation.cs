/// <summary>
/// Frame timing of a sprite animation: frames 1..totalFrame advance every interval seconds;
/// after totalPlayCount rounds (0 = for ever) it stops and calls playComplete. playToFrame is
/// called when callFrame is reached. Subclasses draw the frame in FrameSprite.
/// </summary>
public class BaseAnimation
{
	/// <summary>False once the animation was removed and waits to be pooled.</summary>
	public bool state;
	public bool isPlay;
	protected AnimationPlayCompleteCallBack playComplete;
	protected AnimationPlayToFrameCallBack playToFrame;

	private float interval;
	private int totalFrame;
	private int totalPlayCount;
	private int playCount;
	private int callFrame;
	private float time;
	private int currentFrame = 1;

	public BaseAnimation(AnimationPlayCompleteCallBack playComplete = null, AnimationPlayToFrameCallBack playToFrame = null)
	{
		this.playComplete = playComplete;
		this.playToFrame = playToFrame;
	}

	public int CurrentFrame
	{
		get { return currentFrame; }
	}

	public void Play(float interval, int totalFrame, int totalPlayCount, int startFrame, int callFrame)
	{
		this.interval = interval;
		this.totalFrame = totalFrame;
		this.totalPlayCount = totalPlayCount;
		this.callFrame = callFrame;
		playCount = 0;
		time = 0;
		currentFrame = startFrame < 1 || startFrame > totalFrame ? 1 : startFrame;
		isPlay = totalFrame > 0;
		if (isPlay)
			FrameSprite();
	}

	public virtual void Update(float delta)
	{
		if (!isPlay) return;
		time += delta;
		while (isPlay && time >= interval)
		{
			time -= interval;
			if (currentFrame >= totalFrame)
			{
				playCount++;
				if (totalPlayCount > 0 && playCount >= totalPlayCount)
				{
					isPlay = false;
					if (playComplete != null) playComplete(this);
					return;
				}
				currentFrame = 1;
			}
			else
			{
				currentFrame++;
			}
			FrameSprite();
			if (callFrame > 0 && currentFrame == callFrame && playToFrame != null)
				playToFrame(this);
			if (interval <= 0) break;
		}
	}

	protected virtual void FrameSprite()
	{
	}

	public virtual void Dispose()
	{
		isPlay = false;
		playComplete = null;
		playToFrame = null;
	}
}
