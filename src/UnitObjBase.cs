/*
 * Moves, turns and animates one battle unit that follows a group. SetRotateWithGroup takes the
 * group's heading, and SetTargetPos takes its world position and turns the unit's formation offset
 * into a target. OnUpdate then steps or snaps the transform, lerps rotation by the caller's
 * lerpPassTime, fixes the shadow and fires delayed attack effects. SetData must run before
 * animation or effect calls, because it creates the animation logic, effect manager, shadow name
 * and death control on the Model child. Dispose releases these and returns the GameObject to the
 * pool.
 */
using UnityEngine;
using System;

public class UnitObjBase
{
    public GameObject gameObject
    {
        get;
        protected set;
    }

    public Transform transform
    {
        get;
        protected set;
    }

    public UnitObjAnimLogic animLogic
    {
        get;
        protected set;
    }

    public UnitEffectMgrBase unitEffectMgr
    {
        get;
        protected set;
    }

    public UnitObjDeadEffectControl deadControl
    {
        get;
        protected set;
    }

    protected UnitObjRender unitObjRender;

    protected string prefabRes;

    private Vector3 startPos;
    private Vector3 targetPos;
    private float moveSpeed;

    private Quaternion startQua;
    private Quaternion targetQua;

    private bool rotateToFront;

    public bool FastRotate
    {
        get;
        set;
    }

	private Vector3 skipGroupOffset = Vector3.zero;//当group移动太多时，单位的Transform可以直接瞬移过去的偏移量。还是会通过cur target的方式做移动
    public int indexInGroup;
    public float attackAnimDelay;
    public float nowDelay;
    public Vector3 groupRotateForCalcOffset;

	/// <summary>
	/// RotateRate multiplies the rotation lerp when FastRotate is set; rotataSpeed, randomized per
	/// unit, applies only while rotateToFront is true.
	/// </summary>
	public int RotateRate = 5;
	private float rotataSpeed = 2;
    
	/// <summary>
	/// Blend weight for formation offsets in SetTargetPos. At 15 only groupRotateForCalcOffset is
	/// used; lower values shift weight toward groupRotate. It drops by one for each repeated
	/// identical heading and resets to 15 when the heading changes.
	/// </summary>
	public float changeCalcDegreeLimit = 15;
    //用于当需要播放攻击动作时切换rotate，为了不重复计算偏移又很小的调整。
    private float skipGroupPosMoveTime;
    
	public Vector3 groupRotate;
	public Vector3 skipGroupRotateDir;

	public Vector3 localPosOffset
	{
		get;
		set;
	}

	const int degreeChangeLimit = 15;
	private Vector3 lastGroupWorldPos;
    //index列队 -> 世界坐标 ->单位index偏移量 -> 单位世界坐标

    private bool groupStop;
    private bool stopRotate;
    private string startEffect = string.Empty;

    private bool isSelfTeam;
    public bool isSingleUnitOfGroup;

	public UnitObjBase()
	{

	}

    /// <summary>
    /// Start and target begin at the current pose, so the first OnUpdate neither moves nor turns
    /// the unit; groupRotateForCalcOffset starts as the current unit-length forward vector.
    /// </summary>
    public UnitObjBase(GameObject gameObject)
    {
        this.gameObject = gameObject;
        this.transform = gameObject.transform;

        startPos = transform.position;
        targetPos = startPos;
        startQua = transform.rotation;
        targetQua = startQua;

		groupRotateForCalcOffset = transform.rotation * Vector3.forward;

		skipGroupRotateDir = groupRotate = groupRotateForCalcOffset;

        rotateToFront = true;

        unitObjRender = gameObject.GetComponent<UnitObjRender>();

		texShadowTF = transform.Find("Model/Tex_Shadow");

		// With int arguments Random.Range excludes the upper bound, so rotataSpeed is a whole
		// number from 2 to 7.
		rotataSpeed = UnityEngine.Random.Range (2, 8);

        skipGroupOffset = Vector3.zero;

        isSelfControlDead = false;
    }

