/*
 * Drives a legacy Unity Animation component as a BaseAni. Play runs either every clip or one named
 * clip, forward or backward, and records when it should end. PlayEnd then snaps the touched states
 * to their final frame and disables the component.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// animation类型的动画
/// </summary>
public class AnimationAni : BaseAni
{
    public Animation anim;
    Dictionary<AnimationState, float> endState;   //动画结束播放结束时应设置的状态
    public AnimationAni(int code, Animation anim) : base(code)
    {
        this.anim = anim;
        endState = new Dictionary<AnimationState, float>();
    }

    public override void Play(int code, bool forward, AniPlayManager.AniCallback callback, object param)
    {
        base.Play(code, forward, callback, param);
        // A null or empty param means every state of the component is played.
        string name = param == null ? string.Empty : param.ToString();
        if (anim != null)
        {
            anim.Stop();
            anim.enabled = true;
            bool isAll = string.IsNullOrEmpty(name);
            if (isAll)
            {
                if (!anim.isPlaying)
                {
                    anim.Play();
                }
            }
            else if (!anim.IsPlaying(name))
            {
                anim.CrossFade(name);
            }
            foreach (AnimationState item in anim)
            {
                if (isAll || item.name == name)
                {
                    float speed = Mathf.Abs(item.speed);
                    item.speed = forward ? speed : -speed;
                    // Reversing from frame 0 would end at once, so the time first jumps to the
                    // clip end. Likewise, a forward play that sits at the end rewinds to 0.
                    if (!forward && item.time == 0)
                    {
                        item.time = item.length;
                    }
                    else if (forward && item.time == item.length)
                    {
                        item.time = 0;
                    }
                    // Entries are never removed, so PlayEnd also snaps states recorded by earlier
                    // calls.
                    endState[item] = forward ? item.length : 0f;
                    // When all clips play, the longest length wins. For example, clips of 1.5 s
                    // and 2 s give 2 s when delayTime starts below that.
                    delayTime = isAll ? Mathf.Max(delayTime, item.length) : item.length;
                }
            }
            //回到开始的状态
            anim.Sample();
            aniPlayendTime = Time.realtimeSinceStartup + delayTime;
        }
    }

    public override void PlayEnd()
    {
        base.PlayEnd();
        foreach (KeyValuePair<AnimationState, float> item in endState)
        {
            item.Key.time = item.Value;
        }
        anim.Sample();
        anim.enabled = false;
    }

    public override void Clear()
    {
        base.Clear();
        anim = null;
    }
}
