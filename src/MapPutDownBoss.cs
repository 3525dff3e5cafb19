/*
 * Runs a mode for putting a boss on the map from an item. The item id resolves to a monster
 * config, whose model is shown on a ground marker at a cell the player can drag. A BossPutDown
 * message with exactly three values enters the mode, and any other payload leaves it. The dragged
 * cell is kept as the only entry in the shared tempPosList, which is both highlighted and used to
 * decide whether a press starts a drag. Near the screen edge, Update scrolls the camera and
 * throttles map queries; it also reopens the placement view while showOperView is set.
 */
using System;
using UnityEngine;

public class MapPutDownBoss : IMessage
{
    private Camera mCamera;
    private SceneController sceneCtl;
    private Transform container;
    private Vector3 downPoint;
    private int posX;
    private int posY;
    private int itemId;
    private int monsterId;
    private MapDatabase mapDatabase;
    private Transform monsterTF;
    private bool isDragMove;
    private int halfWidth;
    private int halfHeight;
    /// <summary>
    /// Screen-centred pixel bounds (x left, z right, y top, w bottom). A drag point outside them
    /// scrolls the camera.
    /// </summary>
    private Vector4 rect;
    private Vector3 direction;
    private bool isMove;
    private float reqsTime;
    /// <summary>
    /// True while the placement view should be visible: set on entry and on release, cleared during
    /// a drag and by Clear.
    /// </summary>
    private bool showOperView;
    private string resId = string.Empty;

    public MapPutDownBoss(Camera mCamera, SceneController sceneCtl, Transform container)
    {
        this.mCamera = mCamera;
        this.sceneCtl = sceneCtl;
        this.container = container;
        mapDatabase = DatabaseManager.MapDatabase;
        halfWidth = Screen.width >> 1;
        halfHeight = Screen.height >> 1;
        rect.x = -halfWidth + 130;
        rect.y = halfHeight - 180;
        rect.z = halfWidth - 130;
        rect.w = -halfHeight + 200;
        Message.Instance.Add(MsgCMD.BossPutDown, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MsgCMD.BossPutDown)
        {
            // The three values are read as cell x, cell y and item id.
            if (data.Length == 3)
            {
                SetData(Convert.ToInt32(data[0]), Convert.ToInt32(data[1]), Convert.ToInt32(data[2]));
            }
            else
            {
                Clear();
            }
        }
        else if (cmd == MsgCMD.LoadComplete && resId.Equals(data[0]))
        {
            Message.Instance.Remove(MsgCMD.LoadComplete, this);
            CreateMonster();
        }
    }

    public void Update()
    {
        // Reopens the view on any frame where it was closed while it should be visible.
        if (showOperView && !UIManager.Instance.IsShow("MapBossPutDownView"))
        {
            UIManager.Instance.Show("MapBossPutDownView", posX, posY, itemId);
        }

        if (isMove)
        {
            // Moves the camera focus by the 0.2-length direction each frame, then re-places the
            // model and highlight under the still pointer.
            Vector3 point = sceneCtl.Point + direction;
            sceneCtl.Point = point;
            sceneCtl.SetCameraPosition(false);
            SetMovePosition();

            // Sends at most one map query every 1.5 seconds while scrolling.
            if (Time.realtimeSinceStartup > reqsTime)
            {
                reqsTime = Time.realtimeSinceStartup + 1.5f;
                mapDatabase.MapQueryRequest(point.x, point.z);
            }
        }
        else if (UIManager.Instance.IsShow("MapOperateView"))
        {
            Message.Instance.Send(MsgCMD.MapOperateGrid, false, false);
        }
    }