	public Vector3 CurrentPos
	{
		get
		{
			return transform.position;
		}
	}

    /// <summary>
    /// Reads 0 until SetData has created the animation logic.
    /// </summary>
    public float DieAnimTime
    {
        get
        {
            if (animLogic != null)
            {
                return animLogic.dieAnimTime;
            }
            else
            {
                return 0;
            }
        }
    }

    public virtual void SetData(eUnitTeam team, string prefabRes, int color)
    {
        this.prefabRes = prefabRes;
        
        // The prefab must have a Model child; it carries the Animator and every component added
        // below.
        Transform model = transform.Find("Model");
        //2016.1.16 数值与美术对应后，不再区分高度，美术在压高度为0的模型下做动作
        //PlayerNew/Model
        model.localPosition = new Vector3(model.localPosition.x, 0, model.localPosition.z);

        animLogic = new UnitObjAnimLogic(model, prefabRes);

		//主角和地方主角的标识色 自己蓝色，敌方红色
		if(unitObjRender != null)
		{
			unitObjRender.SetRender (team == BattleGlobalData.Instance.myTeam);
		}

        isSelfTeam = team == BattleGlobalData.Instance.myTeam;
        // The effect manager type follows a naming convention: prefabRes BattleHero36 gives
        // Hero36EffectMgr, found by Type.GetType and reused if the Model already has that
        // component.
        string className = prefabRes.Replace("Battle", string.Empty);
        className += "EffectMgr";

        Type t = Type.GetType(className);
        if (t != null)
        {
            //AddComponent在hotUpdate下实例化的对象 和 unityEditor下的 addComponent错位情况。以前一直用的是AddComponet方式，后来发现AddComponent和GetComponent时通过
            //type.fullName类型在hotUpdate下找不到时，呢么就需要使用Type类型AddComponent和GetComponent。
            unitEffectMgr = model.gameObject.GetComponent(t) as UnitEffectMgrBase;
            if (unitEffectMgr == null)
            {
                unitEffectMgr = model.gameObject.AddComponent(t) as UnitEffectMgrBase;
            }            
        }
        else if (className.StartsWith("Elite"))
        {
            // For Elite names, Elite is removed from the raw prefab name instead, and that name,
            // still with its Battle prefix and without the EffectMgr suffix, is tried as a type.
            className = prefabRes.Replace("Elite", string.Empty);
            
            t = Type.GetType(className);
            if (t != null)
            {
                unitEffectMgr = model.gameObject.GetComponent(t) as UnitEffectMgrBase;
                if (unitEffectMgr == null)
                {
                    unitEffectMgr = model.gameObject.AddComponent(t) as UnitEffectMgrBase;
                }
            }
        }

        // Falls back to the plain base manager so later calls find a manager even without a
        // type-specific one.
        if (unitEffectMgr == null)
        {
            unitEffectMgr = model.gameObject.GetComponent<UnitEffectMgrBase>();
            if (unitEffectMgr == null)
            {
                unitEffectMgr = model.gameObject.AddComponent<UnitEffectMgrBase>();   
            } 
        }
        unitEffectMgr.Init(transform);

        if (model.gameObject.GetComponent<UnitShadowName>() == null)
        {
            this.UnitShadowName = model.gameObject.AddComponent<UnitShadowName>();
        }
        
        if(this.UnitShadowName != null)
        {
            this.UnitShadowName.Init();
        }   

        // CancelDeadTurnDarkEffect runs on both paths, so a Model reused after a death begins with
        // its living layers and shadow.
        deadControl = model.gameObject.GetComponent<UnitObjDeadEffectControl>();
        if (deadControl == null)
        {
            deadControl = model.gameObject.AddComponent<UnitObjDeadEffectControl>();
            deadControl.CancelDeadTurnDarkEffect();
        }
        else
        {
            deadControl.CancelDeadTurnDarkEffect();
        }
    }

    protected UnitShadowName UnitShadowName = null;
    private Transform texShadowTF;
    private bool isTeleportObj;//瞬移

