/*
 * Time-driven frame counter. SetData sets the frame interval, the frame count, the loop count and
 * the start frame. GetFrame advances an internal clock by the elapsed time it is given and derives
 * the 1-based frame from how many whole intervals have passed since startTime. Play, Stop and
 * SetSpace only shift or freeze these timestamps. When a new loop's callback frame is reached,
 * curCallFrame records its absolute index and isCall is reset to false; nothing in this class sets
 * isCall to true.
 */
using UnityEngine;

/// <summary>
/// 动画播放实体类
/// </summary>
public class AnimationEntity
{
    /// <summary>当前播放次数，0代表当前正在播第一次</summary>
    public int currentPlayCount;
    /// <summary>总播放次数</summary>
    public int totalPlayCount;
    /// <summary>当前帧</summary>
    public int currentFrame;
    /// <summary>总帧数</summary>
    public int totalFrame;
    /// <summary>回调时机帧</summary>
    public int callFrame;
    /// <summary>当前回调帧</summary>
    public int curCallFrame;
    /// <summary>是否回调</summary>
    public bool isCall;

    /// <summary>每帧间隔</summary>
    private float space;
    /// <summary>开始播放时间</summary>
    private float startTime;
    /// <summary>现在的时间</summary>
    private float nowTime;
    /// <summary>每帧已经过去的时间</summary>
    private float frameTime;
    /// <summary>暂停时间</summary>
    private float stopTime;

    public void SetData(float space, int totalFrame, int totalPlayCount, int currentFrame = 1, int callFrame = 0)
    {
        this.space = space;
        this.totalFrame = totalFrame;
        this.totalPlayCount = totalPlayCount;
        this.currentFrame = currentFrame;
        this.callFrame = callFrame;
        currentPlayCount = 0;
        curCallFrame = 0;
        isCall = false;
        nowTime = Time.realtimeSinceStartup;
        // startTime is moved back by currentFrame intervals so the first GetFrame yields
        // currentFrame. For example, with space 0.1 and currentFrame 3, startTime is now - 0.3,
        // and 0.3 / 0.1 gives frame 3.
        startTime = nowTime - (currentFrame * space);
        frameTime = startTime;
        stopTime = 0;
    }

    /// <summary>
    /// 修改间隔
    /// </summary>
    /// <param name="space">间隔</param>
    public void SetSpace(float space)
    {
        // Both timestamps move by the difference between the old and new interval. If startTime is
        // one old interval back, it becomes one new interval back, for example from now - 0.1 to
        // now - 0.05.
        startTime += (this.space - space);
        frameTime += (this.space - space);
        this.space = space;
    }

    /// <summary>
    /// 播放
    /// </summary>
    public void Play()
    {
        float nowTime = Time.realtimeSinceStartup;
        // A nonzero stopTime means paused. Resuming continues from the time reached before the pause.
        // Otherwise playback restarts at frame 1.
        if (stopTime > 0)
        {
            stopTime = 0;
        }
        else
        {
            this.nowTime = nowTime;
            // Placing startTime one interval in the past makes the next frame calculation give
            // frame 1.
            startTime = nowTime - space;
            frameTime = startTime;
        }
    }

    /// <summary>
    /// 暂停播放
    /// </summary>
    public void Stop()
    {
        stopTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// 根据时间获取帧
    /// </summary>
    /// <param name="time">经过的时间</param>
    /// <returns>当前帧</returns>
    public int GetFrame(float time)
    {
        if (stopTime > 0)
        {
            return currentFrame;
        }
        nowTime += time;
        // Frames are recalculated only after a full interval has passed since the last frame
        // boundary stored in frameTime.
        if (nowTime - frameTime >= space)
        {
            // For example, with space 0.1, totalFrame 5 and 1.2 s elapsed, frame is 12. 12 % 5 = 2
            // gives currentFrame 2, and 12 / 5 gives currentPlayCount 2. At frame 10 the remainder
            // is 0, so the last frame, 5, is shown.
            int frame = (int)((nowTime - startTime) / space);
            int current = frame % totalFrame;
            currentFrame = current == 0 ? totalFrame : current;
            frameTime = startTime + frame * space;
            currentPlayCount = (int)(frame / (float)totalFrame);
            // currentCall is the absolute frame index of this loop's callback. When it changes and
            // the loops are used up, the last frame is held instead.
            int currentCall = currentPlayCount * totalFrame + callFrame;
            if (currentCall != curCallFrame)
            {
                if (currentPlayCount < totalPlayCount)
                {
                    curCallFrame = currentCall;
                    isCall = false;
                }
                else
                {
                    currentFrame = totalFrame;
                }
            }
        }
        return currentFrame;
    }
}
