/*
 * Drives the world map scene. Init takes the main camera, adds a SceneController, builds the
 * server grid from the server count, sets camera bounds from the grid height, creates the grid and
 * floor managers, subscribes to camera-change messages and moves the camera to the skip position.
 * On each camera change, the visible world rectangle, padded by 2 units, is written into MapUtils
 * statics, and then the grid and floor managers refresh from it; Init runs the same sequence once
 * at its end. A click raycasts against the Build layer and, when the hit grid belongs to the
 * player's own server, switches the scene state machine to Castle. Dispose reverses Init and
 * deactivates the object.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldMapScene : MonoBehaviour, IMessage
{
    private Camera mCamera;
    private Transform cameraTf;
    private WorldmapGridMgr worldmapGridMgr;
    private WorldmapFloorMgr worldmapFloorMgr;
    private SceneController sceneCtl;

    private Vector3 scenePos;
    private Vector3 topLeft = Vector3.zero;
    private Vector3 bottomRight = Vector3.zero;
    
    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case MsgCMD.CameraChange:
                CameraChange();
                break;
        }
    }

    //加载场景
    public void Init()
    {
        mCamera = Global.MainCamera;
        cameraTf = mCamera.transform;

        //摄像机触发碰撞器
        Transform colliderTransform = transform.Find("TouchCollider");

        //摄像机管理
        sceneCtl = gameObject.AddComponent<SceneController>();
        // Published globally so other code can reach the controller; Dispose clears it again.
        Global.sceneCtrl = sceneCtl;

        int height;
        List<int> serverList = MapUtils.GetWorldMapData(DatabaseManager.ServerListDatabase.serverCount, out height);

        Vector4 sceneRect;
        // The bounds span half the grid height in each direction plus a 2-unit margin, but never
        // less than ±5. For example, height 4 with grid width 2 gives x from -6 to 6, while height
        // 0 gives -5 to 5.
        sceneRect.x = Mathf.Min(-height * MapUtils.worldMapGridWidth * 0.5f - 2f, -5f);
        sceneRect.y = Mathf.Max(height * MapUtils.worldMapGridHeight * 0.5f + 2f, 5f);

        sceneRect.z = Mathf.Max(height * MapUtils.worldMapGridWidth * 0.5f + 2f, 5f);
        sceneRect.w = Mathf.Min(-height * MapUtils.worldMapGridHeight * 0.5f - 2f, -5f);

        // Clicks come back through MouseEventHandler, and only the Touch layer mask is passed.
        sceneCtl.SetCamera(mCamera, colliderTransform, MouseEventHandler,
            5, 9, LayerMask.GetMask("Touch"), 100f, sceneRect);

        Transform gridContainer = transform.Find("GridContainer");
        worldmapGridMgr = new WorldmapGridMgr(sceneCtl, gridContainer, serverList);

        Transform floorContainer = transform.Find("FloorContainer");
        worldmapFloorMgr = new WorldmapFloorMgr(floorContainer);

        // The subscription is added only after both managers exist, because CameraChange uses them
        // directly.
        Message.Instance.Add(MsgCMD.CameraChange, this);

        SetMapPos();
    }

    public void Dispose()
    {
        Global.sceneCtrl = null;
        Message.Instance.Remove(MsgCMD.CameraChange, this);
        mCamera = null;
        cameraTf = null;
        if (worldmapGridMgr != null)
        {
            worldmapGridMgr.Dispose();
            worldmapGridMgr = null;
        }
        if (worldmapFloorMgr != null)
        {
            worldmapFloorMgr.Dispose();
            worldmapFloorMgr = null;
        }
        if (sceneCtl != null)
        {
            sceneCtl.Dispose();
            sceneCtl = null;
        }
        // Deactivates the scene object, then calls the project's GC helper.
        gameObject.SetActive(false);
        GameUtils.GC();
    }

    ///<summary>
    /// 摄像机视角点改变
    ///</summary>
    private void CameraChange()
    {
        SetCameraViewPoint();
        worldmapGridMgr.SetGrid();
        worldmapFloorMgr.SetFloor();
    }

    ///<summary>
    /// 设置摄像机视口转换的世界坐标
    ///</summary>
    private void SetCameraViewPoint()
    {
        GameUtils.GetCameraViewPoint(ref topLeft, mCamera, 0, 1, sceneCtl.CameraDistance);
        GameUtils.GetCameraViewPoint(ref bottomRight, mCamera, 1, 0, sceneCtl.CameraDistance);

        // Pads the visible rectangle by 2 units on every side. World z maps to the map's Y, and
        // the top edge takes the larger value.
        MapUtils.rectLeftTopX = topLeft.x - 2;
        MapUtils.rectLeftTopY = topLeft.z + 2;
        MapUtils.rectRightBottomX = bottomRight.x + 2;
        MapUtils.rectRightBottomY = bottomRight.z - 2;
    }

    ///<summary>
    /// 设置地图位置
    ///</summary>
    private void SetMapPos()
    {
        SetCameraViewPoint();
        worldmapGridMgr.SetGrid();
        worldmapFloorMgr.SetFloor();
        // The camera is placed only after the grid has been set, because the skip position string
        // is resolved through the grid manager.
        string point = DatabaseManager.ServerListDatabase.GetSkipGridPos();
        sceneCtl.Point = worldmapGridMgr.GetWorldPos(point);
        sceneCtl.SetCameraPosition(false);
    }

    private void MouseEventHandler(SceneController.MouseEvent type, bool isUI, bool isInertia)
    {
        if (type == SceneController.MouseEvent.Click)
        {
            // Any click stops camera motion first, even when the raycast hits nothing.
            sceneCtl.StopMove(true);
            RaycastHit hit;
            Vector3 mousePos = Input.mousePosition;
            if (GameUtils.GetClickInfo(mCamera, mousePos, out hit, 100f, LayerMask.GetMask("Build")))
            {
                Transform targetTf = hit.collider.transform;
                if (targetTf != null)
                {
                    WorldMapGrid gridTask = targetTf.GetComponent<WorldMapGrid>();
                    if (gridTask != null)
                    {
                        GameUtils.Log("server id=" + gridTask.serverData.id);
                        ClickServerList(gridTask.serverData.id);
                    }
                }
            }
        }
    }

    private void ClickServerList(int serverId)
    {
        // Only the player's own server opens the castle; a click on any other server is only
        // logged.
        if (serverId == DatabaseManager.ServerListDatabase.myServerId)
        {
            Global.sceneFSM.State = SceneState.Castle;
        }
    }
}
