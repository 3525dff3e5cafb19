/*
 * Tracks the two building queues, a free normal queue and a diamond VIP queue, and updates them
 * from server queue DTOs and timer tasks. SetQueue resolves a queue's timer task to its building,
 * fills the matching queue and refreshes that building's tip time. With no task, it clears the
 * queue and, for the VIP queue, keeps the server end time. SentActive sets a flag and a
 * five-second one-shot timer. While the flag is up, the next VIP queue update announces activation
 * if the queue is active; Callback then drops the flag and the timer.
 */
using UnityEngine;
using System.Collections.Generic;
using slg.protocol;

public class BuildQueueDatabase
{
    public BuildQueueData freeQueue;
    public BuildQueueData diamondQueue;

    private bool isSentActive;
    private int timerId = -1;

    public BuildQueueDatabase()
    {
        freeQueue = new BuildQueueData(BuildingQueueType.BUILDING_QUEUE_TYPE_NORMAL);
        diamondQueue = new BuildQueueData(BuildingQueueType.BUILDING_QUEUE_TYPE_VIP);
        isSentActive = false;
        timerId = -1;
    }

    /// <summary>
    /// Cost to finish a building early. The remaining time is endTime minus SysTime minus the free
    /// time allowance; for example, endTime 1000, SysTime 700 and freeTime 60 pass 240 as the
    /// remaining time, together with totalTime, to MathUtils.Time2Diamond.
    /// </summary>
    public int GetBuildQueueAccdDiamond(BuildingData data)
    {
        float freeTime = DatabaseManager.BuildingDatabase.freeTime;
        return MathUtils.Time2Diamond(data.totalTime, data.endTime - DatabaseManager.SysTime - freeTime);
    }

    /// <summary>
    /// Full duration by state. Building uses the current level's time, upgrading uses the next
    /// level's config, and removing divides the current time by BUILDING_REMOVE_DENOMINATOR with
    /// integer division. Any other state, or a missing config, gives 0.
    /// </summary>
    public int GetBuildQueueAllTime(BuildingData data)
    {
        int allTime = 0;
        if (data.config != null)
        {
            BuildingConfig nextConfig = DatabaseManager.BuildingDatabase.GetBuildConfig(data.buildingType, data.level + 1);
            switch (data.state)
            {
                case BuildingState.BUILDING_STATE_BUILDING:
                    allTime = data.config.time;
                    break;
                case BuildingState.BUILDING_STATE_UPGRADING:
                    allTime = nextConfig.time;
                    break;
                case BuildingState.BUILDING_STATE_REMOVING:
                    allTime = data.config.time / UnitHelper.BUILDING_REMOVE_DENOMINATOR;
                    break;
            }
        }
        return allTime;
    }

    /// <summary>
    /// The argument is ignored. Besides the timer firing, SetQueue and Clear call this directly
    /// with 0 to end the activation wait early.
    /// </summary>
    void Callback(int n)
    {
        GameUtils.LogWarning("BuildQueueDatabase Callback");
        isSentActive = false;
        TimerManager.Instance.Remove(ref timerId);
    }

    public void SentActive()
    {
        GameUtils.LogWarning("BuildQueueDatabase SentActive");
        // A 5-second timer that fires once; if no VIP update arrives first, it clears the flag.
        TimerManager.Instance.Add(ref timerId, Callback, 5f, 1, false);
        isSentActive = true;
    }

    public BuildQueueData GetQueue(BuildingQueueType queueType)
    {
        // Any type other than normal maps to the diamond queue.
        return queueType == BuildingQueueType.BUILDING_QUEUE_TYPE_NORMAL ? freeQueue : diamondQueue;
    }

    public void SetQueues(List<BuildingQueueDTO> queues)
    {
        for (int i = 0; i < queues.Count; i++)
        {
            SetQueue(queues[i]);
        }
    }

