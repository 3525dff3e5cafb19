/*
 * Drives forced movement of its owner, apart from normal walking. It supports a timed dash to a
 * point with an optional jump arc and easing, an endless straight move at fixed speed, a charge
 * out and back, a rise into the air, and a chain of dashes toward successive targets. Each Start
 * call sets a flag plus timing and speed fields that all modes share (passTime, allTime,
 * startTime, speed, MinSpeed, MaxSpeed, lastSpeed). OnUpdate, called every tick, checks each flag
 * in turn, moves owner.Position and sends a move message. Starting one mode while another runs
 * overwrites its timing; StopMove clears every flag.
 */
using UnityEngine;
using System;
/// <summary>
/// 单位额外位移管理器
/// </summary>
public class UnitExtraMoveMgr
{
    UnitBase owner;
    /// <summary>
    /// 是否有位移追加
    /// </summary>
    bool isMove;
    /// <summary>
    /// 速度
    /// </summary>
    FixedMath.Vector2F dir;
    /// <summary>
    /// Distance per second along dir. In the eased profiles it is recomputed each tick as the
    /// average of the previous and current instantaneous speed.
    /// </summary>
    float speed;
    /// <summary>
    /// 全部时间
    /// </summary>
    float allTime;
    /// <summary>
    /// 开始计算位移的时间
    /// </summary>
    float startTime;
    /// <summary>
    /// 已经经过的时间
    /// </summary>
    float passTime;
    /// <summary>
    /// 跳跃高度
    /// </summary>
    float highJump;
    /// <summary>
    /// ease速度倍率
    /// </summary>
    float timeRate;
    /// <summary>
    /// 已经计算的的时间
    /// </summary>
    float hasCalcTime;

    /// <summary>
    /// 跳跃的Y方向速度
    /// </summary>
    float ySpeedJump;
    /// <summary>
    /// 跳跃的Y方向加速度
    /// </summary>
    float yAccJump;
    /// <summary>
    /// 目标点
    /// </summary>
    FixedMath.Vector2F endPoint;

    /// <summary>
    /// 当前高度
    /// </summary>
    float curHightJump;

    /// <summary>
    /// Target height for StartFly; IsInTheAir and FlyCurrentHigh read it, and only StartFly sets
    /// it.
    /// </summary>
    private float FlyHigh;
    /// <summary>
    /// Counts the extra dashes done in three-times mode. OnUpdate stops that mode once this reaches
    /// 3 and the third extra dash has run its time.
    /// </summary>
    private int MoveTimes;
    /// <summary>
    /// The MoveTimes value last seen by GetLastAttackTime, so that call reports each new dash once.
    /// </summary>
    private int LastMoveTimes;
    /// <summary>
    /// Length of each redirected dash in the three-dash chain.
    /// </summary>
    private float dis;
    private TargetType nowTargetType;
    /// <summary>
    /// Id of the target most recently dashed at, passed to the target search so that a different
    /// target is preferred.
    /// </summary>
    private int lastAttackID;

    /// <summary>
    /// Top of the speed profile; with an average speed of 10 and rate 0.7, MinSpeed and MaxSpeed
    /// come to 3 and 17.
    /// </summary>
    private float MaxSpeed;
    private float MinSpeed;
    /// <summary>
    /// Instantaneous speed at the previous tick, averaged with the new one to get the step speed.
    /// </summary>
    private float lastSpeed;
    /// <summary>
    /// Length of the moving phase, allTime minus startTime; the ramps are fractions of it.
    /// </summary>
    private float RunTime;
    /// <summary>
    /// True while the speed ramps up; it turns false once MaxSpeed is reached, and the speed then
    /// ramps down.
    /// </summary>
    private bool AddSpeedState;
    /// <summary>
    /// Heights the charge moves between: start to end on the way out and end to start on the way
    /// back.
    /// </summary>
    private float forceMoveStartHeight;
    private float forceMoveEndHeight;
    /// <summary>
    /// Class 构造函数
    /// </summary>
    public UnitExtraMoveMgr(UnitBase owner)
    {
        this.owner = owner;
    }


