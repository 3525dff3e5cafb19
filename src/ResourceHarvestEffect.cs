/*
 * Flies a resource icon from a start point to that resource's HUD target, then hands itself back
 * to the pool. SetData picks the sprite and target through SetResData and seeds the motion values,
 * and LateUpdate moves the icon each frame. The icon drifts outward with speed decaying to zero,
 * waits, then accelerates straight at the target. On arrival it replays the target's scale tween
 * and calls Clear, which asks ResourceHarvestManager to pool it. Targets and tweens come from the
 * manager's dictionaries, so Init or AddTarget must have run for the type.
 */
using UnityEngine;

public class ResourceHarvestEffect : MonoBehaviour {
    private GameObject mGameObject;
    private Transform mTransform;
    private UISpriteAnimation resAni;
    private int bezierMaxPoint = 45;

    private Vector3 startPos;//世界坐标中的位置
    private Transform target;
    private TweenScale targetTween;
    private float delayTime;
    private Vector3 bezierOffset;
    private int bezierIndex;

    private bool isUI;
    private Vector3 explodeMoveSpeed;
    private Vector3 explodeMoveAcc;
    private float explodeMoveTime;
    private float moveToTargetSpeed;
    private float moveToTargetAcc;
    private float moveToTargetWaitTime;

    /// <summary>
    /// Caches the object, transform and sprite animation once per instance, so a pooled reuse only
    /// goes through SetData; a UISpriteAnimation must sit beside this component or the frame rate
    /// line throws.
    /// </summary>
    void Awake() {
        mGameObject = gameObject;
        mTransform = transform;
        resAni = GetComponent<UISpriteAnimation>();
        resAni.framesPerSecond = 22;
    }

    void LateUpdate() {
        float deltaTime = Time.deltaTime;
        if ( isUI ) {
            // This is linear deceleration: explodeMoveAcc is minus the start speed over
            // explodeMoveTime, so speed reaches zero just as the time runs out. The step is
            // clipped to the remaining time so the last frame cannot reverse the drift. Speed 0.4
            // over 0.4 seconds gives acceleration -1 per second and a drift of 0.08 units.
            if ( explodeMoveTime > 0 ) {
                float addTime = deltaTime;
                if ( addTime > explodeMoveTime ) addTime = explodeMoveTime;
                mTransform.position += explodeMoveSpeed * addTime;
                explodeMoveSpeed += explodeMoveAcc * addTime;
                explodeMoveTime -= addTime;
            }
            // Speed grows from zero by moveToTargetAcc per second, and the direction is read again
            // each frame, so a target that moves is still followed.
            if ( moveToTargetWaitTime > 0 ) {
                moveToTargetWaitTime -= deltaTime;
            }
            else {
                moveToTargetSpeed += moveToTargetAcc * deltaTime;
                Vector3 moveToTargetPos = target.position - mTransform.position;
                float all = moveToTargetPos.magnitude;
                float move = moveToTargetSpeed * deltaTime;
                // Arrival is detected when this frame's step would reach or pass the target, which
                // avoids overshooting and oscillating around it.
                if ( move >= all ) {
                    if ( targetTween != null ) {
                        targetTween.RePlay();
                    }
                    Clear();
                }
                else {
                    mTransform.position += moveToTargetPos.normalized * move;
                }
            }
        }
        else {
            if ( Time.realtimeSinceStartup > delayTime ) {
                if ( bezierIndex <= bezierMaxPoint ) {
                    var pos = GameUtils.World2UIPosition(startPos);
                    var posCtrl = GameUtils.World2UIPosition(startPos + bezierOffset);
                    pos = GameUtils.GetBezier2Pos(pos, posCtrl, target.position, (float) bezierIndex / bezierMaxPoint);
                    mTransform.position = pos;
                    bezierIndex++;
                }
                else {
                    if ( targetTween != null ) {
                        targetTween.RePlay();
                    }
                    Clear();
                }
            }
            else {
                mTransform.position = GameUtils.World2UIPosition(startPos);
            }
        }
    }