    public virtual void OnUpdate(float delta, float lerpPassTime)
    {
        if (transform != null)
        {
            //在重新计算偏移量后，移动一小段时间后，在重新计算
            skipGroupPosMoveTime -= delta;

            bool quaLookRoate = false;
            float d1 = 0f;
            
            // Outside the pre-attack walk, position follows group targets; inside it, the unit
            // walks its own straight line.
            if (isInDelayAttackMoveState == false)
            {
                if (targetPos != transform.position && !groupStop)
                {
                    // Example: moveSpeed 2 and delta 0.05 give a 0.1 step. If start and target are
                    // farther apart than that, the unit is placed one step from startPos toward
                    // the target; otherwise it snaps to the target.
                    float dis = delta * moveSpeed;
                    float lastDis = (startPos - targetPos).magnitude;
                    if (lastDis > dis)
                    {
                        d1 = Vector3.Angle(targetPos - startPos, groupRotate);
                        transform.position = startPos + (targetPos - startPos).normalized * moveSpeed * delta;
                        if (d1 >= degreeChangeLimit && lastDis > dis && skipGroupPosMoveTime <= 0)
                        {
                        } 
                    }
                    else
                    {
                        transform.position = targetPos;
                    }
                }
                else if (groupStop)
                {
                    transform.position = targetPos;
                }

                // While the skip timer runs, the offset captured by SetSkipGroupRotate overrides
                // the stepped position, so the unit rides along with the group's latest position.
                if (skipGroupPosMoveTime > 0)
                {
                    transform.position = lastGroupWorldPos + skipGroupOffset;
                }

                //没有偏移量才重置 2015-12-24
                if (this.localPosOffset == Vector3.zero)
                    transform.position = lastGroupWorldPos;

                if (isTeleportObj)
                {
                    //指挥火箭兵移动
                    transform.position = targetPos;
                }
            }
            else
            {
                float curDelta = delta;
                //limit
                if (delayAttackMoveCurTime + delta >= delayAttackMoveTotalTime)
                {
                    // The last step is clipped so the walk covers exactly the offset. Example: 0.5
                    // s total, 0.45 s elapsed and delta 0.1 use only 0.05 s.
                    curDelta = delayAttackMoveTotalTime - delayAttackMoveCurTime;
                    isInDelayAttackMoveState = false;

                    //最后还原回来
                    SetAnim(UnitState.Idle, delayAttackSubState, false);

                    //让单位朝向进攻目标
                    startQua = transform.rotation;
                    targetQua = Quaternion.LookRotation(delayAttackTargetPos - this.CurrentPos, Vector3.up);
                }

                delayAttackMoveCurTime += curDelta;
                transform.position += delayAttackMoveDir * delayAttackMoveSpeed * curDelta;
                // Recording the offset from the group keeps the unit where it walked once the
                // skip-timer branch takes over again.
                skipGroupOffset = transform.position - lastGroupWorldPos;
            }

            // stopRotate, set when the group heading is zero, leaves the rotation where it is.
            if (stopRotate == true)
            {
            }
            else if (rotateToFront)
            {
                if (quaLookRoate == false)
                {
                    // Rotation is always lerped from startQua, captured when the target changed,
                    // with lerpPassTime as progress, and Lerp clamps t at 1. Example: with
                    // rotataSpeed 5, lerpPassTime 0.1 is halfway and 0.2 is done.
                    transform.rotation = Quaternion.Lerp(startQua, targetQua, lerpPassTime * rotataSpeed * (FastRotate ? RotateRate : 1));
                }
                else
                {
                    transform.rotation = Quaternion.LookRotation(targetPos - startPos);
                }
            }
            else
            {
				transform.rotation = Quaternion.Lerp(startQua, targetQua, lerpPassTime * 2 * (FastRotate ? RotateRate : 1));
            }

            // Whenever the shadow sprite leaves the ground, it is put back at y 0 under the unit
            // and its alpha is eased toward a fixed value.
            if (texShadowTF != null)
            {
                if (texShadowTF.position.y != 0)
                {
                    SpriteRenderer spriteDecal = texShadowTF.GetComponent<SpriteRenderer>();
                    if (spriteDecal != null)
                    {
                        Color srcColor = spriteDecal.color;
                        Color targetColor = srcColor;
                        targetColor.a = 0.28627452f;

                        texShadowTF.GetComponent<SpriteRenderer>().color = Color.Lerp(spriteDecal.color, targetColor, lerpPassTime);
                    }
                    //传送兵 ，的Y层偏移，下突然上去的间隙有阴影。隐藏或者直接放到0位置
                    texShadowTF.position = new Vector3(transform.position.x, 0, transform.position.z);
                }
            }


            //nowDelay>0就放攻击特效
            if (nowDelay > 0)
            {
                // Counts down the delay that PlayStartEffect copied from attackAnimDelay;
                // PlayEffect fires on the frame it drops below zero.
                nowDelay -= delta;
                //放特效出来
                if (nowDelay < 0)
                {
                    PlayEffect();
                }
            }
        }

        if (animLogic != null)
        {
            animLogic.OnUpdate(delta);
        }

        if (isSelfControlDead)
        {
            // Not clamped: the value keeps falling below zero once DieAnimTime has passed.
            SelfControlDeadTime -= delta;
        }
    }

