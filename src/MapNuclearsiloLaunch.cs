/*
 * Runs a placement mode on the hex map: a marker object is shown on a target cell, and the player
 * can drag it to another cell. Messages drive the mode. A launch command with coordinates enters
 * it, and one with no data leaves it. A success command clears the mode and jumps the map view to
 * the confirmed cell. The scene controller passes its mouse events to MouseEventHandler. A drag
 * starts only when the press lands on the marker's cell. While the pointer is near a screen edge,
 * Update scrolls the camera every frame and throttles map queries. Clear resets the shared
 * operation mode, the grid highlights and the view, and Dispose unsubscribes.
 */
using System;
using UnityEngine;

public class MapNuclearsiloLaunch : IMessage
{
    /// <summary>
    /// Package that must be loaded before the rocket effect can be built; it is also compared with
    /// the LoadComplete payload.
    /// </summary>
    private const string resPackage = "MapAllianceNuclearsilo";
    private Camera mCamera;
    private SceneController sceneCtl;
    private Transform container;
    private Vector3 downPoint;
    private int posX;
    private int posY;
    private MapDatabase mapDatabase;
    private Transform nuclearsiloTf;
    private bool isDragMove;
    private int halfWidth;
    private int halfHeight;
    /// <summary>
    /// Screen-centred pixel bounds: x is the left limit, z the right, y the top and w the bottom. A
    /// drag point outside them starts edge scrolling.
    /// </summary>
    private Vector4 rect;
    /// <summary>
    /// Camera offset applied every frame during edge scrolling. It is the pointer's offset from the
    /// screen centre, rescaled to length 0.2.
    /// </summary>
    private Vector3 direction;
    private bool isMove;
    /// <summary>
    /// Realtime value after which Update may send the next map query, which limits queries to one
    /// every 1.5 seconds while scrolling.
    /// </summary>
    private float reqsTime;

    public MapNuclearsiloLaunch(Camera mCamera, SceneController sceneCtl, Transform container)
    {
        this.mCamera = mCamera;
        this.sceneCtl = sceneCtl;
        this.container = container;
        mapDatabase = DatabaseManager.MapDatabase;
        // Shifting right by one halves the value, so a 1920x1080 screen gives 960 and 540. The
        // drag area then runs from x -830 to 830 and from z -340 to 360.
        halfWidth = Screen.width >> 1;
        halfHeight = Screen.height >> 1;
        rect.x = -halfWidth + 130;
        rect.y = halfHeight - 180;
        rect.z = halfWidth - 130;
        rect.w = -halfHeight + 200;
        // Both commands stay subscribed until Dispose. LoadComplete is subscribed only while a
        // resource load is pending.
        Message.Instance.Add(MsgCMD.MapNuclearsiloLaunch, this);
        Message.Instance.Add(MsgCMD.MapNuclearsiloLaunchSucceed, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MsgCMD.MapNuclearsiloLaunch)
        {
            // A non-empty payload is read as the cell (data[0], data[1]) and enters placement; an
            // empty payload cancels it.
            if (data.Length > 0)
            {
                SetData(Convert.ToInt32(data[0]), Convert.ToInt32(data[1]));
            }
            else
            {
                Clear();
            }
        }
        else if (cmd == MsgCMD.MapNuclearsiloLaunchSucceed)
        {
            Clear();
            // These locals hide the posX/posY fields. They hold the confirmed cell, which is
            // stored as a packed key before the view jumps there.
            int posX = Convert.ToInt32(data[0]);
            int posY = Convert.ToInt32(data[1]);
            mapDatabase.rocketLaunchPosKey = MapUtils.P2V(posX, posY);
            JumpManager.Instance.Jump(JumpType.MapPos, posX, posY);
        }
        else if (cmd == MsgCMD.LoadComplete && resPackage.Equals(data[0]))
        {
            // LoadComplete is broadcast for every package. Unsubscribing first means a later load
            // of the same package does not build a second marker.
            Message.Instance.Remove(MsgCMD.LoadComplete, this);
            CreateRocket();
        }
    }

