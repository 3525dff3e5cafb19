/*
 * Floating "+value" label that follows a world object. SetData sets the text and restarts the
 * alpha and position tweens from their start. LateUpdate projects the target into UI space each
 * frame, and when the alpha tween finishes the object asks ResourceHarvestManager to remove it.
 */
using UnityEngine;
public class ResourceHarvestDonteTip : MonoBehaviour
{
    private GameObject mGameObject;
    private Transform mTransform;

    private TweenAlpha tweenAlpha;
    private TweenPosition tweenPos;
    private UILabel label;

    Transform target = null;
    Vector3 pos;

    void Awake()
    {
        mGameObject = gameObject;
        mTransform = transform;
        tweenAlpha = GetComponent<TweenAlpha>();
       label = mTransform.Find("Label").GetComponent<UILabel>();
        tweenPos = mTransform.Find("Label").GetComponent<TweenPosition>();
        target = null;
        // The alpha tween stays off until SetData plays it.
        tweenAlpha.enabled = false;


        EventDelegate.Add(tweenAlpha.onFinished, TweenCallBack);


    }
    void LateUpdate()
    {
        if (target != null)
        {
            // World to screen with the main camera, then screen to world with the UI camera; z is
            // zeroed to keep the tip on the UI plane.
            pos = Global.MainCamera.WorldToScreenPoint(target.position);
            pos = UIManager.UICamera.ScreenToWorldPoint(pos);
            pos.z = 0;
            mTransform.position = pos;
        }
    }

    public void SetData(int value,Transform target)
    {
        this.target = target;
        label.text = string.Format("+{0}", value);  
        tweenAlpha.ResetToBeginning();
        tweenPos.ResetToBeginning();
        tweenAlpha.PlayForward();
        tweenPos.PlayForward();   
    }

    void TweenCallBack()
    {
        ResourceHarvestManager.Instance.RemoveDonteTip(mGameObject);
    }

}
