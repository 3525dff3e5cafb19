/*
 * Keeps the march queue panel in step with the march database. Show subscribes to MarchQueue
 * messages and builds the rows, each message rebuilds them, and Hide unsubscribes, stops the timer
 * and clears every row. Rows are sorted and reused across rebuilds. One free-slot row follows when
 * fewer marches count than the queue limit, and every row is refreshed on each timer tick while
 * any march exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using slg.protocol;

[UI(Layer = UILayer.Secondary)]
public class MarchQueueView : View, IMessage
{
    private UIGrid queueGrid;
    /// <summary>
    /// Grows but never shrinks; rows past the current marches are cleared and kept for reuse.
    /// </summary>
    private List<MarchQueueItem> queueItems;

    /// <summary>
    /// -1 means no timer is running; Add and Remove take it by ref.
    /// </summary>
    private int timeId = -1;

    public MarchQueueView()
    {
    }

    protected override void Start()
    {
        queueItems = new List<MarchQueueItem>();
        queueGrid = this.GetComponent<UIGrid>("Top/QueueGrid");
    }

    protected override void Show(params object[] data)
    {
        Message.Instance.Add(MsgCMD.MarchQueue, this);
        SetQueue();
    }

    protected override void Hide()
    {
        Message.Instance.Remove(MsgCMD.MarchQueue, this);
        TimerManager.Instance.Remove(ref timeId);
        int count = queueItems.Count;
        for (int i = 0; i < count; i++)
        {
            queueItems[i].Clear();
        }
        queueItems.Clear();
        queueGrid.repositionNow = true;
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MsgCMD.MarchQueue)
        {
            SetQueue();
        }
    }

    private static Comparison<MarchData> sortMarch = SortMarchData;

    /// <summary>
    /// Orders marches by state: forward, standby, 0, following, battle, backward. Within standby,
    /// resource marches come first, and remaining ties go by ascending id. E.g. a backward X
    /// against a forward Y returns 1, putting Y first.
    /// </summary>
    private static int SortMarchData(MarchData marchX, MarchData marchY)
    {
        if (marchX.id == marchY.id)
        {
            return 0;
        }

        if (marchX.state != marchY.state)
        {
            if (marchX.state == MarchState.MARCH_STATE_FORWARD)
            {
                return -1;
            }
            if (marchY.state == MarchState.MARCH_STATE_FORWARD)
            {
                return 1;
            }

            if (marchX.state == MarchState.MARCH_STATE_STANDBY)
            {
                return -1;
            }
            if (marchY.state == MarchState.MARCH_STATE_STANDBY)
            {
                return 1;
            }

            if (marchX.state == 0)
            {
                return -1;
            }
            if (marchY.state == 0)
            {
                return 1;
            }

            if (marchX.state == MarchState.MARCH_STATE_FOLLOWING)
            {
                return -1;
            }
            if (marchY.state == MarchState.MARCH_STATE_FOLLOWING)
            {
                return 1;
            }

            if (marchX.state == MarchState.MARCH_STATE_BATTLE)
            {
                return -1;
            }
            if (marchY.state == MarchState.MARCH_STATE_BATTLE)
            {
                return 1;
            }

            if (marchX.state == MarchState.MARCH_STATE_BACKWARD)
            {
                return -1;
            }
            if (marchY.state == MarchState.MARCH_STATE_BACKWARD)
            {
                return 1;
            }
        }
        else
        {
            if (marchX.state == MarchState.MARCH_STATE_STANDBY && marchX.type != marchY.type)
            {
                if (marchX.type == MarchType.MARCH_RESOURCE)
                {
                    return -1;
                }
                if (marchY.type == MarchType.MARCH_RESOURCE)
                {
                    return 1;
                }
            }
        }

        // Reached for equal states and for differing states not listed above; equal ids returned
        // earlier, so this never gives 0.
        return (marchX.id - marchY.id) > 0 ? 1 : -1;
    }

    private void SetQueue()
    {
        List<MarchData> list = DatabaseManager.MarchDatabase.GetQueues();
        list.Sort(sortMarch);

        int totalQueue = DatabaseManager.MarchDatabase.marchQueue;

        int count, tempCount = list.Count, totalCount = tempCount;
        int queueItemsCount = queueItems.Count;
        for (count = 0; count < tempCount; count++)
        {
            if (count >= queueItemsCount)
            {
                queueItems.Add(new MarchQueueItem());
            }
            queueItems[count].SetData(list[count], queueGrid);

            // Market marches are listed but take no queue slot; e.g. 3 marches with one market and
            // a limit of 4 give totalCount 2, and the free row shows 2.
            if (list[count].type == MarchType.MARCH_MARKET)
            {
                totalCount--;
            }
        }

        if (totalCount < totalQueue)
        {
            if (count >= queueItemsCount)
            {
                queueItems.Add(new MarchQueueItem());
            }
            queueItems[count].SetData(null, queueGrid, totalQueue - totalCount);
            ++count;
        }

        // Clears rows left from a longer earlier list, starting after the free row if one was
        // used.
        for (; count < queueItemsCount; count++)
        {
            queueItems[count].Clear();
        }
        queueGrid.repositionNow = true;

        // The timer runs only while at least one march is listed.
        if (tempCount <= 0)
        {
            TimerManager.Instance.Remove(ref timeId);
        }

        if (tempCount > 0)
        {
            TimerManager.Instance.Add(ref timeId, TimerCallBack, 1, int.MaxValue, true);
        }
    }

    /// <summary>
    /// Ticks every row, cleared ones included, since SetTime ignores rows without a march.
    /// </summary>
    private void TimerCallBack(int value)
    {
        int count = queueItems.Count;
        for (int i = 0; i < count; i++)
        {
            queueItems[i].SetTime();
        }
    }
}
