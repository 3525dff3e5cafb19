/*
 * Moves objects over time in one of two ways: by writing a Transform's local position along a
 * straight line, or by driving a CharacterController. All active moves run from one shared list.
 * Callers take a MoveEntity from the pool with MoveManager.Create, call one SetData overload, then
 * pass it to MoveManager.Add. MoveManager.Update then calls each running entity's OnMove once per
 * call. An entity signals completion through its state flag, and Update returns it to the pool on
 * its next pass. The finish callback runs inside OnMove once the end time is reached.
 */
using System.Collections.Generic;
using UnityEngine;
#region MoveEntity
//移动回调函数
public delegate void MoveCallBack(MoveEntity move_data, object data);

/// <summary>
/// Holds one move's endpoints and timing. OnMove points at the step method that SetData picked, and
/// state stays true until that step reaches the end time or Remove clears it.
/// </summary>
public class MoveEntity : IClear, IDispose
{
    #region private field

    /// <summary>
    /// MoveManager.Update pools an entity as soon as it sees this false, so setting it false is how
    /// a move is cancelled.
    /// </summary>
    public bool state = false;
    //移动目标
    private Transform target;
    //角色移动专用
    private CharacterController character;
    //移动回调
    private MoveCallBack callBack;
    //回调数据
    private object data;
    //起点
    private Vector3 startPos;
    //终点
    private Vector3 endPos;
    //移动方向
    private Vector3 direction;
    //总距离
    private float distance;
    //开始时间
    private float startTime;
    //结束时间 
    private float endTime;

    #endregion

    #region 移动Update函数


    public delegate void CallBack();

    /// <summary>
    /// Step method chosen by SetData: Move for a Transform, CSMove or CMove for a
    /// CharacterController. Clear sets it to null.
    /// </summary>
    public CallBack OnMove;
    #endregion

    #region 构造函数

    public MoveEntity()
    {

    }
    #endregion

    #region 设置数据

    /// <summary>
    /// Timing uses Time.realtimeSinceStartup, so the move runs on real time regardless of
    /// timeScale. Here direction points from end back to start, which is why Move subtracts it. For
    /// start (0,0,0), end (4,0,0) and time 2, direction is (-1,0,0) and distance is 4.
    /// </summary>
    public void SetData(Transform target, Vector3 startPos, Vector3 endPos, float time, MoveCallBack callBack, object data)
    {
        this.target = target;
        this.startPos = startPos;
        this.endPos = endPos;
        this.callBack = callBack;
        this.data = data;
        Vector3 sub = startPos - endPos;
        this.direction = sub.normalized;
        this.distance = sub.magnitude;
        startTime = Time.realtimeSinceStartup;
        endTime = startTime + time;

        OnMove = Move;
        state = true;

    }
    /// <summary>
    /// Unlike the Transform overload, direction points from start to end and is scaled into a
    /// velocity. For start (0,0,0), end (6,0,0) and time 3 it becomes (2,0,0) units per second.
    /// isSimpleMove picks CSMove (SimpleMove) over CMove (Move).
    /// </summary>
    public void SetData(CharacterController character, Vector3 startPos, Vector3 endPos, float time, bool isSimpleMove, MoveCallBack callBack, object data)
    {
        this.character = character;
        this.startPos = startPos;
        this.endPos = endPos;
        this.callBack = callBack;
        this.data = data;
        Vector3 sub = endPos - startPos;
        this.direction = sub.normalized;
        this.distance = sub.magnitude;
        direction *= distance / time;
        startTime = Time.realtimeSinceStartup;
        endTime = startTime + time;

        if (isSimpleMove)
            OnMove = CSMove;
        else
            OnMove = CMove;
        state = true;

    }
    #endregion

    #region IClear接口
    /// <summary>
    /// Drops every reference so a pooled entity holds nothing. Positions and times are left in
    /// place because SetData overwrites them.
    /// </summary>
    public void Clear()
    {
        target = null;
        character = null;
        callBack = null;
        data = null;
        OnMove = null;
        state = false;
    }

    #endregion