    public void Update()
    {
        if (isMove)
        {
            // Shifts the camera focus by direction (0.2 world units per frame). The world under
            // the still pointer has moved, so SetMovePosition re-places the marker and recomputes
            // its cell.
            Vector3 point = sceneCtl.Point + direction;
            sceneCtl.Point = point;
            sceneCtl.SetCameraPosition(false);
            SetMovePosition();

            if (Time.realtimeSinceStartup > reqsTime)
            {
                reqsTime = Time.realtimeSinceStartup + 1.5f;
                mapDatabase.MapQueryRequest(point.x, point.z);
            }
        }
    }

    public void MouseEventHandler(SceneController.MouseEvent type, bool isUI)
    {
        if (type == SceneController.MouseEvent.Move)
        {
            if (isDragMove)
            {
                // Stops the scene controller's own movement on each drag step, so the camera moves
                // only through the edge scrolling here.
                sceneCtl.StopMove(true);
                Vector3 screenPos = Input.mousePosition;
                direction.x = screenPos.x - halfWidth;
                direction.y = 0f;
                direction.z = screenPos.y - halfHeight;

                // Example on 1920x1080: a pointer at x=1850 gives direction.x=890, which is above
                // rect.z=830, so the camera scrolls right. A pointer near the centre stays inside
                // the bounds, and the marker follows it directly.
                if (direction.x < rect.x || direction.x > rect.z || direction.z > rect.y || direction.z < rect.w)
                {
                    direction = direction.normalized * 0.2f;
                    isMove = true;
                }
                else
                {
                    isMove = false;
                    SetMovePosition();
                }
            }
        }
        else if (type == SceneController.MouseEvent.Down)
        {
            // Every press resets the drag and re-enables zooming. Only a press on the marker's
            // current cell (posX, posY) starts a drag, turns zooming off and hides the view.
            isDragMove = false;
            sceneCtl.isScale = true;

            if (!isUI)
            {
                // Camera focus at press time. Up compares against it to tell whether the camera
                // has moved.
                downPoint = sceneCtl.Point;
                Vector3 point;

                if (GameUtils.GetClickPosition(mCamera, Input.mousePosition, out point, "TouchCollider", 100f, LayerMask.GetMask("Touch")))
                {
                    int gridX;
                    int gridY;
                    HexUtils.WorldToGrid(point.x, point.z, out gridX, out gridY);

                    if (gridX == posX && gridY == posY)
                    {
                        isDragMove = true;
                        sceneCtl.isScale = false;
                        UIManager.Instance.Hide("MapNuclearsiloLaunchView");
                    }
                }
            }
        }
        else if (type == SceneController.MouseEvent.Up)
        {
            if (!isUI)
            {
                Vector3 point = sceneCtl.Point;

                // A new map query is sent only if the camera focus moved more than one world unit
                // between press and release.
                if ((point - downPoint).magnitude > 1f)
                {
                    mapDatabase.MapQueryRequest(point.x, point.z);
                }
            }

            // Runs even when the release is over UI. The marker snaps to the centre of the last
            // cell tracked during the drag, and the view reopens with that cell.
            SetPosition();
            isMove = false;
            UIManager.Instance.Show("MapNuclearsiloLaunchView", posX, posY);
        }
        else if (type == SceneController.MouseEvent.Click)
        {
            Clear();
        }
    }

    /// <summary>
    /// Sets the shared MapDatabase.operationMode back to None, which SetData requires before the
    /// mode can be entered again. It also redraws the grid, drops any pending load, destroys the
    /// marker and hides the view.
    /// </summary>
    public void Clear()
    {
        isMove = false;
        mapDatabase.tempPosList.Clear();
        MapDatabase.operationMode = eMapOperationMode.None;
        sceneCtl.isScale = true;
        Message.Instance.Send(MsgCMD.MapGrid);
        Message.Instance.Send(MsgCMD.MapOperateGrid, false, false);
        Message.Instance.Remove(MsgCMD.LoadComplete, this);
        if (nuclearsiloTf != null){
            UnityEngine.GameObject.DestroyImmediate(nuclearsiloTf.gameObject);
            nuclearsiloTf = null;
        }
        UIManager.Instance.Hide("MapNuclearsiloLaunchView");
    }