    public float SelfControlDeadTime
    {
        get;
        private set;
    }

    const float skipGroupSetTime = 10000;
    public virtual void SetRotateWithGroup(Vector3 rotate)
    {
        // During the pre-attack walk the group heading is ignored, so the unit keeps facing its
        // walk direction.
        if (isInDelayAttackMoveState)
        {
            return;
        }

        // A zero heading means the group has no direction: rotation stops and no offsets change.
        if (rotate != Vector3.zero)
        {
            stopRotate = false;
            startQua = transform.rotation;
            targetQua = Quaternion.LookRotation(rotate, Vector3.up);

            //弯道等重新计算朝向展示
            if (skipGroupPosMoveTime <= 0)
            {
                float d = Vector3.Angle(skipGroupRotateDir, rotate);
                if (d > 10)
                {
                    // Example: a 30 degree turn starts a 30 / 10 + 1 = 4 s skip, during which the
                    // unit holds its offset from the group instead of swinging to a new formation
                    // slot.
                    SetSkipGroupRotate(d / 10 + 1);
                }
                else
                {
                    skipGroupRotateDir = rotate;
                }
            }
        }
        else
        {
            stopRotate = true;
            return;
        }

        rotateToFront = true;

        // groupRotateForCalcOffset only follows headings that differ by more than
        // changeCalcDegreeLimit, or any heading while skipping, so small wobbles do not reshuffle
        // formation offsets.
        float tempD = Vector3.Angle(groupRotateForCalcOffset, rotate);

        if (tempD > changeCalcDegreeLimit || skipGroupPosMoveTime > 0)
        {
            groupRotateForCalcOffset = rotate;
        }

        // Unity's Vector3 equality is approximate, so headings that are nearly the same count as
        // repeats and keep lowering the limit.
        if (rotate == groupRotate)
        {
			changeCalcDegreeLimit--;
		}
		else
		{
			changeCalcDegreeLimit = 15;
		}

        groupRotate = rotate;
    }