    public void SetQueue(BuildingQueueDTO queue)
    {
        TimerTaskEntity entity = TimerTaskManager.Instance.GetTimerTask(queue.timerTaskId);
        GameUtils.LogWarning(string.Format("SetQueue task id: {0}", queue.timerTaskId));
        // Without a timer task the queue holds no building, so it is cleared instead of filled.
        if (entity != null)
        {
            BuildingData buildingData = DatabaseManager.BuildingDatabase.GetBuildingByBid(entity.targetId);
            if (buildingData != null)
            {
                if (queue.type == BuildingQueueType.BUILDING_QUEUE_TYPE_NORMAL)
                {
                    // The free queue is filled with end time 0, while the VIP queue keeps the
                    // server's end time.
                    freeQueue.SetQueue(queue.timerTaskId, buildingData, 0);
                }
                else
                {
                    diamondQueue.SetQueue(queue.timerTaskId, buildingData, queue.endTime);
                }
                DatabaseManager.BuildingTipDatabase.SetBuildingTime(buildingData);
            }
        }
        else
        {
            if (queue.type == BuildingQueueType.BUILDING_QUEUE_TYPE_NORMAL)
            {
                freeQueue.Clear();
            }
            else
            {
                diamondQueue.Clear();
                // The end time is set after Clear, so the VIP queue keeps its end time even while
                // empty.
                diamondQueue.SetEndTime(queue.endTime);
                if (isSentActive)
                {
                    GameUtils.LogWarning("BuildQueueDatabase isSentActive");
                    if (diamondQueue.IsActive)
                    {
                        GameUtils.LogWarning("BuildQueueDatabase IsActive");
                        UIHelper.Tip(LanguageManager.Instance.GetLanguage("BuildQueueActive"), true);
                        Message.Instance.Send(MsgCMD.ShowDiamondBuildQueueTimer);
                    }
                    // Ends the activation wait on the first VIP update, whether or not the queue
                    // turned out active.
                    Callback(0);
                }
            }
        }
        Message.Instance.Send(MsgCMD.UpdateBuildQueue, (int)queue.type);
    }

    /// <summary>
    /// Refreshes whichever queue currently holds this timer task, checking the free queue first. An
    /// unknown task id does nothing, and the update message is sent only when the task entity still
    /// exists.
    /// </summary>
    public void SetQueue(long timerTaskId)
    {
        BuildQueueData queue = null;
        if (freeQueue.timerTaskId == timerTaskId)
        {
            queue = freeQueue;
        }
        else if (diamondQueue.timerTaskId == timerTaskId)
        {
            queue = diamondQueue;
        }
        if (queue != null)
        {
            TimerTaskEntity entity = TimerTaskManager.Instance.GetTimerTask(timerTaskId);
            if (entity != null)
            {
                BuildingData buildingData = DatabaseManager.BuildingDatabase.GetBuildingByBid(entity.targetId);
                if (buildingData != null)
                {
                    queue.SetQueue(timerTaskId, buildingData, 0);
                    DatabaseManager.BuildingTipDatabase.SetBuildingTime(buildingData);
                }
                Message.Instance.Send(MsgCMD.UpdateBuildQueue, (int)queue.queueType);
            }
        }
    }

    public bool IsFreeQueue(int buildingId)
    {
        return buildingId == freeQueue.buildId;
    }

    public bool IsIdle
    {
        get
        {
            // Idle when the free queue is not busy, or when the VIP queue is active and not busy.
            return !freeQueue.IsBusy || (diamondQueue.IsActive && !diamondQueue.IsBusy);
        }
    }

    /// <summary>
    /// Returns the grid of the first queue, free first, whose building has this type, or -1 when
    /// neither does.
    /// </summary>
    public int GetOccupyGridId(eBuildingType buildType)
    {
        BuildingDatabase bdb = DatabaseManager.BuildingDatabase;
        BuildingData data = bdb.GetBuildingByBid(freeQueue.buildId);
        if (data != null && data.buildingType == buildType)
        {
            return data.gridId;
        }
        else
        {
            data = bdb.GetBuildingByBid(diamondQueue.buildId);
            if (data != null && data.buildingType == buildType)
            {
                return data.gridId;
            }
        }
        return -1;
    }

    /// <summary>
    /// Same lookup as GetOccupyGridId, reporting only whether either queue holds a building of this
    /// type.
    /// </summary>
    public bool IsConstructionThisBuild(eBuildingType buildType)
    {
        BuildingDatabase bdb = DatabaseManager.BuildingDatabase;
        BuildingData data = bdb.GetBuildingByBid(freeQueue.buildId);
        if (data != null && data.buildingType == buildType)
        {
            return true;
        }
        else
        {
            data = bdb.GetBuildingByBid(diamondQueue.buildId);
            if (data != null && data.buildingType == buildType)
            {
                return true;
            }
        }
        return false;
    }

    public int GetCurVipLevel()
    {
        object[] objs = LuaUtils.CallFunction("LuaHelper", "GetCurVipLevel");
        // Takes the first value returned by the Lua function, converted to int, or 0 when nothing
        // comes back.
        return objs != null && objs.Length > 0 ? System.Convert.ToInt32(objs[0]) : 0;
    }

    public void Clear()
    {
        // Also cancels any pending activation wait before emptying both queues.
        Callback(0);
        freeQueue.Clear();
        diamondQueue.Clear();
    }
}
