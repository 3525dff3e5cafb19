/*
 * Keeps one ServerListPoint for each server in the visible slice of the globe. SetPoint turns the
 * globe rotation into a first server id, creates points for up to eight ids from there, refreshes
 * them, disposes the rest and normally asks the database for those servers. A ServerListRefresh
 * message reruns it without a new query. Update must be called each frame to keep the name tags
 * aligned.
 */
using UnityEngine;
using System.Collections.Generic;

public class ServerListPointMgr : IMessage
{
    
    private Transform pointParentTf;
    public Dictionary<int, ServerListPoint> pointDict;
    private float currentRotation;
    public ServerListPointMgr(Transform pointParentTf)
    {
        this.pointParentTf = pointParentTf;
        pointDict = new Dictionary<int, ServerListPoint>();
        Message.Instance.Add(MsgCMD.ServerListRefresh, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case MsgCMD.ServerListRefresh:
            SetPoint(currentRotation, false);
            RefreshServerList();
                break;
        }
    }
    public void Update()
    {
        foreach(KeyValuePair<int,ServerListPoint> kv in pointDict)
        {
            kv.Value.SetName();
        }
    }
    /// <summary>
    /// 设置可见区服务器
    /// </summary>
    public void SetPoint(float currentRotation,bool isSendReq = true)
    {
        // 计算显示第一个区.
        this.currentRotation = currentRotation;
        // Each interval of rotation advances one server, e.g. rotation -25 with an interval of 10
        // gives (int)2.5 + 1 = 3.
        int startId = (int)(-currentRotation / DatabaseManager.ServerListDatabase.intervalAngle) + 1;

        // Starts with every current key; ids still shown are struck out below, and the ones left
        // over are disposed.
        List<int> removeKeyList = new List<int>(pointDict.Keys);
        List<int> showList = GetShowServerList(startId);
        int showListCount = showList.Count;
        int serverId = 0;
        ServerListPoint poolPoint;
        for (int i = 0; i < showListCount; i++ )
        {
            serverId = showList[i];
            removeKeyList.Remove(serverId);
            if (!pointDict.TryGetValue(serverId, out poolPoint))
            {
                poolPoint = new ServerListPoint(pointParentTf, serverId);
                pointDict[serverId] = poolPoint;
            }

            poolPoint.RefreshData();
        }

        showListCount = removeKeyList.Count;
        for (int i = 0; i < showListCount; i++)
        {
            serverId = removeKeyList[i];
            if (pointDict.TryGetValue(serverId, out poolPoint))
            {
                poolPoint.Dispose();
                pointDict.Remove(serverId);
            }
        }

         if (isSendReq) DatabaseManager.ServerListDatabase.PlayerQueryServerRequest(startId);
    }

    private List<int> GetShowServerList(int startId)
    {
        int serverCount = DatabaseManager.ServerListDatabase.serverCount;
        // Ids run from startId to at most startId + 7 inclusive, capped by the server count. For
        // example, startId 3 with 20 servers gives 3 to 10, and with 5 servers it gives 3 to 5. A
        // startId past the count gives an empty list.
        int endId = Mathf.Min(startId + 7, serverCount);
        List<int> list = new List<int>();
        for (int i = 0; i <= endId - startId; i++)
        {
            list.Add(startId + i);
        }
        return list;
    }
    private void RefreshServerList()
    {
        foreach (KeyValuePair<int, ServerListPoint> kv in pointDict)
        {
            kv.Value.RefreshData();
        }
    }
    internal void Dispose()
    {
        if(pointDict != null)
        {
            foreach(KeyValuePair<int,ServerListPoint> kv in pointDict)
            {
                kv.Value.Dispose();
            }
            pointDict = null;
        }
        pointParentTf = null;
        Message.Instance.Remove(MsgCMD.ServerListRefresh, this);
    }
}