    public void SetData(eProperty type, Vector3 start, int index, bool isUI) {
        var isWorld = !isUI;
        isUI = true;
        this.isUI = isUI;

        SetResData(type);
        float xRandom = Random.Range(!isUI ? -3 : -0.25f, !isUI ? 3 : 0.25f);
        float yRandom = Random.Range(!isUI ? -1 : -0.1f, !isUI ? 1 : 0.1f);
        startPos = start;
        startPos.x += !isUI ? xRandom : xRandom / 4;
        startPos.y += !isUI ? yRandom : yRandom / 4;

        if ( isWorld ) {
            var newPos = GameUtils.World2UIPosition(startPos);
            mTransform.position = newPos;
        }
        else {
            mTransform.position = startPos;
        }

        bezierIndex = 0;
        bezierOffset = Vector3.up * 5;
        bezierOffset.x = xRandom;
        delayTime = Time.realtimeSinceStartup + (index + 1) * 0.05f;


        // World-origin icons scatter faster for 0.3 to 0.6 seconds and wait 1.3 times that, so
        // homing starts after the drift stops. UI-origin icons drift for 0.4 seconds and start
        // homing after 0.32, while still slowing.
        if ( isUI ) {
            if ( isWorld ) {
                var angle = Random.Range(0, 360);
                var speed = Random.Range(0.23f, 0.6f);
                explodeMoveSpeed = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0) * speed;
                explodeMoveTime = Random.Range(0.3f, 0.6f);
                explodeMoveAcc = -explodeMoveSpeed / explodeMoveTime;
                moveToTargetSpeed = 0;
                moveToTargetAcc = 7;
                moveToTargetWaitTime = explodeMoveTime * 1.3f;
            }
            else {
                var angle = Random.Range(0, 360);
                var speed = Random.Range(0.22f, 0.25f);
                explodeMoveSpeed = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0) * speed;
                explodeMoveTime = 0.4f;
                explodeMoveAcc = -explodeMoveSpeed / explodeMoveTime;
                moveToTargetSpeed = 0;
                moveToTargetAcc = 5;
                moveToTargetWaitTime = explodeMoveTime * 0.8f;
            }
        }
        
    }


    /// <summary>
    /// Types outside the switch keep the Gold prefix. The target lookup uses the indexer and throws
    /// for a type the manager has not registered. A missing scale tween only leaves targetTween
    /// null, which LateUpdate checks.
    /// </summary>
    void SetResData(eProperty type) {
        string resName = "Gold";
        UISprite sprite = resAni.GetComponent<UISprite>();
        if ( sprite != null ) {
            sprite.height = sprite.width = 110;
        }
        switch ( type ) {
            case eProperty.Gold:
                resName = "Gold"; break;
            case eProperty.Wood:
                resName = "Wood"; break;
            case eProperty.Stone:
                resName = "Stone"; break;
            case eProperty.Iron:
                resName = "Iron"; break;
            case eProperty.Diamond:
                resName = "Diamond"; break;
            // HeroExp and VipExp set a fixed first frame with a 0 suffix; HeroExp shrinks to 40,
            // while VipExp takes its native size instead of the 110 set above.
            case eProperty.HeroExp:
                resName = "HeroExp";
                if ( sprite != null ) {
                    sprite.spriteName = resName + "0";
                    sprite.height = sprite.width = 40;
                }
                break;
            case eProperty.VIPPoint:
                resName = "VipExp";
                if ( sprite != null ) {
                    sprite.spriteName = resName + "0";
                    sprite.MakePixelPerfect();
                }
                break;
        }
        target = ResourceHarvestManager.Instance.resTargetTFDic[type];
        ResourceHarvestManager.Instance.resTargetTweenScaleDic.TryGetValue(type,out targetTween);
        resAni.namePrefix = resName;
    }

    /// <summary>
    /// Dropping the target and tween keeps a pooled instance from holding the previous resource's
    /// HUD objects.
    /// </summary>
    void Clear() {
        ResourceHarvestManager.Instance.RemoveEffect(mGameObject);
        target = null;
        targetTween = null;
    }
}
