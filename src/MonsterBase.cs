/*
 * Drives a map monster's model. It sets Animator bool states for walking, attacking and dying,
 * moves gridTf in a straight timed line, and swaps the idle shadow for the dead one after death.
 * action holds the name of the animator bool this class last set true, and endTime is the realtime
 * at which the current action is due to end. SetData and SetLookDir must come before SetWalk or
 * SetAttack, which read gridTf, worldPos and lookDir. SetMove must run each frame while walking to
 * move the model.
 */
using System;
using UnityEngine;

public class MonsterBase : MonoBehaviour
{
    protected GameObject mGameObject;
    protected Transform mTransform;

    protected Transform modelTf;
    protected SpriteRenderer idleShadow;
    protected SpriteRenderer dieShadow;
    protected SpriteRenderer shadow { get { return idleShadow; } }
    protected MapMonsterData monsterData;
    protected Animator animator;
    protected Transform gridTf;

    /// <summary>
    /// 动画名字
    /// </summary>
    protected string action = string.Empty;

    /// <summary>
    /// Walk timing state set by SetWalk and read by SetMove; times come from
    /// Time.realtimeSinceStartup.
    /// </summary>
    private float startTime;
    private Vector3 startPos;
    private Vector3 direction;
    private float distance;
    private Vector3 worldPos;
    private Quaternion targetQuat;

    /// <summary>
    /// World units per second of real time for a normal walk; attacks walk three times as fast.
    /// </summary>
    private float moveSpeed = 0.15f;
    private Vector3 lookDir;
    /// <summary>
    /// Delay before the shadow swap after death; SetShadow replaces this default.
    /// </summary>
    private float DeadShadowTime = 0.7f;

    public float endTime
    {
        get; set;
    }

    public bool isDie
    {
        get
        {
            // True only while the die state is active; StopAction and Clear reset action, so this
            // becomes false.
            return action.Equals("IsDie");
        }
    }

    protected virtual void Awake()
    {
        mGameObject = gameObject;
        mTransform = transform;

        // Expects a "Model" child with an Animator, and "Tex_Shadow" and "Tex_Shadow_dead"
        // children under it that each have a SpriteRenderer.
        modelTf = transform.Find("Model");
        GameUtils.Reset(modelTf.transform);
        animator = modelTf.GetComponent<Animator>();
        endTime = Time.realtimeSinceStartup + 1f;


        idleShadow= modelTf.Find("Tex_Shadow").GetComponent<SpriteRenderer>();
        dieShadow= modelTf.Find("Tex_Shadow_dead").GetComponent<SpriteRenderer>();
        idleShadow.sortingLayerName = "Default";
        dieShadow.sortingLayerName = "Default";
        SetShadow();
        // monsterData is still null here, so scaling takes effect only once SetData runs.
        SetModelScale();
    }


    public virtual void SetShadow()
    {
        if (idleShadow!=null &&dieShadow!=null)
        {
            // The instance name without "(Clone)" is the key for the shadow lookups: "X(Clone)"
            // becomes "X".
            string name = mGameObject.name.Replace("(Clone)", string.Empty);
            idleShadow.sprite = ShadowContan.GetInstance().GetIdleShadow(name);
            dieShadow.sprite = ShadowContan.GetInstance().GetDieShadow(name);
            DeadShadowTime = ShadowContan.GetInstance().GetDeadShadowChangeTime(name);
            idleShadow.gameObject.SetActive(true);
            dieShadow.gameObject.SetActive(false);
        }

    }

    // 进入视野
    public virtual void SetData(MapMonsterData data, Transform gridTf, Vector3 worldPos)
    {
        monsterData = data;
        this.gridTf = gridTf;
        this.worldPos = worldPos;
        SetModelScale();
    }

    /// <summary>
    /// 设置怪物比例
    /// </summary>
    private void SetModelScale()
    {
        if (modelTf != null && monsterData != null)
        {
            modelTf.transform.localScale = Vector3.one * monsterData.Scale;
        }
    }

    // 停止
    public virtual void StopAction()
    {
        // Turns off the animator bool named in action and empties action; it does nothing if no
        // action is set.
        if (!string.IsNullOrEmpty(action))
        {
            animator.SetBool(action, false);
            action = string.Empty;
        }
    }

    // 攻击
    public virtual void SetAttack()
    {
        action = "IsAttack";
        animator.SetBool(action, true);
        // Faces the direction given by SetLookDir; the attack is given 15 seconds of real time.
        gridTf.localRotation = Quaternion.LookRotation(lookDir, Vector3.up);
        endTime = Time.realtimeSinceStartup + 15f;
    }

    // 进入视野，走向某人
    public virtual void SetWalk(bool isAttack)
    {
        action = "IsWalk";
        animator.SetBool(action, true);

        float speed = moveSpeed;
        Vector3 toV = worldPos;
       
        // An attacking walk stops 0.2 short of the target along lookDir at triple speed. Otherwise
        // the target is moved up to 0.5 at random on x and z.
        if (isAttack)
        {
            speed *= 3;
           toV -= lookDir * 0.2f;
        }
        else
        {
            toV.x += UnityEngine.Random.Range(-0.5f, 0.5f);
            toV.z += UnityEngine.Random.Range(-0.5f, 0.5f);
        }

        startPos = gridTf.position;
        direction = toV - startPos;
        distance = direction.magnitude;
        direction.Normalize();

        targetQuat = Quaternion.LookRotation(direction, Vector3.up);

        startTime = Time.realtimeSinceStartup;


        // Example: a distance of 0.3 at speed 0.15 takes 2 seconds; at attack speed 0.45 it takes
        // about 0.67 seconds.
        endTime = startTime + distance / speed;
    }

    public void SetMove()
    {
        if (action.Equals("IsWalk"))
        {
            // The rotation eases toward targetQuat each frame, while the position is set from
            // elapsed real time.
            gridTf.localRotation = Quaternion.Lerp(gridTf.localRotation, targetQuat, Time.deltaTime * 2f);

            // The fraction of the walk time that has passed, times the total distance: halfway
            // through a 2-second walk of 0.3 gives 0.15.
            float distanceCovered = (Time.realtimeSinceStartup - startTime) / (endTime - startTime) * distance;

            gridTf.position = startPos + direction * distanceCovered;
        }
    }

    /// <summary>
    /// 死亡
    /// </summary>
    public virtual void SetDie()
    {
        // Stops the current state first so that only the die bool stays on; the die state is given
        // 2 seconds.
        StopAction();
        action = "IsDie";
        animator.SetBool(action, true);
        startTime = Time.realtimeSinceStartup;
        endTime = startTime + 2f;
        // Queues a TimerManager callback, passed DeadShadowTime, that hides the idle shadow and
        // shows the dead one if both renderers still exist.
        TimerManager.Instance.Add((value) =>
        {
            if (idleShadow != null && dieShadow != null)
            {
                idleShadow.gameObject.SetActive(false);
                dieShadow.gameObject.SetActive(true);
            }
        }, DeadShadowTime, 1, false);


    }

    public void SetLookDir(Vector3 lookDir)
    {
        this.lookDir = lookDir;
    }

    // 休闲
    public virtual void SetXiuXian()
    {
        StopAction();
    }

    protected virtual void AddAtkEft()
    {
    }

    public virtual void Clear()
    {
        StopAction();
        action = string.Empty;
        endTime = 0f;
        monsterData = null;
        gridTf = null;
    }

    public virtual void Dispose()
    {
        gridTf = null;
        mTransform = null;
        animator = null;
    }
}
