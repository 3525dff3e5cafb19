/*
 * Drives one pooled tutorial finger pointer on the guide UI layer. The constructor takes the
 * prefab from the pool, hides it and parents it to the guide layer. The first Show overload
 * bounces the finger back and forth beside a target transform, and SetPosition, called repeatedly,
 * keeps it over that target. The second overload sweeps it along a fixed line measured from the
 * screen corner. isShow and fingerTarget decide whether a Show call restarts the animation. Close
 * hides it and releases the glow particle, and Dispose detaches and destroys the object.
 */
using UnityEngine;
using LuaInterface;

public class GuideFinger
{
    private GameObject mGameObject;
    private Transform mTransform;
    private Transform finger;
    private Transform effectTf;
    private TweenPosition fingerTween;
    private Transform fingerTarget;			//手指所在位置,UI3D单位
    /// <summary>
    /// When true, SetPosition converts the target's world position into UI space through
    /// GameUtils.World2UIPosition.
    /// </summary>
    private bool fingerTarget3D;
    private int timeId = -1;
	public bool isShow;
    private ParticleEntity particle;

    public GuideFinger()
    {
        mGameObject = PoolManager.Instance.GetAtPool("View", "GuideFinger");
        mGameObject.SetActive(false);
        mTransform = mGameObject.transform;
        finger = mTransform.Find("Finger");
        fingerTween = finger.GetComponent<TweenPosition>();
        UIManager.Instance.AddChild(mTransform, UILayer.Guide);
        effectTf = mTransform.Find("Effect");
    }

    //绕指定位置转动
    public void Show(Transform target, bool is3D, DirectionType type, float time = 0.4f, float distance = 20f)
    {
        // Repeat calls for the same target while shown do nothing, so the bounce is not restarted
        // on every call; a new target or a closed finger restarts it.
        if (target != fingerTarget || !isShow)
        {
            fingerTarget = target;
            fingerTarget3D = is3D;
            Vector3 direction = Vector3.zero;
            float angle = 0f;
            GuideManager.GetDirectionAngle(type, ref direction, ref angle);
            fingerTween.style = UITweener.Style.PingPong;
            // Ease-in-out curve from 0 to 1; with PingPong the finger travels out and back.
            AnimationCurve curve = new AnimationCurve(new Keyframe(0, 0, 0, 1), new Keyframe(1, 1, 1, 0));
            fingerTween.animationCurve = curve;
            fingerTween.duration = time;
            fingerTween.from = Vector2.zero;
            // Offset opposite to the direction vector: for U, where direction is (0,1), and
            // distance 20, the finger moves to (0,-20) and back.
            fingerTween.to = -direction * distance;
            fingerTween.ResetToBeginning();
            fingerTween.PlayForward();
            // Only the z angle is replaced; x and y rotation are kept.
            Quaternion q = finger.rotation;
            Vector3 eulerAngles = q.eulerAngles;
            eulerAngles.z = angle;
            q.eulerAngles = eulerAngles;
            finger.rotation = q;
            // Positioning before SetActive makes the finger appear over the target.
            SetPosition();
            mGameObject.SetActive(true);
            isShow = true;

            // The glow is created once and kept until Close, so retargeting does not stack
            // effects.
            if (particle == null && effectTf != null)
            {
                particle = ParticleManager.Instance.Add("Eft_dianjitishi_glow", "Eft_dianjitishi_glow", -1f, effectTf, false, true, null);
            }
        }
    }
    //直线移动
    public void Show(Vector2 form, Vector2 to, DirectionType type, float time)
    {
        // While shown, calls with new endpoints are ignored; call Close first to change the line.
        if (!isShow)
        {
            // Offsets the root by minus half the device size, so from and to are measured from the
            // bottom-left corner when the parent's origin is the screen centre.
            mTransform.localPosition = new Vector2(-Global.deviceWidth * 0.5f, -Global.deviceHeight * 0.5f);
            fingerTween.style = UITweener.Style.Loop;
            // Slow for the first 35% of the time (15% of the path), fast through the middle, slow
            // at the end; Loop restarts from the start point.
            AnimationCurve curve = new AnimationCurve(new Keyframe(0, 0, 0, 1), new Keyframe(0.35f, 0.15f, 1, 1), new Keyframe(0.65f, 0.85f, 1, 1), new Keyframe(1, 1, 1, 0));
            fingerTween.animationCurve = curve;
            fingerTween.duration = time;
            fingerTween.from = form;
            fingerTween.to = to;
            fingerTween.ResetToBeginning();
            fingerTween.PlayForward();
            Vector3 direction = Vector3.zero;
            float angle = 0f;
            GuideManager.GetDirectionAngle(type, ref direction, ref angle);
            Quaternion q = finger.rotation;
            Vector3 eulerAngles = q.eulerAngles;
            eulerAngles.z = angle;
            q.eulerAngles = eulerAngles;
            finger.rotation = q;
            mGameObject.SetActive(true);
            isShow = true;
        }
    }

    public void Close()
    {
        if (mGameObject != null)
        {
            mGameObject.SetActive(false);
        }
        fingerTarget = null;
        fingerTarget3D = false;
        isShow = false;
        if (particle != null)
        {
            ParticleManager.Instance.Remove(particle);
            particle = null;
        }
    }

    public void SetPosition()
    {
        if (mTransform != null && fingerTarget != null)
        {
            Vector3 worldPos = fingerTarget.position;
            UIWidget widget = fingerTarget.GetComponent<UIWidget>();
            // A TopLeft pivot puts the position on the corner. Shifting by half the size reaches
            // the centre: a 100x40 widget at (0,0) gives (50,-20), which is then converted to
            // world space.
            if (widget != null && widget.pivot == UIWidget.Pivot.TopLeft)
            {
                worldPos = fingerTarget.localPosition;
                worldPos.x += widget.width * 0.5f;
                worldPos.y -= widget.height * 0.5f;
                worldPos = fingerTarget.parent.TransformPoint(worldPos);
            }
            if (fingerTarget3D)
            {
                worldPos = GameUtils.World2UIPosition(worldPos);
            }
            // Zeroing z keeps the finger on the UI plane.
            worldPos.z = 0f;
            mTransform.position = worldPos;
        }
    }

    public void Dispose()
    {
        if (mTransform != null)
        {
            UIManager.Instance.RemoveChild(mTransform);
            GameObject.DestroyImmediate(mGameObject);
            // Clearing these makes the null guards in Close and SetPosition skip the destroyed
            // object.
            finger = null; mGameObject = null; mTransform = null; fingerTween = null; 
        }
        fingerTarget = null;
    }
}