    public void SetTargetPos(Vector3 groupWorldPos)
    {
        stopRotate = false;

        // An unchanged group position means the group stopped; the target becomes the current
        // position, and OnUpdate snaps there.
        if (lastGroupWorldPos == groupWorldPos)
        {
            groupStop = true;
            targetPos = transform.position;
        }
        else
        {
            groupStop = false;
            // While skipping, the unit moves by the group's own displacement and so keeps its
            // current offset.
            if (skipGroupPosMoveTime > 0)
            {
                startPos = transform.position;
				targetPos = transform.position + (groupWorldPos - lastGroupWorldPos);
                // The speed is the length of the heading vector, so the magnitude of that vector
                // sets how fast units move.
                moveSpeed = groupRotateForCalcOffset.magnitude;
            }
            else
            {
                Quaternion rotate = groupRotateForCalcOffset == Vector3.zero ? Quaternion.identity : Quaternion.LookRotation(groupRotateForCalcOffset, Vector3.up);
                Vector3 localOffset = rotate * localPosOffset;

                if (rotateToFront)
                {
                    Quaternion rotate2 = groupRotate == Vector3.zero ? Quaternion.identity : Quaternion.LookRotation(groupRotate, Vector3.up);
                    Vector3 localOffset2 = rotate2 * localPosOffset;

					// Example: at 15 only the offset rotated by groupRotateForCalcOffset counts;
					// at 5 it is 5/15 of that plus 10/15 of the offset rotated by groupRotate.
					localOffset = localOffset * changeCalcDegreeLimit / 15 + localOffset2 * (15 - changeCalcDegreeLimit) / 15;
                }

                startPos = transform.position;
                targetPos = groupWorldPos + localOffset;
                moveSpeed = groupRotateForCalcOffset.magnitude;
            }
        }

        // Stored after use so the next call can detect a stop and take the group's displacement.
        lastGroupWorldPos = groupWorldPos;
    }

    public virtual void SetUnitRotate(Vector3 rotate)
    {
        // Facing a chosen direction turns off rotateToFront, which drops the offset blend in
        // SetTargetPos and uses the fixed lerp factor of 2; the unit is held where it stands.
        rotateToFront = false;
        startQua = transform.rotation;
        targetQua = rotate == Vector3.zero ? Quaternion.identity : Quaternion.LookRotation(rotate, Vector3.up);
        targetPos = transform.position;
    }

    private int delayAttackSubState;
    private float delayAttackMoveSpeed;
    private int attackTargetId;
    private float delayAttackMoveCurTime;
    private float delayAttackMoveTotalTime;
    private Vector3 delayAttackMoveDir;
    public bool isInDelayAttackMoveState = false;
    public Vector3 delayAttackMovePos;
    private Vector3 delayAttackTargetPos;

    public virtual void SetAnim(int action, int subState, bool frameRandom, float attackAnimDelay = 0)
	{
        if (unitEffectMgr != null)
        {
            unitEffectMgr.SetAnimSubState(action, subState);
            if (action != UnitState.Attack)
            {
                unitEffectMgr.ShowThrowWeapon();
            }
            else
            {
                // An attack starts a 5 s skip, so the unit keeps its place relative to the group
                // while it turns to its target.
                skipGroupRotateDir = targetQua * Vector3.forward;
                SetSkipGroupRotate(5);
            }

            if (prefabRes == "BattleHero36" && action == UnitState.Attack && subState == 2)
            {
                //指挥火箭兵瞬移  2015-12-3
                isTeleportObj = true;
            }
            else
            {
                isTeleportObj = false;
            }

            if (action == UnitState.GroupAttackMove)
            {
                SetSkipGroupRotate(5);
            }

            if(action == UnitState.Death)
            {
                //播放死亡随机朝向动作
                Vector3 ea = transform.eulerAngles;
                // With int arguments the extra yaw falls between -90 and 89 degrees.
                ea.y += UnityEngine.Random.Range(-90, 90);
                transform.eulerAngles = ea;

                this.PlayDeadEffect();

                //死亡时清除特效
                if (unitEffectMgr != null)
                {
                    unitEffectMgr.OnDead();    
                }   
            }
        }

        // Stored so PlayStartEffect can hold the start effect back by the same delay as the attack
        // clip.
        this.attackAnimDelay = attackAnimDelay;

        if (animLogic != null)
		{
			animLogic.SetAnim(action, subState, frameRandom, attackAnimDelay);
		}
    }


    private void SetSkipGroupRotate(float time)
    {
        // A zero group position counts as not yet set, so no skip starts.
        if (lastGroupWorldPos == Vector3.zero) return;

        skipGroupRotateDir = targetQua * Vector3.forward;
        // The timer is only ever extended: a call with 5 during a 10000 skip keeps 10000.
        if (skipGroupPosMoveTime < time)
        {
            skipGroupPosMoveTime = time;
        }

        if (lastGroupWorldPos == Vector3.zero) return;
        skipGroupOffset = transform.position - lastGroupWorldPos;
    }

