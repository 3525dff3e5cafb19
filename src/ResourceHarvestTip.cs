/*
 * Shows a +value label that fades, scales and rises through its tweens. A world-mode tip follows a
 * world Transform on screen and returns itself to the pool when its fade ends. A UI-mode tip stays
 * under its HUD anchor and is kept by ResourceHarvestManager for reuse.
 */
using UnityEngine;

public class ResourceHarvestTip : MonoBehaviour {
    GameObject mGameObject;
    Transform mTransform;
    TweenAlpha tweenAlpha;
    TweenScale tweenScale;
    TweenPosition tweenPos;
    UILabel label;
    public int resValue;

    // 世界坐标中的位置
    Transform target;
    Vector3 pos;
    private bool isUI;

    void Awake() {
        mGameObject = gameObject;
        mTransform = transform;
        tweenAlpha = GetComponent<TweenAlpha>();
        tweenScale = GetComponent<TweenScale>();
        label = mTransform.Find("Label").GetComponent<UILabel>();
        tweenPos = mTransform.Find("Label").GetComponent<TweenPosition>();

        tweenAlpha.enabled = false;
        tweenScale.enabled = false;
        EventDelegate.Add(tweenAlpha.onFinished, TweenCallBack);
    }

    void LateUpdate() {
        if ( target != null && !isUI ) {
            // Projects the target through the main camera to the screen, then back through the UI
            // camera, zeroing z so the label stays on the UI plane.
            pos = Global.MainCamera.WorldToScreenPoint(target.position);
            pos = UIManager.UICamera.ScreenToWorldPoint(pos);
            pos.z = 0;
            mTransform.position = pos;
        }
    }

    public void SetData(eProperty type, int value, Transform target, bool isDouble, string fontColor, int fontSize, bool isUi) {
        isUI = isUi;
        this.target = target;
        resValue = value;
        label.fontSize = 25;
        label.text = string.Format("[3CDC14]{0}[-]", ("+" + value));
        if ( isDouble ) {
            label.text = string.Format("[" + fontColor + "]{0}[-]", ("+" + value));
            label.fontSize = fontSize;
        }

        label.depth = isUi ? 10 : -1;
        label.fontSize = isUi ? 18 : 24;

        // Rewinding before playing lets a pooled or reused tip restart its animation from the
        // start.
        tweenAlpha.ResetToBeginning();
        tweenScale.ResetToBeginning();
        tweenPos.ResetToBeginning();
        tweenAlpha.PlayForward();
        tweenScale.PlayForward();
        tweenPos.PlayForward();
    }

    void TweenCallBack() {
        // Clearing resValue makes the manager's next accumulation for this resource start fresh.
        resValue = 0;
        if ( !isUI ) {
            ResourceHarvestManager.Instance.RemoveResTip(mGameObject);
        }
    }
}
