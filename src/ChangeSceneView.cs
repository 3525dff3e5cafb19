/*
 * Plays a two-panel black curtain for scene changes. While shown, it listens for the
 * ChangeSceneAnimation message and reads the animation type from ChangeSceneManager. It then snaps
 * the panels closed (Mask), slides them in (BeginMask) or out (EndMask), or finishes at once
 * (None). The callback sent with the message is held in action and run at most once in
 * AnimComplete, which is reached when the second panel's tween finishes, or directly for Mask and
 * None. EndMask and None also hide the view, and Hide unregisters the listener, sends
 * ChangeSceneViewClose and clears ChangeSceneManager.instance.isChange.
 */
using System;
using UnityEngine;

[UI(Layer = UILayer.Tip)]
public class ChangeSceneView : View, IMessage
{
    Transform blackBg1TF;
    Transform blackBg2TF;

    TweenPosition tweenPosBg1;
    TweenPosition tweenPosBg2;

    Action action;
    eChangeAnim animType;
    /// <summary>
    /// Panel height and the overlap past the centre; Adaptive replaces both from the real screen
    /// height.
    /// </summary>
    int height = 750;
    int exHeight = 100;
    int timeId = -1;

    float alpha = 1;
    float lastPlayAnimTime = -1;

    protected override void Start()
    {
        blackBg1TF = GetChildTF("Center/BlackBg1");
        blackBg2TF = GetChildTF("Center/BlackBg2");

        tweenPosBg1 = GetComponent<TweenPosition>("Center/BlackBg1");
        tweenPosBg2 = GetComponent<TweenPosition>("Center/BlackBg2");

        // The tweens follow Time.timeScale, so a slowed or paused game slows or halts the curtain.
        tweenPosBg1.ignoreTimeScale = false;
        tweenPosBg2.ignoreTimeScale = false;

        // Only the second panel's finish triggers AnimComplete; both tweens always get the same
        // duration and delay, so it stands for both.
        EventDelegate.Add(tweenPosBg2.onFinished, AnimComplete);
    }

    protected override void Show(params object[] data)
    {
        Message.Instance.Add(MsgCMD.ChangeSceneAnimation, this);

        TaskSkipShare.CloseFinger(false);
    }

    protected override void Hide()
    {
        TimerManager.Instance.Remove(ref timeId);

        Message.Instance.Remove(MsgCMD.ChangeSceneAnimation, this);

        action = null;

        Message.Instance.Send(MsgCMD.ChangeSceneViewClose);

        ChangeSceneManager.instance.isChange = false;
    }

    protected override void Adaptive()
    {
        // Example: a 750-pixel screen gives exHeight 75 and height 375 + 75 = 450, so each panel
        // covers half the screen plus a tenth.
        exHeight = Mathf.CeilToInt(Global.deviceRealyHeight / 10f);
        height = Mathf.CeilToInt(Global.deviceRealyHeight / 2f) + exHeight;

        blackBg1TF.GetComponent<UITexture>().height = height;
        blackBg2TF.GetComponent<UITexture>().height = height;
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (data != null)
        {
            // The action is stored before the repeat check below, so a skipped message still
            // replaces the pending callback, which then runs when the running tween completes.
            action = (Action)data[0];
        }
        var preAnimType = animType;
        animType = ChangeSceneManager.instance.animType;
        //黑幕过渡效果添加从边至中明显的变化
        if (animType == eChangeAnim.BeginMask || animType == eChangeAnim.EndMask)
        {
            // 如果上次播放的动画类型和本地动画类型相同，并且上一次动画的播放距离现在小于0.09s，播放进来和出去的的动画会有瞬间出现到哪里的感觉，因此跳过
            if (preAnimType == animType)
                if (Time.timeSinceLevelLoad - lastPlayAnimTime < 0.09f){
                    // The timestamp is refreshed even on a skip, so a burst of same-type messages
                    // less than 0.09 s apart keeps being skipped.
                    lastPlayAnimTime = Time.timeSinceLevelLoad;
                    return;
                }
        }
        lastPlayAnimTime = Time.timeSinceLevelLoad;

        SetData();
    }

    private void SetData()
    {
        float duration = 0;
        float delay = 0;

        if (animType == eChangeAnim.None)
        {
            AnimComplete();

            if (UIManager.Instance.IsShow("ChangeSceneView"))
            {
                UIManager.Instance.Hide("ChangeSceneView");
            }
            return;
        }
        else if (animType == eChangeAnim.Mask)
        {
            // Mask puts both panels straight at the closed end positions without tweening and
            // completes immediately.
            blackBg1TF.localPosition = new Vector3(0, -exHeight, 0);
            blackBg2TF.localPosition = new Vector3(0, exHeight, 0);

            AnimComplete();
        }
        else
        {
            if (animType == eChangeAnim.BeginMask)
            {
                duration = 0.15f;
                delay = 0;
                alpha = 0;
            }
            else if (animType == eChangeAnim.EndMask)
            {
                duration = 0.15f;
                delay = 0;
                alpha = 1;
            }

            // BeginMask (alpha 0) moves the first panel from height - exHeight to -exHeight, and
            // EndMask (alpha 1) runs the reverse. With height 450 and exHeight 75 that is 375 to
            // -75, or -75 to 375; the second panel mirrors it on the other side.
            var fromPosY = (1 - alpha) * height - exHeight;
            var toPosY = alpha * height - exHeight;

            tweenPosBg1.enabled = true;
            tweenPosBg1.from = new Vector3(0, fromPosY, 0);
            tweenPosBg1.to = new Vector3(0, toPosY, 0);
            tweenPosBg1.duration = duration;
            tweenPosBg1.delay = delay;
            // ResetToBeginning returns the tween to its from value, so each run starts from the
            // new start position.
            tweenPosBg1.ResetToBeginning();

            tweenPosBg2.enabled = true;
            tweenPosBg2.from = new Vector3(0, -fromPosY, 0);
            tweenPosBg2.to = new Vector3(0, -toPosY, 0);
            tweenPosBg2.duration = duration;
            tweenPosBg2.delay = delay;
            tweenPosBg2.ResetToBeginning();

            tweenPosBg1.PlayForward();
            tweenPosBg2.PlayForward();
        }
    }

    private void AnimComplete()
    {
        // Disabling the tweens stops them updating, and the panels stay at their last positions.
        tweenPosBg1.enabled = false;
        tweenPosBg2.enabled = false;

        if (action != null)
        {
            action();
            action = null;
        }

        // Only EndMask hides the view here; after BeginMask or Mask the curtain stays closed until
        // a later message.
        if (animType == eChangeAnim.EndMask)
        {
            UIManager.Instance.Hide("ChangeSceneView");
        }
    }
}