    /// <summary>
    /// 播放攻击前默认移动
    /// </summary>
    public void PlayClientMoveActionBeforeAttack(int subState, Vector3 offset, float groupMoveSpeed, Vector3 targetPos)
    {
        //设置MoveActiong
        offset.y = 0;
        // Example: offset (3,0,4) at speed 2 walks 5 units in 2.5 s along (0.6,0,0.8); OnUpdate
        // then sets Idle and turns the unit toward targetPos.
        this.isInDelayAttackMoveState = true;
        this.delayAttackSubState = subState;
        this.delayAttackMoveSpeed = groupMoveSpeed;
        this.delayAttackMovePos = this.CurrentPos + offset;
        this.delayAttackMoveDir = offset.normalized;
        this.delayAttackMoveCurTime = 0;
        this.delayAttackMoveTotalTime = offset.magnitude / groupMoveSpeed;
        
        //播放设置动作模式
        SetAnim(UnitState.Move, 0, false);

        //让单位朝向移动方向
        startQua = transform.rotation;

        targetQua = Quaternion.LookRotation(offset, Vector3.up);

        this.delayAttackTargetPos = targetPos;

        // The very long skip stops group updates from pulling the unit back, and the walk branch
        // of OnUpdate keeps skipGroupOffset current so the unit stays where the walk ends.
        this.SetSkipGroupRotate(skipGroupSetTime);

		// A nonzero offset stops OnUpdate from snapping the unit onto the group position after the
		// walk.
		this.localPosOffset = Vector3.one;
    }

    //真正攻击播放的特效
    public void PlayStartEffect(int bulletConfigId)
    {
        if (unitEffectMgr != null)
        {
            // The start effect waits attackAnimDelay: with 0 it plays right below; otherwise
            // OnUpdate fires it. A missing config leaves the previous startEffect in place.
            nowDelay = attackAnimDelay;
        
            BulletConfig bulletConfig = BattleConfigStore.Instance.GetBullectConfig(bulletConfigId);
            if(bulletConfig != null)
            {
                //需求1814 时间0延时问题，
                startEffect = bulletConfig.effectStart;
            }
            else
            {
                GameUtils.LogError("没有获取到BulletConfig， bulletConfigId： " + bulletConfigId);
            }

            //需求500
            if (attackAnimDelay == 0)
                PlayEffect();
        }
    }

    public void PlayEffect()
    {
        unitEffectMgr.AddStartEffect(startEffect);
    }

    public virtual void SetDeath()
    {
    }

    public void PlayDeadEffect()
    {
        // Requires the Model child, which carries the death control created in SetData.
        Transform model = transform.Find("Model");
        if (model == null)
        {
            return;
        }

        if (deadControl != null)
        {
            deadControl.PlayDeadTurnDarkEffect();
        }   
    }

    private bool isSelfControlDead = false;
    private Vector3 selfControlDeadPos;
    public void StartSelfControlDead()
    {
        // Records the death time and position; KeepSelfControlDeadPos can then pin the unit there
        // while OnUpdate counts the time down.
        isSelfControlDead = true;
        SelfControlDeadTime = this.DieAnimTime;
        selfControlDeadPos = transform.position;
    }

    public void KeepSelfControlDeadPos()
    {
        transform.position = selfControlDeadPos;
    }

    public virtual void OnAddBuff(int buffConfigId)
    {
        
    }

    public virtual void Dispose()
    {
        if (animLogic != null)
        {
            animLogic.Dispose();
            animLogic = null;
        }
        if (unitEffectMgr != null)
        {
            unitEffectMgr.Dispose();
            unitEffectMgr = null;
        }

        // The pool key is the prefab name stored by SetData. Clearing transform afterwards makes
        // OnUpdate skip all its transform work.
        PoolManager.Instance.AddToPool(prefabRes, gameObject);
        gameObject = null;
        transform = null;
        texShadowTF = null;
    }
}
