/*
 * Keeps target-cell markers in step with the shot points stored in the map database, limited to a
 * window of cells around the camera focus. On each MapNuclearsiloPoint message it creates or
 * updates markers for points inside the window. It disposes markers not seen inside it and deletes
 * entries outside the window from the database dictionary. Update passes the frame tick on to each
 * live marker.
 */
using UnityEngine;
using System.Collections.Generic;
using slg.protocol;

public class MapNuclearsiloPointMgr : IMessage
{
    private SceneController sceneCtrl;
    private Transform container;
    private Dictionary<long, MapNuclearsiloPoint> pointDict;
    private MapDatabase mapDatabase;

    public MapNuclearsiloPointMgr(SceneController sceneCtrl, Transform container)
    {
        this.sceneCtrl = sceneCtrl;
        this.container = container;
        pointDict = new Dictionary<long, MapNuclearsiloPoint>();
        mapDatabase = DatabaseManager.MapDatabase;
        Message.Instance.Add(MsgCMD.MapNuclearsiloPoint, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MsgCMD.MapNuclearsiloPoint)
        {
            SetNuclearsiloPoint();
        }
    }

    public void SetNuclearsiloPoint()
    {
        int i;
        int len;
        int gx, gy;
        int minXIndex, maxXIndex, minYIndex, maxYIndex;

        // 设置坐标
        List<long> delList = new List<long>(pointDict.Keys);
        // Points outside the window; they are removed from the database only after the loop.
        List<MapShotPointDTO> keyList = new List<MapShotPointDTO>();
        Vector3 pos = sceneCtrl.Point;
        HexUtils.WorldToGrid(pos.x, pos.z, out gx, out gy);
        GetGridArea(gx, gy, out minXIndex, out maxXIndex, out minYIndex, out maxYIndex);
        // Works on a copy of the values, so removing keys at the end does not disturb this
        // iteration.
        List<MapShotPointDTO> gridList = new List<MapShotPointDTO>(mapDatabase.mapShotPointDict.Values);
        len = gridList.Count;
        long tempKey;
        MapNuclearsiloPoint mnp;

        for (i = 0; i < len; i++)
        {
            tempKey = gridList[i].id;
            gx = gridList[i].postion.x;
            gy = gridList[i].postion.y;

            // Bounds are exclusive. Example: focus (50, 50) at camera distance 5 gives x 45..55
            // and y 42..54, and a point at x=45 counts as outside and is deleted.
            if (gx > minXIndex && gx < maxXIndex && gy > minYIndex && gy < maxYIndex)
            {
                // Whatever remains in delList after the loop is a marker whose point was missing
                // or outside the window.
                delList.Remove(tempKey);

                if (!pointDict.TryGetValue(tempKey, out mnp))
                {
                    mnp = new MapNuclearsiloPoint(container);
                    pointDict.Add(tempKey, mnp);
                }

                // SetData runs on every pass, so state changes such as spotted to crater reach
                // existing markers.
                mnp.SetData(gridList[i]);
            }
            else
            {
                keyList.Add(gridList[i]);
            }
        }

        len = delList.Count;

        for (i = 0; i < len; i++)
        {
            if (pointDict.TryGetValue(delList[i], out mnp))
            {
                mnp.Dispose();
                pointDict.Remove(delList[i]);
            }
        }

        len = keyList.Count;
        for (i = 0; i < len; i++)
        {
            // Removes the entry from the shared database dictionary, not just from the display.
            mapDatabase.mapShotPointDict.Remove(keyList[i].id);
        }
    }

    /// <summary>
    /// Picks half-extents from the camera distance. The window reaches gridX cells each way in x,
    /// gridY cells toward smaller y and gridZ cells toward larger y.
    /// </summary>
    private void GetGridArea(int gx, int gy, out int minX, out int maxX, out int minY, out int maxY)
    {
        int gridX;
        int gridY;
        int gridZ;
        float distance = sceneCtrl.CameraDistance;

        // Thresholds are checked from the largest down, so the first match wins; a distance of 6.5
        // uses 7/10/5.
        if (distance >= 7)
        {
            gridX = 7;
            gridY = 12;
            gridZ = 5;
        }
        else if (distance >= 6)
        {
            gridX = 7;
            gridY = 10;
            gridZ = 5;
        }
        else if (distance >= 4)
        {
            gridX = 5;
            gridY = 8;
            gridZ = 4;
        }
        else
        {
            gridX = 5;
            gridY = 7;
            gridZ = 3;
        }

        minX = gx - gridX;
        maxX = gx + gridX;
        minY = gy - gridY;
        maxY = gy + gridZ;
    }

    internal void Update()
    {
        if (pointDict != null)
        {
            foreach (KeyValuePair<long, MapNuclearsiloPoint> item in pointDict)
            {
                item.Value.Update();
            }
        }
    }

    public void Dispose()
    {
        // Unsubscribes first so no message can rebuild markers during teardown.
        Message.Instance.Remove(MsgCMD.MapNuclearsiloPoint, this);
        sceneCtrl = null;
        container = null;
        mapDatabase = null;

        if (pointDict != null)
        {
            foreach (MapNuclearsiloPoint mnp in pointDict.Values)
            {
                mnp.Dispose();
            }

            pointDict.Clear();
            pointDict = null;
        }
    }
} // MapNuclearsiloPointMgr