    #region IDisposable接口
    public void Dispose()
    {

    }

    #endregion

    #region 移动函数

    void Move()
    {
        float t = Time.realtimeSinceStartup;
        if (t < endTime)
        {
            // Linear interpolation: with start time 10, end time 12 and distance 4, a call at time
            // 11 gives d = 2, halfway. Once the end time passes, the target is set exactly to
            // endPos before the callback runs. With a time of 0, the first call jumps straight to
            // endPos.
            float d = (t - startTime) / (endTime - startTime) * distance;
            target.localPosition = startPos - direction * d;
            state = true;
        }
        else
        {//移动结束
            target.localPosition = endPos;
            state = false;
            if (callBack != null)
            {
                callBack(this, data);
            }
        }
    }
	/// <summary>
	/// 角色铺图移动(3d)
	/// </summary>
    void CMove()
    {
        // Returning here leaves state true, so the entity stays in the list and logs again on
        // every Update.
        if (character.gameObject == null)
        {
            GameUtils.LogError("character.gameObject == null");
            return;
        }
        if (Time.realtimeSinceStartup < endTime)
        {
            // Move takes a displacement, so the per-second velocity is scaled by this frame's
            // deltaTime. Unlike Move, no final placement at endPos happens.
            character.Move(direction * Time.deltaTime);
            state = true;
        }
        else
        {//移动结束
            state = false;
            if (callBack != null)
            {
                callBack(this, data);
            }
        }
    }
	/// <summary>
	/// 角色铺图移动(2d)
	/// </summary>
    void CSMove()
    {
        if (character.gameObject == null)
        {
            GameUtils.LogError("character.gameObject == null");
            return;
        }
        if (Time.realtimeSinceStartup < endTime)
        {
            // SimpleMove takes a velocity in units per second and applies gravity itself, so no
            // deltaTime scaling is applied here.
            character.SimpleMove(direction);
            state = true;
        }
        else
        {//移动结束
            state = false;
            if (callBack != null)
            {
                callBack(this, data);
            }
        }
    }
    #endregion



}
#endregion

#region MoveManager
/// <summary>
/// Moves advance only when Update is called.
/// </summary>
public class MoveManager
{
    #region Instance
    public static readonly MoveManager Instance = new MoveManager();
    #endregion

    #region 字段

    private List<MoveEntity> moveList;
    private Pool<MoveEntity> pool;
    #endregion
    #region 构造函数

    public MoveManager()
    {
        moveList = new List<MoveEntity>();
        pool = new Pool<MoveEntity>();

    }
    #endregion


    #region 公共方法

    public void Update()
    {
        MoveEntity data;
        // The index advances only when an entry stays, because RemoveAt shifts the next entry into
        // slot i. An entity that finishes inside OnMove keeps its slot until the next Update sees
        // state false.
        for (int i = 0; i < moveList.Count;)
        {
            data = moveList[i];
            if (!data.state)
            {//移动结束
                moveList.RemoveAt(i);
                pool.Add(data);
            }
            else
            {//移动中
                data.OnMove();
                i++;
            }
        }
    }




    /// <summary>
    /// Only fetches from the pool. The entity does nothing until SetData and Add are called.
    /// </summary>
    public MoveEntity Create()
    {
        return pool.Get();
    }

    /// <summary>
    /// No duplicate check: an entity added twice is stepped twice per Update.
    /// </summary>
    public void Add(MoveEntity data)
    {
        moveList.Add(data);
    }

    /// <summary>
    /// 移除移动数据
    /// </summary>
    /// <param name="data"></param>
    public void Remove(MoveEntity data)
    {
        // Only marks the entity finished. It stays in the list until the next Update pools it, and
        // its callback is not called.
        if (data != null)
            data.state = false;
    }

    /// <summary>
    /// 清理对象
    /// </summary>
    public void Clear()
    {
        // Pools every entity whatever its state, without calling any callbacks.
        int count = moveList.Count;
        for (int i = 0; i < count; i++)
        {
            pool.Add(moveList[i]);
        }
        moveList.Clear();
    }
    #endregion
}
#endregion