    public void MouseEventHandler(SceneController.MouseEvent type, bool isUI)
    {
        if (type == SceneController.MouseEvent.Move)
        {
            if (isDragMove)
            {
                sceneCtl.StopMove(true);
                Vector3 screenPos = Input.mousePosition;
                direction.x = screenPos.x - halfWidth;
                direction.y = 0f;
                direction.z = screenPos.y - halfHeight;

                // Example on 1920x1080: a pointer at y=1000 gives direction.z=460, above
                // rect.y=360, so the camera scrolls up.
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
            isDragMove = false;
            sceneCtl.isScale = true;

            if (!isUI)
            {
                downPoint = sceneCtl.Point;
                Vector3 point;

                if (GameUtils.GetClickPosition(mCamera, Input.mousePosition, out point, "TouchCollider", 100f, LayerMask.GetMask("Touch")))
                {
                    int gridX;
                    int gridY;
                    HexUtils.WorldToGrid(point.x, point.z, out gridX, out gridY);

                    // The press must hit the cell held in tempPosList, which SetGridList keeps as
                    // the single boss cell.
                    if (mapDatabase.tempPosList.IndexOf(MapUtils.P2V(gridX, gridY)) > -1)
                    {
                        isDragMove = true;
                        sceneCtl.isScale = false;
                        showOperView = false;
                        UIManager.Instance.Hide("MapBossPutDownView");
                    }
                }
            }
        }
        else if (type == SceneController.MouseEvent.Up)
        {
            if (!isUI)
            {
                Vector3 point = sceneCtl.Point;

                // A new map query is sent only if the camera moved more than one world unit since
                // the press.
                if ((point - downPoint).magnitude > 1f)
                {
                    mapDatabase.MapQueryRequest(point.x, point.z);
                }
            }

            // Runs even for UI releases: snaps the model to the cell centre and reopens the view
            // with the final cell.
            SetPosition();
            isMove = false;
            showOperView = true;
            UIManager.Instance.Show("MapBossPutDownView", posX, posY, itemId);
        }
        else if (type == SceneController.MouseEvent.Click)
        {
            Clear();
        }
    }

    /// <summary>
    /// Resets the shared operation mode to None and clears the highlight list, then redraws. It
    /// drops any pending load and destroys the model.
    /// </summary>
    public void Clear()
    {
        isMove = false;
        Message.Instance.Remove(MsgCMD.LoadComplete, this);
        mapDatabase.tempPosList.Clear();
        MapDatabase.operationMode = eMapOperationMode.None;
        sceneCtl.isScale = true;
        Message.Instance.Send(MsgCMD.MapGrid);
        Message.Instance.Send(MsgCMD.MapOperateGrid, false, false);
        if (monsterTF != null)
        {
            UnityEngine.GameObject.DestroyImmediate(monsterTF.gameObject);
            monsterTF = null;
        }
        showOperView = false;
        UIManager.Instance.Hide("MapBossPutDownView");
    }

    public void Dispose()
    {
        Clear();
        Message.Instance.Remove(MsgCMD.BossPutDown, this);
        Message.Instance.Remove(MsgCMD.LoadComplete, this);
        mCamera = null;
        sceneCtl = null;
        container = null;
        mapDatabase = null;
    }

    /// <summary>
    /// Enters the mode whatever the current operation mode is. A repeat message moves the placement
    /// to the new cell and rebuilds the model.
    /// </summary>
    private void SetData(int posX, int posY, int itemId)
    {
        this.posX = posX;
        this.posY = posY;
        this.itemId = itemId;
        ItemConfig itemCfg = DatabaseManager.ItemDatabase.GetItemCfg(itemId);
        int[] idArr = null;
        // parameter5 is split into integers; the second one is the monster id, so the list needs
        // at least two values.
        ShareUtils.String2Ints(itemCfg.parameter5, ConfigManager.Comma_Semicolon, ref idArr);
        monsterId = idArr[1];
        NpcTroopConfig npcTroopConfig = BattleConfigStore.Instance.GetNpcTroopConfig(monsterId);
        resId = npcTroopConfig.res;
        MapDatabase.operationMode = eMapOperationMode.BossPutDown;
        Message.Instance.Send(MsgCMD.MapGrid);
        isMove = false;
        showOperView = true;

        UIManager.Instance.Show("MapBossPutDownView", posX, posY, itemId);
        SetGridList(posX, posY);
        CreateMonster();
    }

    private void CreateMonster()
    {
        if (ResourceManager.Instance.HasResource(resId))
        {
            // Only resId is checked. The base marker comes from the "MapMoveCity" package, and the
            // monster model is attached under it.
            GameObject go = ResourceManager.Instance.GetResourceGO("MapMoveCity", "MapMoveCity");
            GameObject monsterGO = ResourceManager.Instance.GetResourceGO(resId, resId);
            GameUtils.ResetShader(monsterGO);
            // Destroys the previous model before replacing the reference, so re-entry does not
            // leave an orphan object.
            if (monsterTF != null)
            {
                UnityEngine.GameObject.DestroyImmediate(monsterTF.gameObject);
            }
            monsterTF = go.transform;
            monsterTF.parent = container;

            ActivityMonsterBossConfig activityMonsterBossCfg = BattleConfigStore.Instance.GetActivityMonsterBossConfig(monsterId);
            monsterGO.transform.parent = monsterTF;
            monsterGO.transform.localPosition = Vector3.zero;
            Transform Model = monsterGO.transform.Find("Model");
            // The model is scaled by the boss config and turned 150 degrees around the vertical
            // axis.
            Model.localScale = Vector3.one * activityMonsterBossCfg.scale;
            Model.localRotation = Quaternion.Euler(0f, 150, 0f);

            Transform objTf = monsterTF.Find("Object");
            SpriteRenderer objSR = objTf.GetComponent<SpriteRenderer>();
            // Ground tile uses the yellow grid sprite at 40% alpha and unit scale.
            objSR.sprite = ResourceManager.Instance.GetSprite("MapRes", "Tex_MapGridYellow");
            Color color = objSR.color;
            color.a = 0.4f;
            objSR.color = color;
            Vector2 scale;
            scale.x = scale.y = 1f;
            objTf.localScale = scale;

            SetPosition();
        }
        else
        {
            LoadManager.Instance.Load(resId);
            Message.Instance.Add(MsgCMD.LoadComplete, this);
        }
    }

    /// <summary>
    /// Places the model at the centre of cell (posX, posY); it does nothing while the model is
    /// still loading.
    /// </summary>
    private void SetPosition()
    {
        Vector3 pos = Vector3.zero;

        if (monsterTF != null)
        {
            pos.y = 0;
            HexUtils.GridToWorld(posX, posY, out pos.x, out pos.z);
            monsterTF.position = pos;
        }
    }

    private void SetMovePosition()
    {
        Vector3 point;
        // The ray-test result is not checked. The model follows the hit point freely while
        // posX/posY and the highlight track the cell under it.
        GameUtils.GetClickPosition(mCamera, Input.mousePosition, out point, "TouchCollider", 100f, LayerMask.GetMask("Touch"));

        if (monsterTF != null)
        {
            monsterTF.position = point;
        }

        HexUtils.WorldToGrid(point.x, point.z, out posX, out posY);
        SetGridList(posX, posY);
    }

    /// <summary>
    /// Replaces tempPosList with the single packed cell key and asks the grid to redraw its operate
    /// highlight.
    /// </summary>
    private void SetGridList(int posX, int posY)
    {
        mapDatabase.tempPosList.Clear();
        mapDatabase.tempPosList.Add(MapUtils.P2V(posX, posY));
        Message.Instance.Send(MsgCMD.MapOperateGrid, false, false);
    }
} // MapPutDownBoss