    /// <summary>
    /// Moveable 
    /// </summary>
    public bool IsMoveToPoint
    {
        get
        {
            return isMove;
        }
    }
    /// <summary>
    /// Moveable 冲锋移动
    /// </summary>
    public bool IsMoveFrontAndBack { get; set; }
    /// <summary>
    /// 冲锋移动
    /// </summary>
    public bool IsInMoveFrontState { get; set; }

    /// <summary>
    /// 飞行移动
    /// </summary>
    public bool IsFlyMove { get; set; }

    public bool isFindTargetToMoveThreeTimes { get; set; }

    /// <summary>
    /// Moveable 是否已经被强制位移了
    /// </summary>
    /// <returns></returns>
    public bool IsBeForcedMove()
    {
        // Flying (IsFlyMove) is not counted as forced movement here.
        if (IsMoveFrontAndBack || IsInMoveFrontState || isFindTargetToMoveThreeTimes || IsMoveToPoint)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 开始位移
    /// </summary>
    public void StartMove(FixedMath.Vector2F direction, float allTime, float startTime, float highJumIn, float easeRate)
    {
        // direction is the whole displacement: the owner ends at its start position plus direction
        // after allTime, and does not move before startTime.
        this.allTime = allTime;
        this.startTime = startTime;
        this.highJump = highJumIn;
        this.timeRate = easeRate;
        // 跳跃公式
        if (highJumIn > 0)
        {

            // The arc rises and falls over the moving time, with its peak halfway. Acceleration is
            // 2h/T² and the initial upward speed is that times T, so height reaches h at T. For
            // example, 0.93 s total, 0.4 s start and height 25 give T = 0.265, acceleration about
            // 712 and initial speed about 189.
            float movetime = allTime - startTime;
            float MaxhighJumIn = movetime / 2;
            yAccJump = 2f * highJumIn / (MaxhighJumIn * MaxhighJumIn);
            ySpeedJump = yAccJump * MaxhighJumIn;
            curHightJump = 0;
        }
        else
        {
            curHightJump = 0;
            ySpeedJump = 0f;
        }
        // 先初始化成匀速
        speed = (float)direction.Magnitude / (allTime - startTime);
        // Ease 3 ramps between 30% and 170% of the average speed; an average of 60 gives 18 to
        // 102.
        if (easeRate == 3)
        {
            AddSpeedState = true;
            RunTime = allTime - startTime;
            MinSpeed = speed - speed * 0.7f;
            lastSpeed = MinSpeed;
            MaxSpeed = speed + speed * 0.7f;
            passTime = 0;
            MoveTimes = 0;
            LastMoveTimes = MoveTimes;
        }
        endPoint = owner.Position + direction;
        hasCalcTime = 0f;
        passTime = 0.0f;
        // Normalised so that speed times time gives distance.
        dir = direction.Normalized;
        this.isMove = true;
    }
    public bool StartFly(float allTime, float FlyHigh)
    {
        this.FlyHigh = FlyHigh;
        this.allTime = allTime;
        this.IsFlyMove = true;
        // passTime is not reset here, so the result depends on where the shared timer stands from
        // an earlier mode.
        return passTime >= allTime;
    }
    public bool IsInTheAir()
    {
        bool rst = false;
        if(FlyHigh > 0)
        {
            rst = true;
        }
        if(curHightJump > 0)
        {
            rst = true;
        }
        return rst;
    }
    /// <summary>
    /// Endless straight move: allTime is float.MaxValue, so only StopMove ends it. dir is kept as
    /// given, so its length scales the speed, and endPoint is left as it was.
    /// </summary>
    public void StartMove(FixedMath.Vector2F dir, float speed)
    {
        this.dir = dir;
        this.speed = speed;
        allTime = float.MaxValue;
        startTime = 0f;
        timeRate = 0f;
        highJump = 0f;
        curHightJump = 0f;
        this.isMove = true;
    }
    /// <summary>
    /// 开始向前冲并且返回
    /// </summary>
    public void StartMoveFrontAndBack(FixedMath.Vector2F dir, float dis, float time, bool isAddSpeed = false, float startHeight = 0, float endHeight = 0)
    {
        this.dir = dir.Normalized;
        // Each leg takes time / 2 at an average of dis / (time / 2); for example, dis 50 and time
        // 1 give two 0.5 s legs at 100 per second.
        this.speed = dis / (time / 2);
        IsMoveFrontAndBack = true;
        IsInMoveFrontState = true;
        startTime = 0;
        allTime = (time / 2);
        endPoint = owner.Position + dir;
        passTime = 0f;
        forceMoveStartHeight = startHeight;
        forceMoveEndHeight = endHeight;
        if (isAddSpeed)
        {
            AddSpeedState = true;
            RunTime = allTime - startTime;
            MinSpeed = speed - speed * 0.7f;
            lastSpeed = MinSpeed;
            MaxSpeed = speed + speed * 0.7f;
            passTime = 0;
            MoveTimes = 0;
            LastMoveTimes = MoveTimes;
        }
    }

    /// <summary>
    /// 开始追加至少冲击目标后的三次冲击
    /// </summary>
    public void StartThreeTimesMove(FixedMath.Vector2F dir, float dis, float time, TargetType nowTargetType, float startTime, float SpeedRate)
    {
        // The first dash follows dir, whose length should be dis, over time seconds after
        // startTime. The speed swings by SpeedRate around dis / time, and the current target is
        // recorded as the one to avoid next.
        AddSpeedState = true;
        this.dir = dir;
        this.dis = dis;
        this.startTime = startTime;
        allTime = time;
        speed = dis / allTime;
        RunTime = allTime - startTime;
        MinSpeed = speed - speed * SpeedRate;
        lastSpeed = MinSpeed;
        MaxSpeed = speed + speed * SpeedRate;
        passTime = 0;
        MoveTimes = 0;
        LastMoveTimes = MoveTimes;
        endPoint = owner.Position + dir;
        if(owner.Target != null)
        {
            lastAttackID = owner.Target.Id;
        }
        this.nowTargetType = nowTargetType;
        isFindTargetToMoveThreeTimes = true;
    }
    /// <summary>
    /// 查找其他攻击目标
    /// </summary>
    public FixedMath.Vector2F FindOtherTargetDir(float dis, TargetType nowTargetType, int LastTargetId)
    {
        if (owner != null) {
            // Returns a vector of length dis toward the chosen target and records it as the last
            // one hit; with no target found it returns zero, and the next dash then stays in
            // place.
            UnitBase unit = owner.TargetFindingMgr.FindPrioritizeDifferentTargetl(owner, nowTargetType,LastTargetId, dis);
            if (unit != null)
            {
                lastAttackID = unit.Id;
                FixedMath.Vector2F OtherNewDir = (unit.Position - owner.Position).Normalized * dis;
                return OtherNewDir;
            }
        }
        return FixedMath.Vector2F.Zero;
    }
    /// <summary>
    /// 更新
    /// </summary>
    public void OnUpdate(float delta)
    {
        if (isMove == true)
        {
            

            // When the time is up the owner snaps to endPoint, and a final message is sent with
            // zero height. The return also skips every other mode for this tick.
            if (passTime >= allTime)
            {
                isMove = false;
                owner.Position = endPoint;
                owner.BattleMsgMgr.UnitMoveMsg(owner.Id, dir, owner.Position, 0f, 0);
                return;
            }
            else if (passTime >= startTime)
            {
                float logicDelta = delta;
                // 加速计算
                if (timeRate == 2)
                {
                    float totalTime = allTime - startTime;
                    float costTime = passTime - startTime;
                    float rate = costTime / totalTime;
                    rate = rate > 1 ? 1 : rate;
                    float result = (float)Math.Sqrt(rate) * totalTime;
                    logicDelta = result - hasCalcTime;
                    ShareUtils.Log("delta= " + delta + " logicDelta =" + logicDelta);
                    hasCalcTime = result;
                }
                // 拖尾加速计算
                if(timeRate == 3)
                {
                    // The speed rises linearly from MinSpeed to MaxSpeed over the first two thirds
                    // of RunTime, then falls back over the last third. For example, Min 18, Max
                    // 102 and RunTime 0.6 give an instantaneous speed of 60 at 0.2 s.
                    if (AddSpeedState)
                    {
                        
                        speed = ((MaxSpeed - MinSpeed) * (passTime - startTime) / (RunTime * 2 / 3) + MinSpeed + lastSpeed) / 2;
                        // Once the ramp would pass MaxSpeed it is clamped there, and the speed
                        // starts falling.
                        if((MaxSpeed - MinSpeed) * (passTime - startTime) / (RunTime * 2 / 3) + MinSpeed > MaxSpeed)
                        {
                            speed = (MaxSpeed + lastSpeed) / 2;
                            lastSpeed = MaxSpeed;
                            AddSpeedState = false;
                        }
                        else
                        {
                            lastSpeed = (MaxSpeed - MinSpeed) * (passTime - startTime) / (RunTime * 2 / 3) + MinSpeed;
                        }
                    }
                    else
                    {
                        speed = (MaxSpeed - (MaxSpeed - MinSpeed) * (passTime - startTime - RunTime * 2 / 3) / (RunTime * 1 / 3) + lastSpeed) / 2;
                        lastSpeed = (MaxSpeed - (MaxSpeed - MinSpeed) * (passTime - startTime - RunTime * 2 / 3) / (RunTime * 1 / 3));
                    }
                }

                // The step uses the eased logicDelta, but the timer below advances by the real
                // delta.
                owner.Position = owner.Position + dir * speed * logicDelta;
                owner.BattleMsgMgr.UnitMoveMsg(owner.Id, dir, owner.Position, GetCurrentHigh(logicDelta), 1);
            }
            passTime += delta;
        }

        if (IsMoveFrontAndBack == true)
        {
            // Clips the last step so passTime lands exactly on allTime: with allTime 0.5 and
            // passTime 0.48, a 0.033 s tick moves for 0.02 s.
            float logicDelta = delta <= allTime - passTime ? delta : allTime - passTime;
            // The same direction is reversed for the return leg.
            FixedMath.Vector2F tempDir = dir * (IsInMoveFrontState ? 1 : -1);
            if (AddSpeedState)
            {
                speed = ((MaxSpeed - MinSpeed) * (passTime - startTime) / (RunTime * 2 / 3) + MinSpeed + lastSpeed) / 2;
                if ((MaxSpeed - MinSpeed) * (passTime - startTime) / (RunTime * 2 / 3) + MinSpeed > MaxSpeed)
                {
                    speed = (MaxSpeed + lastSpeed) / 2;
                    lastSpeed = MaxSpeed;
                    AddSpeedState = false;
                }
                else
                {
                    lastSpeed = (MaxSpeed - MinSpeed) * (passTime - startTime) / (RunTime * 2 / 3) + MinSpeed;
                }
            }
            else
            {
                speed = (MaxSpeed - (MaxSpeed - MinSpeed) * (passTime - startTime - RunTime * 2 / 3) / (RunTime * 1 / 3) + lastSpeed) / 2;
                lastSpeed = (MaxSpeed - (MaxSpeed - MinSpeed) * (passTime - startTime - RunTime * 2 / 3) / (RunTime * 1 / 3));
            }
            owner.Position = owner.Position + tempDir * speed * logicDelta;
            float heigh = 0;
            if (IsInMoveFrontState)
            {
                heigh = forceMoveStartHeight + (forceMoveEndHeight - forceMoveStartHeight) * passTime / allTime;
            }
            else
            {
                heigh = forceMoveEndHeight + (forceMoveStartHeight - forceMoveEndHeight) * passTime / allTime;
            }
            owner.BattleMsgMgr.UnitMoveMsg(owner.Id, tempDir, owner.Position, heigh, 1);
            passTime += logicDelta;
            // At the end of the outward leg the timer and the speed ramp restart for the return;
            // after the return leg the charge ends.
            if (passTime >= allTime)
            {
                if (IsInMoveFrontState)
                {
                    passTime = 0.0f;
                    AddSpeedState = true;
                    lastSpeed = MinSpeed;
                    IsInMoveFrontState = false;
                }
                else
                {
                    IsMoveFrontAndBack = false;
                }
            }
        }

        // Flying changes only the height, which rises linearly to FlyHigh over allTime; the
        // message still goes out on the tick the mode ends.
        if(IsFlyMove == true)
        {
            if (passTime >= allTime)
            {
                IsFlyMove = false;
            }

            owner.BattleMsgMgr.UnitMoveMsg(owner.Id, FixedMath.Vector2F.Zero, owner.Position, FlyCurrentHigh(), 1);
            passTime += delta;
        }

        if (isFindTargetToMoveThreeTimes == true)
        {
            // After three redirects the mode ends once the third redirected dash has run its time.
            // A dash that runs out of time starts a new one at once, without moving in that tick.
            if (MoveTimes < 3 || passTime < allTime)
            {
                if (passTime >= allTime)
                    {
                    MoveTimes += 1;
                    passTime = 0;
                    // The new dash keeps the same length, startTime and speed profile, and waits
                    // startTime again before moving.
                    dir = FindOtherTargetDir(dis, nowTargetType, lastAttackID);
                    owner.BattleMsgMgr.UnitMoveMsg(owner.Id, dir.Normalized, owner.Position, 0, 1);
                    endPoint = owner.Position + dir;
                    lastSpeed = MinSpeed;
                    AddSpeedState = true;
                    return;
                }
                else if (passTime >= startTime)
                {
                    if (AddSpeedState)
                    {
                        // Here the speed ramps up over the first half of RunTime and down over the
                        // second half, unlike the two-thirds and one-third split above; with
                        // allTime 1 and startTime 0.4, each half lasts 0.3 s.
                        speed = ((MaxSpeed - MinSpeed) * (passTime - startTime) / (RunTime / 2) + MinSpeed + lastSpeed) / 2;
                        if ((MaxSpeed - MinSpeed) * (passTime - startTime) / (RunTime / 2) + MinSpeed > MaxSpeed)
                        {
                            speed = (MaxSpeed + lastSpeed) / 2;
                            lastSpeed = MaxSpeed;
                            AddSpeedState = false;
                        }
                        else
                        {
                            lastSpeed = (MaxSpeed - MinSpeed) * (passTime - startTime) / (RunTime / 2) + MinSpeed;
                        }
                    }
                    else
                    {
                        speed = (MaxSpeed - (MaxSpeed - MinSpeed) * (passTime - startTime - RunTime / 2) / (RunTime / 2) + lastSpeed) / 2;
                        lastSpeed = (MaxSpeed - (MaxSpeed - MinSpeed) * (passTime - startTime - RunTime / 2) / (RunTime / 2));
                    }
                
                    // dir has length dis, so it is normalised before scaling by speed.
                    owner.Position = owner.Position + dir.Normalized * speed * delta;
                    owner.BattleMsgMgr.UnitMoveMsg(owner.Id, dir.Normalized, owner.Position, 0, 1);
                }
                // The timer also advances during the startTime wait before each dash.
                passTime += delta;

            }
            else
            {
                isFindTargetToMoveThreeTimes = false;
            }
        }
    }

    float GetCurrentHigh(float delta)
    {
        // Halves of the acceleration step are applied before and after the position step, which
        // keeps the height on the planned arc; it is clamped to 0 on landing.
        if (highJump > 0)
        {
            ySpeedJump -= delta * yAccJump * 0.5f;
            curHightJump += ySpeedJump * delta;
            ySpeedJump -= delta * yAccJump * 0.5f;
            if (curHightJump < 0)
            {
                curHightJump = 0;
            }
            return curHightJump;
        }
        return 0f;
    }

    float FlyCurrentHigh()
    {
        if (FlyHigh > 0)
        {
            // Linear climb: FlyHigh 10 with passTime 0.3 of an allTime of 0.6 gives 5.
            float flyhigh = FlyHigh * (passTime / allTime);
            return flyhigh;
        }
        return 0f;
    }

    public bool GetLastAttackTime()
    {
        // True once for each change in MoveTimes, that is once after every redirected dash.
        if(LastMoveTimes != MoveTimes)
        {
            LastMoveTimes = MoveTimes;
            return true;
        }
        return false;
    }
    /// <summary>
    /// External 停止所有类型位移状态
    /// </summary>
    public void StopMove()
    {
        // Only the mode flags are cleared; position, speeds, timers and FlyHigh keep their values.
        isMove = false;
        IsMoveFrontAndBack = false;
        IsInMoveFrontState = false;
        IsFlyMove = false;
        isFindTargetToMoveThreeTimes = false;
    }
    public void Dispose()
    {
        owner = null;
    }
}
