/*
 * Drives a camera that looks at a ground focus point from a set distance, and handles both mouse
 * and touch input. Dragging pans the focus, the wheel or a pinch changes the distance, a fast
 * release starts an inertial glide, and StartShake adds a timed shake. Update sends input to
 * UseTouch or UseMouse; these change targetPoint and targetCameraDistance and set isChange.
 * LateUpdate then runs the shake step and, when anything has changed, calls SetCameraPosition.
 * SetCameraPosition advances the current moveFunction, places the camera, clamps it to rect, and
 * moves touchCollider under it. SetCamera must run before any input, because it supplies the
 * camera, the collider and the event callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneController : MonoBehaviour
{
    /// <summary>
    /// Kinds of event reported through mouseEventCallBack: Down on press, Move from OnMove, and
    /// Click and Up on release. Up is also sent when an inertial glide ends.
    /// </summary>
    public enum MouseEvent : byte
    {
        Down,
        Move,
        Up,
        Click
    }
    //镜头距离
    private float cameraDistance;
    //目标镜头距离
    private float targetCameraDistance;
    //距离的变化值
    private float cameraDistanceDelta = 0.025f;
    //距离的变化速度
    private float cameraDistanceSpeed = 10;
    //镜头最小距离
    private float cameraMinDistance;
    //镜头最大距离
    private float cameraMaxDistance;
    //镜头回弹最大距离
    private float cameraBounceMaxDistance;
    //镜头抖动
    private bool IsShakeScreen;
    //镜头
    private Camera mCamera;
    //相机的移动速度
    private float cameraMoveSpeed = 10;
    //镜头回弹距离
    private float cameraSpringBackDistance = 10;
    //点到相机的最大射线距离
    private float maxDistance;
    //可移动矩形区域
    private Vector4 rect;
    //触摸层掩码
    private int layerMask;
    //中心点
    private Vector3 point;
    //目标中心点
    private Vector3 targetPoint;
    //相机Transform
    private Transform cameraTf;
    //移动目标Transform
    private Transform touchCollider;
    //触摸回调
    private MouseEventCallBack mouseEventCallBack;

    //区域点
    private Vector3 topLeft = Vector3.zero;
    //区域点
    private Vector3 bottomRight = Vector3.zero;
    //是否可操作
    [HideInInspector]
    public bool isOperate = true;
    //限制移动
    [HideInInspector]
    public bool isCanMove = true;
    //限制缩放
    [HideInInspector]
    public bool isScale = true;
    //限制区域
    [HideInInspector]
    public bool isLimitRect = true;

    //标记是否发生变化
    private bool isChange;

    //Touch0
    private Touch touch0;
    //Touch1
    private Touch touch1;

    /// <summary>
    /// Finger positions at the previous pinch step; CalculateGesture compares their spread with the
    /// current spread.
    /// </summary>
    private Vector2 oPos0;
    private Vector2 oPos1;

    //上次释放touch的时间
    private float prevTouchTime;

    //isDown
    private bool isDown;
    /// <summary>
    /// Realtime of the press, used by IsClick for its 0.2 second window.
    /// </summary>
    private float downTime;
    //初始位置
    private Vector3 startPos;
    /// <summary>
    /// Screen point the drag is measured from; OnMove moves it to each applied position, so every
    /// pan step is incremental.
    /// </summary>
    private Vector3 downPos;

    //移动做在的方向
    private Vector3 movePosDirection;

    //移动到指定地点回调
    private MoveCallBack movePositionCallBack;
    //是否位置移动
    private bool isMovePosition;

    //是否拖拽地图
    private bool isTouchMove;

    //当前移动执行函数
    private MoveFunction moveFunction;

    //移动到指定距离回调
    private MoveCallBack moveDistanceCallBack;
    //是否是距离移动
    private bool isMoveDistance;

    //上一次的移动位置
    private Vector3 oMovePos;
    //当前的移动位置
    private Vector3 cMovePos;
    //移动速度
    private Vector3 moveSpeed;

    //摄像机震动的参数
    private int shakeStep;
    //摄像机当前震动的时间
    private float curShakeTime;
    //震动一个震动模式所需要的时间
    private float StepShakeTotalTime;
    //摄像机偏移值
    private Vector3 ScreenShakePointOffset;
    /// <summary>
    /// Added to cameraDistance in SetCameraPosition; it comes from the y component of the shake
    /// points.
    /// </summary>
    private float ScreenShakeDistanceOffset;
    //摄像机震动模式
    private List<Vector3> shakePoints = new List<Vector3>();
    private int shakeSpeed = 200;//摄像机震动速度
    private float shakeNumble;//摄像机抖动次数
    private float Shakereduce;//摄像机抖动幅度衰减

    void Awake()
    {
        // Seeds the release time, so IsTouch measures from startup until the first release.
        prevTouchTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        // Touch wins; the mouse is read only on frames with no touches.
        if (Input.touchCount > 0)
        {
            UseTouch();
        }
        else
        {
            UseMouse();
        }
    }

    void LateUpdate()
    {
        // The shake runs first, so this frame's SetCameraPosition uses its offsets. While a shake
        // is active the camera is repositioned every frame, even without other changes.
        bool flag = CameraShakeUpdate();

        if (isChange || flag)
            SetCameraPosition(true);
    }

    //记录设置镜头的数据
    public void SetCamera(Camera mCamera, Transform touchCollider, MouseEventCallBack callBack, float cameraMinDistance, float cameraMaxDistance, int layerMask, float maxDistance, Vector4 rect)
    {
        this.mCamera = mCamera;
        // cameraTf, touchCollider and mouseEventCallBack are used without null checks in input
        // handling, so this call must come first.
        cameraTf = mCamera.transform;
        this.touchCollider = touchCollider;
        mouseEventCallBack = callBack;

        this.cameraMinDistance = cameraMinDistance;
        this.cameraMaxDistance = cameraMaxDistance;

        // Starts three quarters of the way out. For example, min 10 and max 30 give an offset of
        // 20, a starting distance of 25 and a bounce maximum of 40.
        var _offset = cameraMaxDistance - cameraMinDistance;
        cameraDistance = _offset * 0.75f + cameraMinDistance;
        cameraBounceMaxDistance = cameraMaxDistance + _offset * 0.5f;
        targetCameraDistance = cameraDistance;

        this.layerMask = layerMask;
        this.maxDistance = maxDistance;

        this.rect = rect;

        // Enables the two-finger branch of UseTouch.
        MultiTouch = true;
    }

    public void ResetRect(Vector4 rect)
    {
        // Vector4 layout as read by RectLimit: x is the left bound, z the right, y the top
        // (largest z in world) and w the bottom.
        this.rect = rect;
    }
    //设置镜头距离
    public void SetCameraDistance(float distance, bool isTouch = false)
    {
        // Pinch input may overshoot by cameraSpringBackDistance, which SpringBack later undoes.
        // With min 10, max 30 and spring back 10, touch allows 0 to 40 and other input allows 10
        // to 30. Current and target are both set, so the change is immediate, without easing.
        var minDistance = cameraMinDistance - (isTouch ? cameraSpringBackDistance : 0);
        var maxDistance = cameraMaxDistance + (isTouch ? cameraSpringBackDistance : 0);

        if (distance < minDistance) distance = minDistance;
        if (distance > maxDistance) distance = maxDistance;

        targetCameraDistance = distance;
        cameraDistance = distance;

        isChange = true;
    }
    //获取镜头距离
    public void ForceCameraDistance(float distance, out float oldDistance, out Vector3 oldPos)
    {
        // Returns the previous distance and focus point before forcing the new distance, so a
        // caller can restore them.
        oldDistance = cameraDistance;
        oldPos = point;
        ForceCameraDistance(distance);
    }
    //镜头距离
    public void ForceCameraDistance(float distance)
    {
        // Moves the camera at once, with no clamping, no rect limit and no isChange flag, and
        // leaves touchCollider where it is.
        cameraDistance = distance;
        targetCameraDistance = distance;

        var _offset = cameraTf.rotation * Vector3.back * distance;
        var _pos = point + _offset;
        cameraTf.position = _pos;
    }
    //设置镜头位置
    public void SetCameraPosition(bool isMove = true)
    {
        if (isMoveDistance)
        {
            // Eases by deltaTime times speed. For example, distance 20, target 30, speed 10 and
            // deltaTime 0.02 give 22. It snaps once the gap is at or below that step, here 0.2,
            // and the speed is reset to 10.
            cameraDistance = Mathf.Lerp(cameraDistance, targetCameraDistance, Time.deltaTime * cameraDistanceSpeed);

            if (Mathf.Abs(targetCameraDistance - cameraDistance) <= Time.deltaTime * cameraDistanceSpeed)
            {
                cameraDistance = targetCameraDistance;
                isMoveDistance = false;
                cameraDistanceSpeed = 10;
            }
        }

        // The camera sits on its own backward axis, at the distance plus the shake distance
        // offset, from the focus.
        var offset = cameraTf.rotation * Vector3.back * (cameraDistance + ScreenShakeDistanceOffset);//Vector3.back 即（0，0，-1）这个单位向量

        if (isMove)
        {
            if (isMovePosition)
            {
                moveFunction();
            }
        }
        else
        {
            // Calling with isMove false cancels any focus movement by pinning the target to the
            // current focus.
            targetPoint = point;
            isMovePosition = false;
            cameraMoveSpeed = 10;
        }

        var pos = point + ScreenShakePointOffset + offset;//point + ScreenShakePointOffset表示目标点 ，offset表示镜头距离目标点的偏移值

        //设置镜头位置
        cameraTf.position = pos;
        // The camera is placed first because RectLimit is given mCamera to find the view corners.
        // On a clamp, it returns the corrected position.
        if (RectLimit(ref pos, ref offset))
        {
            cameraTf.position = pos;
        }
        // The collider follows the camera's x and z at ground height.
        pos.y = 0;
        touchCollider.position = pos;

        if (!isMoveDistance)
        {
            // MoveCall clears the field before invoking it, so the distance callback fires once,
            // after the easing has finished.
            MoveCall(ref moveDistanceCallBack);
        }

        // isChange stays true while either easing runs, which keeps LateUpdate calling this every
        // frame.
        isChange = isMoveDistance || isMovePosition;

        if (!isChange)
        {
            // The position callback fires only when neither the distance nor the focus is still
            // moving.
            MoveCall(ref movePositionCallBack);
        }

        //抛出消息（用途未知）
        Message.Instance.Send(MsgCMD.CameraChange);
    }

    //设置镜头
    public void SetRotation()
    {
        if (Input.GetMouseButton(1))
        {
            // Only the horizontal axis rotates; the vertical axis just allows rotation to start.
            float x = Input.GetAxis("Mouse X");
            float y = Input.GetAxis("Mouse Y");

            if (x != 0 || y != 0)
            {
                Vector3 pos;
                // Screen.width >> 1 halves the width, so the ray is cast from the screen centre. A
                // hit also becomes the new focus, at y 0.
                if (GameUtils.GetClickPosition(mCamera, new Vector2(Screen.width >> 1, Screen.height >> 1), out pos, "TouchCollider", 100, LayerMask.GetMask("Touch")))
                {
                    pos.y = 0;
                    Point = pos;
                }

                cameraTf.RotateAround(pos, Vector3.up, x);
            }
        }
    }

    //处理鼠标输入事件
    void UseMouse()
    {
        // While time is paused, mouse input is ignored unless a guide is active.
        if (Time.timeScale == 0)
        {
            if (!GuideManager.Instance.IsGuide)
            {
                return;
            }
        }

        if (Input.GetMouseButtonDown(0))//鼠标按下
        {
            isDown = true;
            downTime = Time.realtimeSinceStartup;
            downPos = Input.mousePosition;
            startPos = downPos;
            oMovePos = downPos;
            cMovePos = downPos;
            // Non-forced stop: pins targetPoint to the focus without clearing the movement flags.
            StopMove(false);
            mouseEventCallBack(MouseEvent.Down, IsUI());
        }
        else if (Input.GetMouseButtonUp(0))//鼠标点击
        {
            isDown = false;
            isTouchMove = false;
            prevTouchTime = Time.realtimeSinceStartup;
            bool isUI = IsUI();
            bool hasInertia = false;
            if (!isUI)
            {
                // A release counts as a click only if no movement is pending and IsClick passes;
                // otherwise a fling is tried. Up gets isStop false when a glide starts, because
                // SpeedMove sends the final Up.
                if (!isChange && IsClick(Input.mousePosition))
                {
                    mouseEventCallBack(MouseEvent.Click, isUI);
                }
                else
                {
                    hasInertia = IsInertia();
                }
            }
            mouseEventCallBack(MouseEvent.Up, isUI, !hasInertia);
        }
        else if (Input.GetMouseButton(0))//鼠标移动
        {
            OnMove(Input.mousePosition);
        }

        if (isOperate && !IsUI())
        {
            //滚轮缩放
            float wheel = Input.GetAxis("Mouse ScrollWheel");
            if (wheel != 0)
            {
                // Positive wheel input zooms in. With the default delta of 0.025, each notch
                // changes the distance by 0.5, clamped to the hard limits.
                SetCameraDistance(cameraDistance - (wheel > 0 ? cameraDistanceDelta : -cameraDistanceDelta) * 20, false);
            }
        }
    }

    //处理触屏输入事件
    void UseTouch()
    {
        touch0 = Input.GetTouch(0);

        // Unlike single touch, paused time blocks pinching even during a guide, and during a guide
        // pinching works only in the Battle state.
        if (Input.touchCount >= 2 && MultiTouch)
        {
            //如果是引导，那么只有在特定状态才可以操作
            if (GuideManager.Instance.IsGuide)
            {
                if (Global.sceneFSM.State != SceneState.Battle)
                    return;

            }
            if (Time.timeScale == 0)
            {
                return;
            }
            if (!IsUI())
            {
                touch1 = Input.GetTouch(1);

                // A newly placed finger resets the drag origin and the pinch baseline.
                if (touch0.phase == TouchPhase.Began)
                {
                    isDown = true;

                    oPos0 = touch0.position;
                    downPos = oPos0;

                    StopMove(false);
                }
                if (touch1.phase == TouchPhase.Began)
                {
                    isDown = true;

                    oPos1 = touch1.position;

                    var v = touch0.position - touch1.position;

                    // touch0 minus half of v is the midpoint. For example, (100,100) and (300,200)
                    // give (200,150).
                    downPos = touch0.position - v.normalized * v.magnitude * 0.5f;

                    StopMove(false);
                }

                if (touch0.phase == TouchPhase.Ended && touch1.phase == TouchPhase.Ended)
                {
                    isDown = false;
                    prevTouchTime = Time.realtimeSinceStartup;
                }

                // The pinch is measured first, then the baseline is updated for the next frame's
                // delta.
                if (touch0.phase == TouchPhase.Moved || touch1.phase == TouchPhase.Moved)
                {
                    if (!IsUI())
                    {
                        CalculateGesture();
                    }
                    oPos0 = touch0.position;
                    oPos1 = touch1.position;
                }

                // When one finger lifts, the remaining finger becomes the drag origin. SpringBack
                // returns any overshoot from the pinch to the limits.
                if (touch0.phase == TouchPhase.Ended)
                {
                    downPos = touch1.position;
                    oMovePos = downPos;
                    cMovePos = downPos;
                    StopMove(false);
                    SpringBack();
                }
                if (touch1.phase == TouchPhase.Ended)
                {
                    downPos = touch0.position;
                    oMovePos = downPos;
                    cMovePos = downPos;
                    StopMove(false);
                    SpringBack();
                }
            }
        }
        else
        {
            if (Time.timeScale == 0)
            {
                if (!GuideManager.Instance.IsGuide)
                {
                    return;
                }
            }

            if (touch0.phase == TouchPhase.Began)
            {
                isDown = true;
                downTime = Time.realtimeSinceStartup;
                oPos0 = touch0.position;
                downPos = touch0.position;
                startPos = downPos;
                oMovePos = downPos;
                cMovePos = downPos;
                StopMove(false);
                mouseEventCallBack(MouseEvent.Down, IsUI());
            }
            else if (touch0.phase == TouchPhase.Ended)
            {
                isDown = false;
                isTouchMove = false;
                prevTouchTime = Time.realtimeSinceStartup;
                bool isUI = IsUI();
                bool hasInertia = false;
                if (!isUI)
                {
                    if (!isChange && IsClick(touch0.position))
                    {
                        mouseEventCallBack(MouseEvent.Click, isUI);
                    }
                    else
                    {
                        hasInertia = IsInertia();
                    }
                }
                mouseEventCallBack(MouseEvent.Up, isUI, !hasInertia);
            }
            else if (touch0.phase == TouchPhase.Moved)
            {
                // Moved phases with zero delta are skipped.
                if (touch0.deltaPosition != Vector2.zero)
                {
                    OnMove(touch0.position);
                }
            }
        }
    }

    //设置移动数据
    void SetMoveData(MoveFunction moveFunction)
    {
        // SetCameraPosition calls the chosen function every frame while isMovePosition stays true.
        this.moveFunction = moveFunction;
        movePosDirection = (point - targetPoint).normalized;
        isMovePosition = true;
        isChange = true;
    }

    //范围限制
    bool RectLimit(ref Vector3 pos, ref Vector3 offset)
    {
        if (isLimitRect)
        {
            // Ground points under the top-left and bottom-right viewport corners at the current
            // distance.
            GameUtils.GetCameraViewPoint(ref topLeft, mCamera, 0, 1, cameraDistance);
            GameUtils.GetCameraViewPoint(ref bottomRight, mCamera, 1, 0, cameraDistance);

            var xOffset = Mathf.Abs(bottomRight.x - topLeft.x);
            var yOffset = Mathf.Abs(topLeft.z - bottomRight.z);

            // Local flag, separate from the isChange field.
            bool isChange = false;

            // Left is checked before right, so when the view is wider than rect, the left bound
            // wins. For example, rect.x 0, rect.z 100, view left -5 and width 20 move the left
            // edge to 0.
            if (topLeft.x < rect.x)
            {
                topLeft.x = rect.x;
                isChange = true;
            }
            else if (bottomRight.x > rect.z)
            {
                topLeft.x = rect.z - xOffset;
                isChange = true;
            }

            if (topLeft.z > rect.y)
            {
                topLeft.z = rect.y;
                isChange = true;
            }
            else if (bottomRight.z < rect.w)
            {
                topLeft.z = rect.w + yOffset;
                isChange = true;
            }

            if (isChange)
            {
                // The new focus is the centre of the corrected view; in the example above, x
                // becomes 10. Writing point and targetPoint ends any pan that pushes past the
                // bound.
                pos.x = topLeft.x + xOffset * 0.5f;
                pos.y = 0;
                pos.z = topLeft.z - yOffset * 0.5f;

                targetPoint = pos;
                point = targetPoint;

                // The rebuilt camera position adds the distance offset to the corrected focus.
                pos += offset;

                return true;
            }
        }

        return false;
    }

    //是否摸到UI
    bool IsUI()
    {
        // True when the hovered UI object is anything other than the object named "UI Root".
        return UICamera.hoveredObject != null && UICamera.hoveredObject.name != "UI Root";
    }

    //是否点击
    bool IsClick(Vector3 endPos)
    {
        if (Global.deviceWidth + Global.deviceHeight == 0)
        {
            // With no device size, only the 0.2 second time window applies.
            return Time.realtimeSinceStartup - downTime <= 0.2f;
        }
        // The movement limit is 3% of device width plus height. For example, 1920 + 1080 gives 90
        // pixels.
        return Time.realtimeSinceStartup - downTime <= 0.2f && (endPos - startPos).magnitude < 0.03 * (Global.deviceWidth + Global.deviceHeight);
    }

    //是否抛  
    bool IsInertia()
    {
        Vector3 pos1;
        Vector3 pos2;

        if (isOperate && GameUtils.GetClickPosition(mCamera, cMovePos, out pos1, touchCollider.name, maxDistance, layerMask) &&
                GameUtils.GetClickPosition(mCamera, oMovePos, out pos2, touchCollider.name, maxDistance, layerMask))
        {
            // The ground-space difference between the last two drag samples, tripled, becomes the
            // per-frame glide step.
            moveSpeed = (pos1 - pos2) * 3;

            SetMoveData(SpeedMove);

            return true;
        }

        return false;
    }

    //操作触发的移动
    void OnMove(Vector3 screenPos)
    {
        // Dragging is ignored while a distance easing runs.
        if (!isMoveDistance && isCanMove)
        {
            oMovePos = cMovePos;
            cMovePos = screenPos;

            Vector3 v;
            Vector3 pos;
            if (GameUtils.GetClickPosition(mCamera, screenPos, out v, touchCollider.name, maxDistance, layerMask) &&
                GameUtils.GetClickPosition(mCamera, downPos, out pos, touchCollider.name, maxDistance, layerMask))
            {
                var offset = v - pos;
                // A pan starts only after the ground offset exceeds 1% of the distance, for
                // example 0.25 units at distance 25. After that, every offset counts until
                // release.
                if (isTouchMove || offset.magnitude > cameraDistance * 0.01)//移动值大于镜头距离的0。01倍时候才可以移动
                {
                    isTouchMove = true;

                    float _offset = 4;

                    bool isUI = IsUI();

                    if (isOperate && isCanMove)
                    {
                        // The focus moves opposite to the drag, so the ground stays under the
                        // finger.
                        targetPoint.x -= offset.x;
                        targetPoint.z -= offset.z;

                        downPos = screenPos;
                        if (!isUI)
                        {
                            // This gives 40: fast easing that keeps pace with the finger.
                            cameraMoveSpeed = 10 * Mathf.Max(1, _offset);

                            SetMoveData(LerpMove);
                        }
                    }

                    // Move is reported even when the UI is hovered or panning is disabled.
                    mouseEventCallBack(MouseEvent.Move, isUI);
                }
            }
        }
    }

    //线性移动
    void LerpMove()
    {
        // At speed 40 and deltaTime 0.016, each frame closes 64% of the gap. The focus snaps once
        // within 0.01.
        point = Vector3.Lerp(point, targetPoint, Time.deltaTime * cameraMoveSpeed);
        if ((point - targetPoint).magnitude <= 0.01f)
        {
            point = targetPoint;
            isMovePosition = false;
            cameraMoveSpeed = 10;
        }
    }

    //惯性移动
    void SpeedMove()
    {
        // Stronger glides decay faster. For example, a magnitude of 12 goes to 7.2, then 5.04,
        // then about 3.5, and then decays by 0.8 each frame.
        if (moveSpeed.magnitude > 15)
            moveSpeed *= 0.5f;
        else if (moveSpeed.magnitude > 10)
            moveSpeed *= 0.6f;
        else if (moveSpeed.magnitude > 5)
            moveSpeed *= 0.7f;
        else if (moveSpeed.magnitude > 2)
            moveSpeed *= 0.8f;
        else
            moveSpeed *= 0.9f;

        if (moveSpeed.magnitude > 0.1f)
        {
            // Subtracted, matching OnMove's opposite-to-drag panning.
            point.x -= moveSpeed.x;
            point.z -= moveSpeed.z;
        }
        else
        {
            isChange = false;
            isMovePosition = false;
            targetPoint = point;
            cameraMoveSpeed = 10;
            // The glide's end is reported as the release's final Up, with isStop true.
            mouseEventCallBack(MouseEvent.Up, false, true);
        }
    }

    //回弹
    void SpringBack()
    {
        if (cameraSpringBackDistance > 0)
        {
            // Applies at or beyond a limit, easing back to that limit at speed 8 without a
            // callback.
            if (cameraDistance <= cameraMinDistance)
            {
                MoveTo(cameraMinDistance, null, 8);
            }
            else if (cameraDistance >= cameraMaxDistance)
            {
                MoveTo(cameraMaxDistance, null, 8);
            }
        }
    }

    //摄像机震动
    public void StartShake(float positionOffset, float distanceOffset, int shakeSpeed = 200, int shakeNumber = 1, float Shakereduce = 0)
    {
        shakePoints.Clear();
        // Only the y component, the distance offset, varies, so the shake is a push along the view
        // axis and back.
        shakePoints.Add(new Vector3(0, 0, 0));
        shakePoints.Add(new Vector3(0, distanceOffset, 0));
        shakePoints.Add(new Vector3(0, 0, 0));
        shakeStep = 0;
        curShakeTime = 0;
        this.Shakereduce = Shakereduce;
        shakeNumble = shakeNumber;
        this.shakeSpeed = shakeSpeed;
        // Both legs have the same length, so each lasts |distanceOffset| / shakeSpeed. For
        // example, 2 / 200 gives 0.01 seconds.
        StepShakeTotalTime = (shakePoints[1] - shakePoints[0]).magnitude / shakeSpeed;
        IsShakeScreen = true;
    }
    //震动update
    bool CameraShakeUpdate()
    {
        if (IsShakeScreen == false)
        {
            return false;
        }

        curShakeTime += Time.deltaTime;

        if (curShakeTime >= StepShakeTotalTime)
        {
            // Clamped so the lerp factor ends at exactly 1.
            curShakeTime = StepShakeTotalTime;
        }

        var nowPoint = Vector3.Lerp(shakePoints[shakeStep], shakePoints[shakeStep + 1], curShakeTime / StepShakeTotalTime);
        ScreenShakePointOffset = new Vector3(nowPoint.x, 0, nowPoint.z);//计算镜头震动偏移量
        ScreenShakeDistanceOffset = nowPoint.y;

        //镜头震动结束
        if (curShakeTime >= StepShakeTotalTime)
        {
            // With three points, index 1 is the last leg.
            if (shakeStep >= shakePoints.Count - 2)
            {
                ScreenShakePointOffset = Vector3.zero;
                ScreenShakeDistanceOffset = 0;
                //镜头震动次数
                if (shakeNumble > 1)
                {
                    shakeNumble--;

                    shakeStep = 0;
                    curShakeTime = 0;

                    //每次震动幅度降低
                    shakePoints[1] = new Vector3(0, (shakePoints[1].y - Shakereduce), 0);


                    StepShakeTotalTime = (shakePoints[shakeStep + 1] - shakePoints[shakeStep]).magnitude / shakeSpeed;
                }
                else
                {
                    IsShakeScreen = false;
                }

            }
            else //镜头震动下一步
            {
                shakeStep++;
                curShakeTime = 0;
                StepShakeTotalTime = (shakePoints[shakeStep + 1] - shakePoints[shakeStep]).magnitude / shakeSpeed;
            }
        }
        // Also returns true on the frame the shake ends, so the zeroed offsets are applied.
        return true;
    }

    public void MoveTo(Vector3 position, MoveCallBack moveCallBack, float speed = 10)
    {
        // The callback fires from SetCameraPosition once the focus has stopped moving.
        movePositionCallBack = moveCallBack;
        cameraMoveSpeed = speed;
        targetPoint = position;
        SetMoveData(LerpMove);
    }

    public void MoveTo(float distance, MoveCallBack moveCallBack, float speed = 10)
    {
        // The callback fires once the distance easing has finished; the speed reverts to 10
        // afterwards.
        moveDistanceCallBack = moveCallBack;
        cameraDistanceSpeed = speed;
        targetCameraDistance = distance;
        isMoveDistance = true;
        isChange = true;
    }

    void CalculateGesture()
    {
        if (isScale)
        {
            var curPos0 = touch0.position;

            var v = curPos0 - touch1.position;

            // A positive value means the fingers moved closer, which increases the distance. For
            // example, a spread going from 300 to 250 adds 50 × 0.025 = 1.25.
            var offsetDistance = (oPos0 - oPos1).magnitude - v.magnitude;

            if (offsetDistance != 0)
            {
                SetCameraDistance(cameraDistance + (offsetDistance * cameraDistanceDelta), true);

                var pos = curPos0 - v.normalized * v.magnitude * 0.5f;
                // The pinch midpoint also pans the view, through OnMove's drag logic.
                OnMove(pos);
            }
        }
    }

    //停止移动
    public void StopMove(bool force = true)
    {
        // Forced stop clears every movement flag; otherwise only the target is pinned.
        if (force)
        {
            isChange = false;
            isMoveDistance = false;
            isMovePosition = false;
        }

        if (isOperate && isCanMove)
            targetPoint = point;
    }

    void MoveCall(ref MoveCallBack callBack)
    {
        if (callBack != null)
        {
            var backup = callBack;
            // The field is cleared before invoking, so a callback that registers a new one through
            // MoveTo is not wiped.
            callBack = null;
            backup();
        }
    }

    #region 属性
    //焦点坐标
    public Vector3 Point
    {
        get { return point; }
        // Setting the focus does not flag a change; the camera follows on the next
        // SetCameraPosition.
        set { point = value; }
    }
    //是否允许多点触摸
    public bool MultiTouch { get; set; }

    //镜头距离
    public float CameraDistance
    {
        get { return cameraDistance; }
    }

    public float CameraDistanceSpeed
    {
        // MoveTo(float) overwrites this value, and it resets to 10 when a distance easing ends.
        set { cameraDistanceSpeed = value; }
    }

    public float CameraDistanceDelta
    {
        set { cameraDistanceDelta = value; }
    }

    public float CameraMoveSpeed
    {
        set { cameraMoveSpeed = value; }
    }

    public float CameraSpringBackDistance
    {
        set { cameraSpringBackDistance = value; }
    }

    //镜头角度
    public Vector3 CameraRotation
    {
        get { return cameraTf.rotation.eulerAngles; }
    }

    public Transform CameraTransform
    {
        get { return cameraTf; }
    }

    public Camera MCamera
    {
        get { return mCamera; }
    }
    #endregion

    #region 独立方法
    //删除Y轴
    public void GetIgnoreYPos(ref Vector3 position)
    {
        // Moves the point along z by cos(pitch) times its height, then flattens it. For example,
        // pitch 60° and y 2 add 1 to z.
        position.z += Mathf.Cos(CameraRotation.x * Mathf.Deg2Rad) * position.y;
        position.y = 0;
    }

    //touch是否在范围内
    public bool IsTouch(float timeout)
    {
        // True while pressed, or within timeout seconds of the last release.
        return isDown || Time.realtimeSinceStartup - timeout < prevTouchTime;
    }

    public float GetScale()
    {
        // 1 at the minimum distance, shrinking as the camera backs away. For example, min 10 and
        // current 40 give 0.5.
        return Mathf.Sqrt(cameraMinDistance / cameraDistance);
    }

    public void Dispose()
    {
        // Drops the references held for camera, collider and callbacks.
        mCamera = null;
        cameraTf = null;
        touchCollider = null;
        mouseEventCallBack = null;
        movePositionCallBack = null;
        moveDistanceCallBack = null;
    }
    #endregion

    #region 回调定义
    /// <param name="type">事件类型</param>
    /// <param name="isUI">是否点击UI元素</param>
    /// <param name="isStop">是否停止运动</param>
    public delegate void MouseEventCallBack(MouseEvent type, bool isUI, bool isStop = false);
    /// <summary>
    /// 摄像机移动完成后的回调
    /// </summary>
    public delegate void MoveCallBack();

    /// <summary>
    /// Per-frame focus step run by SetCameraPosition: LerpMove or SpeedMove.
    /// </summary>
    public delegate void MoveFunction();

    #endregion
}
