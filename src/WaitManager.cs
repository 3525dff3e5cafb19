/*
 * Tracks outstanding network requests so a waiting screen can be shown and hidden, and measures
 * request round-trip delays to report to the server. Requests keyed by sequence number live in
 * waitList, which UnitySocket.Send fills. In-game operations keyed by command id live in
 * gameWaitList. Both lists draw entries from one shared stack pool. CheckWait hides WaitView only
 * when both lists are empty. Remove matches replies by sequence and feeds the delay into an
 * averaged statistic and, once per listed command, into a per-command report.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaitManager  
{
    #region Instance

    public static readonly WaitManager Instance = new WaitManager();

    #endregion

    #region WaitEntity

    private class WaitEntity
    {
        public int seq;
        public int cmd;
        public float time;
    }

    #endregion

    #region 字段
    private List<WaitEntity> waitList;
    private List<WaitEntity> gameWaitList;
    private Stack<WaitEntity> pools;

    //网络操作延迟统计
    private int statCount ;
    private float statAllTime;
    //网络操作延迟统计发送间隔
    private float startDelyTime = -1;
    /// <summary>
    /// Commands whose first measured delay has not been reported yet. Each entry is removed once it
    /// is reported.
    /// </summary>
    private List<int> netDelyTask;

    #endregion

    #region 构造函数

    public WaitManager()
    {
        netDelyTask = new List<int>();
        netDelyTask.Add(OpcodeDefine.CSGetRoleList);
        netDelyTask.Add(OpcodeDefine.CSSelectRole);
        netDelyTask.Add(OpcodeDefine.CSKeepLive);
        netDelyTask.Add(OpcodeDefine.CSTaskOperate);
        netDelyTask.Add(OpcodeDefine.CSRoleMove);
        netDelyTask.Add(OpcodeDefine.CSSectWork);

        waitList = new List<WaitEntity>();
        gameWaitList = new List<WaitEntity>();
        pools = new Stack<WaitEntity>();

    }

    #endregion

    public void Update()
    {
        // The timeout sweep runs only on every 30th frame. Requests older than 10 seconds of real
        // time are dropped with an error log, and current advances only when nothing was removed.
        // gameWaitList entries never time out here.
        if (Time.frameCount % 30 == 0)
        {
            int count = waitList.Count;
            float nowTime = Time.realtimeSinceStartup;
            int current = 0;
            while (current < count)
            {
                WaitEntity data = waitList[current];
                if (nowTime - data.time > 10)
                {//超时
                    GameUtils.LogError(string.Format("seq={0} cmd={1} request timeout...", data.seq, data.cmd));
                    pools.Push(data);
                    waitList.RemoveAt(current);
                    count--;
                }
                else
                {
                    current++;
                }
            }
            CheckWait();
        }

    }
    /// <summary>
    /// 添加网络等待序列
    /// </summary>
    /// <param name="seq"></param>
    /// <param name="cmd"></param>
    public void Add(int seq, int cmd, bool showView = true )
    {
        // Reuses a pooled entry when one exists. The stored timestamp is where delay measurement
        // starts.
        WaitEntity data ;
        if (pools.Count > 0)
        {
            data = pools.Pop();
        }
        else
        {
            data = new WaitEntity();
        }
        data.seq = seq;
        data.cmd = cmd;
        data.time = Time.realtimeSinceStartup;

        waitList.Add(data);

        if (showView)
        {
            UIManager.Instance.Show("WaitView"); 
        }
    }

    /// <summary>
    /// 添加网络延迟统计cmd
    /// </summary>
    public void AddNetDelyListenr(int seq , int cmd)
    {
        // Tracks only commands still in netDelyTask, and does so without showing WaitView. After a
        // command's delay is reported, it is no longer tracked here.
        if (netDelyTask.Contains(cmd))
        {
            Add(seq, cmd, false);
        }

    }

    /// <summary>
    /// 移除等待序列
    /// </summary>
    /// <param name="id">网络操作码</param>
    /// <param name="seq"></param>
    public void Remove(int id , int seq , float lastUpdateTime)
    {
        int count = waitList.Count;
        // Ids of 50000 and above are never matched, so those packets leave the list unchanged but
        // still trigger CheckWait.
        if (id < 50000)
        {
            for (int i = 0; i < count; i++)
            {

                WaitEntity data = waitList[i];
                if (seq == data.seq)
                {
                    float delay = Time.realtimeSinceStartup - data.time;
                    //扣去同步延迟
                    float waitTime = Time.realtimeSinceStartup - lastUpdateTime;
                    // Subtracts waitTime only when it lies strictly between half the delay and the
                    // full delay. Delay 0.15 with waitTime 0.1 becomes 0.05. Delay 0.3 with
                    // waitTime 0.1 stays 0.3.
                    if (delay > waitTime && delay - waitTime < waitTime)
                    {
                        delay -= waitTime;
                    }

                    //统计延迟
                    StatNetworkDelay(delay);
                    //获取一个统计延迟
                    PlayerNetDelyByOperate(data.cmd,  delay);

                    pools.Push(data);
                    waitList.RemoveAt(i);
                    // Stops at the first entry with a matching sequence.
                    break;
                }
            }
        }
        CheckWait();
    }

    private void StatNetworkDelay(float delay)
    {
        statCount++;
        statAllTime += delay;

        //通知服务器
        if (Time.realtimeSinceStartup - startDelyTime > 60 * 10 || startDelyTime < 0)
        {
            if (statCount > 5)
            {
                Client.Instance.ClientSender.PlayerEnterGameDelayRequest(131, statAllTime/statCount);
                Debug.Log("send net operate dely:" + 131 + " " + delay);
                startDelyTime = Time.realtimeSinceStartup; 
                statAllTime = 0;
                statCount = 0;
            }
        }
    }

    /// <summary>
    /// 通过操作码获取延迟
    /// 只获取至少一次的数据
    /// </summary>
    /// <param name="delay"></param>
    private void PlayerNetDelyByOperate(int cmd ,float delay)
    {
        // Each listed command is reported once. Removing it here also makes AddNetDelyListenr
        // ignore it from then on.
        if (netDelyTask.Contains(cmd))
        {
            netDelyTask.Remove(cmd);
            Client.Instance.ClientSender.PlayerEnterGameDelayRequest(cmd, delay);
            GameUtils.Log("send net operate dely:" + cmd + " " + delay);
        }
    }

    /// <summary>
    /// 从内存错误中恢复网络监测
    /// </summary>
    public void Clear()
    {
        // Returns every entry of both lists to the pool, then hides WaitView through CheckWait.
        int cnt = waitList.Count;
        int gameCnt = gameWaitList.Count;
        for (int i = 0; i < cnt; i++)
        {
            pools.Push(waitList[i]);
        }
        for (int i = 0; i < gameCnt; i++)
        {
            pools.Push(gameWaitList[i]);
        }
        gameWaitList.Clear();
        waitList.Clear();
        CheckWait();

    }
    /// <summary>
    /// 检测移除loading画面
    /// </summary>
    private void CheckWait()
    {
        if (waitList.Count <= 0 && gameWaitList.Count <= 0 && UIManager.Instance.IsShow("WaitView"))
        {
            UIManager.Instance.Hide("WaitView");
        }
    }

    /// <summary>
    /// 添加游戏内操作等待序列
    /// </summary>
    public void AddGameWait(int cmd)
    {
        WaitEntity data;
        if (pools.Count > 0)
        {
            data = pools.Pop();
        }
        else
        {
            data = new WaitEntity();
        }
        // Game waits have no sequence or timestamp. They are matched only by cmd and are skipped
        // by the timeout sweep in Update.
        data.seq = 0;
        data.cmd = cmd;
        data.time = 0;

        gameWaitList.Add(data);

        UIManager.Instance.Show("WaitView");
    }
    /// <summary>
    /// 移除游戏内操作等待序列
    /// </summary>
    /// <param name="cmd">网络操作码</param>
    public void RemoveGameWait(int cmd)
    {
        int count = gameWaitList.Count;
        int current = 0;
        // Removes every entry with this cmd, so a command added twice is cleared by one call.
        while (current < count)
        {
            if (gameWaitList[current].cmd == cmd)
            {
                pools.Push(gameWaitList[current]);
                gameWaitList.RemoveAt(current);
                count--;
            }
            else
            {
                current++;
            }
        }
        CheckWait();
    }
}