    private void SetData(int posX, int posY)
    {
        // If another mode is active, its operate UI is hidden. The mode is entered only when no
        // mode is active, so a repeated launch message while already placing keeps the current
        // cell and marker.
        if (MapDatabase.operationMode != eMapOperationMode.NuclearsiloLaunch)
        {
            UIHelper.HideMapOperate();
        }

        if (MapDatabase.operationMode == eMapOperationMode.None)
        {
            this.posX = posX;
            this.posY = posY;
            MapDatabase.operationMode = eMapOperationMode.NuclearsiloLaunch;
            Message.Instance.Send(MsgCMD.MapGrid);
            isMove = false;

            UIManager.Instance.Show("MapNuclearsiloLaunchView", posX, posY);
            // Builds the marker now or starts a load; for a load, the LoadComplete handler calls
            // CreateRocket again.
            CreateRocket();
        }
    }

    private void CreateRocket()
    {
        if (ResourceManager.Instance.HasResource(resPackage))
        {
            // Only resPackage is checked, but the base marker prefab comes from the
            // "MapNuclearsiloLaunch" package and the rocket effect from resPackage.
            GameObject go = ResourceManager.Instance.GetResourceGO("MapNuclearsiloLaunch", "MapNuclearsiloLaunch");
            GameUtils.ResetShader(go);
            nuclearsiloTf = go.transform;
            nuclearsiloTf.parent = container;
            Transform objTf = nuclearsiloTf.Find("Object");
            SpriteRenderer objSR = objTf.GetComponent<SpriteRenderer>();
            // Ground tile uses the yellow grid sprite at 40% alpha and unit scale.
            objSR.sprite = ResourceManager.Instance.GetSprite("MapRes", "Tex_MapGridYellow");
            Color color = objSR.color;
            color.a = 0.4f;
            objSR.color = color;
            Vector2 scale;
            scale.x = scale.y = 1f;
            objTf.localScale = scale;
            GameObject effectGo = ResourceManager.Instance.GetResourceGO(resPackage, "MapRocket");
            GameUtils.ResetShader(effectGo);
            Transform effectTf = effectGo.transform;
            GameUtils.Reset(effectTf, nuclearsiloTf);
            // The rocket effect sits 1 unit above the marker and is rotated 180 degrees around z.
            // Its trail child is hidden, and its MapRocket child is moved to the Effect layer.
            GameUtils.SetLocalPosY(effectTf, 1);
            effectTf.localRotation = Quaternion.Euler(0f, 0f, 180f);
            GameObject tuoweiGo = effectTf.Find("Eft_hedantuowei").gameObject;
            tuoweiGo.SetActive(false);
            tuoweiGo = effectTf.Find("MapRocket").gameObject;
            tuoweiGo.layer = LayerMask.NameToLayer("Effect");
            SetPosition();
        }
        else
        {
            LoadManager.Instance.Load(resPackage);
            Message.Instance.Add(MsgCMD.LoadComplete, this);
        }
    }

    /// <summary>
    /// Places the marker at the centre of cell (posX, posY) at height 0. It does nothing while the
    /// marker does not exist yet, for example during a pending load.
    /// </summary>
    private void SetPosition()
    {
        Vector3 pos = Vector3.zero;

        if (nuclearsiloTf != null)
        {
            pos.y = 0;
            HexUtils.GridToWorld(posX, posY, out pos.x, out pos.z);
            nuclearsiloTf.position = pos;
        }
    }

    private void SetMovePosition()
    {
        Vector3 point;
        // The ray-test result is not checked. The marker follows the hit point without snapping,
        // while posX/posY track the cell under it; snapping happens on release in SetPosition.
        GameUtils.GetClickPosition(mCamera, Input.mousePosition, out point, "TouchCollider", 100f, LayerMask.GetMask("Touch"));

        if (nuclearsiloTf != null)
        {
            nuclearsiloTf.position = point;
        }

        HexUtils.WorldToGrid(point.x, point.z, out posX, out posY);
    }

    public void Dispose()
    {
        // Clear still uses sceneCtl and mapDatabase, so it must run before those references are
        // nulled.
        Clear();
        Message.Instance.Remove(MsgCMD.MapNuclearsiloLaunch, this);
        Message.Instance.Remove(MsgCMD.MapNuclearsiloLaunchSucceed, this);
        Message.Instance.Remove(MsgCMD.LoadComplete, this);
        mCamera = null;
        sceneCtl = null;
        container = null;
        mapDatabase = null;
    }
} // MapNuclearsiloLaunch
