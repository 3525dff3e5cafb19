/*
 * Wraps every UITweener on one transform as a BaseAni: Play starts all of them together, and the
 * end time comes from the slowest one.
 */
using UnityEngine;

/// <summary>
/// tween类型的动画
/// </summary>
public class TweenAni : BaseAni
{
    public UITweener[] tweens;

    public TweenAni(int code, Transform tf) : base(code)
    {
        // Only components on tf itself are collected, not those on its children.
        tweens = tf.GetComponents<UITweener>();

    }
    public override void Play(int code, bool forward, AniPlayManager.AniCallback callback, object param)
    {
        base.Play(code, forward, callback, param);
        // param must be null or a boxed bool, or the cast throws. A true value replays every tween
        // whatever forward is.
        bool isPlay = param == null ? false : (bool)param;
        UITweener tween;
        for (int i = 0; i < tweens.Length; ++i)
        {
            tween = tweens[i];
            // delayTime keeps the largest duration plus delay, so 0.3+0.2 and 0.4 give 0.5.
            delayTime = Mathf.Max(tween.duration + tween.delay, delayTime);

            if (isPlay)
            {
                tween.RePlay();
            }
            else if (forward)
            {
                tween.PlayForward();
            }
            else
            {
                tween.PlayReverse();
            }
        }
        if (this.callback != null)
            aniPlayendTime = Time.realtimeSinceStartup + delayTime;
    }

    public override void Clear()
    {
        base.Clear();
        tweens = null;
    }
}
