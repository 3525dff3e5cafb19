/*
 * Drives the server selection scene: a globe the player rotates by dragging vertically, with
 * server points and a war fog that follow the rotation. Init must be called before Update; it
 * registers for messages, installs a SceneController and publishes it through Global.sceneCtrl,
 * creates the point manager and sets the starting rotation. Each rotation change is clamped,
 * applied to the globe, and passed to the point manager and the fog. Clicking a server point opens
 * its info view unless the server is full. Dispose removes the registrations and resets the shared
 * state.
 */
using UnityEngine;
using slg.protocol;
using LuaInterface;

public class ServerListScene : MonoBehaviour,IMessage
{
    //1.for rotate
    private Camera mCamera;
    private SceneController sceneCtrl;
    private Transform sceneLandTf;
    public float rotateRate = 0.03f;
    private bool isRotation;
    private float mousePosition;
    private float currentRotation;
    /// <summary>
    /// Rotation stays within [minRotation, 0]; SetConfine recomputes the lower bound from the
    /// server count.
    /// </summary>
    private float maxRotation = 0f;
    private float minRotation = -80f;

    private ServerListPointMgr pointMgr;
    private ServerListDatabase database;

    #region 初始化相关

    public void Init()
    {
        Message.Instance.Add(MsgCMD.ServerListRefresh, this);
        Message.Instance.Add(MsgCMD.SettingLanguage, this);
        sceneLandTf = transform.Find("SceneLand");
        mCamera = Global.MainCamera;
        
        Transform touchColliderTf = transform.Find("TouchCollider");

        sceneCtrl = gameObject.AddComponent<SceneController>();
        // The marker code reads the zoom scale through Global.sceneCtrl.
        Global.sceneCtrl = sceneCtrl;
        // 点击，拖拽，缩放.
        sceneCtrl.SetCamera(Global.MainCamera, touchColliderTf, MouseEventHandler, 10, 10, LayerMask.GetMask("Touch"), 500,new Vector4());
        sceneCtrl.isOperate = false;
        // 单指拖动.
        sceneCtrl.MultiTouch = false;

        pointMgr = new ServerListPointMgr(sceneLandTf.Find("DotPosition"));
        database = DatabaseManager.ServerListDatabase;
        database.rotateRate = rotateRate;

        // SetConfine runs first so that the starting rotation is clamped against the right bound.
        SetConfine();
        InitSetPosition();
        WarFog.Instance.Create();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case MsgCMD.ServerListRefresh:
                SetConfine();
                break;
            case MsgCMD.SettingLanguage:
                sceneCtrl.isOperate = false;
                // Reapplying the rotation reruns SetPoint, which refreshes the label of every
                // visible point in the new language.
                SetLandRotation();
                break;
        }
    }
    #endregion

    void Update()
    {
        pointMgr.Update();
    }
    #region 地球可旋转范围设定
    /// <summary>
    /// 根据serverCount 设置可旋转范围
    /// </summary>
    private void SetConfine()
    {
        // Lets the globe turn past all but three servers, e.g. 10 servers with an interval of 10
        // give -70. With three or fewer servers the result is not negative, so Min keeps the bound
        // at 0 and the globe cannot turn.
        minRotation = -(database.serverCount - 3) * database.intervalAngle;
        minRotation = Mathf.Min(0f, minRotation);
    }
    #endregion

    #region 地球旋转相关方法
    private void InitSetPosition() 
    {
        // Puts the player's server near the start of the view. For example, server 8 with an
        // interval of 10 gives -50, so SetPoint starts at (int)5 + 1 = 6 and shows servers 6 to
        // 13. Server 1 gives +20, which is clamped to 0.
        currentRotation = -(database.myServerId - 3) * database.intervalAngle;
        SetLandRotation();
    }
    private void SetLandRotation()
    {
        //1.控制在可旋转范围内.
        if (currentRotation > maxRotation)
        {
            currentRotation = maxRotation;
        }
        else if(currentRotation < minRotation)
        {
            currentRotation = minRotation;        
        }

        Quaternion r = Quaternion.Euler(currentRotation, 0, 0);
        sceneLandTf.rotation = r;


        //2.每旋转一定数值(10度),显示可见区1个服务器.和设置名字队列.
        pointMgr.SetPoint(currentRotation);
        
        #region 设置战争迷雾旋转角度与地球相同
            float x1 = sceneLandTf.localEulerAngles.x;
            WarFog.Instance.SetFogRotateDegree(currentRotation);//设置战争迷雾旋转角度与地球相同
        #endregion
    }
    #endregion

    private void MouseEventHandler(SceneController.MouseEvent type, bool isUI, bool isStop)
    {
        switch (type)
        {
            case SceneController.MouseEvent.Move:
                if (isRotation)
                {
                    // Drag distance is the vertical pixel change scaled by rotateRate, e.g. 100
                    // pixels at 0.03 turns the globe 3 degrees. Each move also sends a new server
                    // query through SetPoint.
                    float dis = Input.mousePosition.y - mousePosition;
                    mousePosition = Input.mousePosition.y;

                    float v = dis * rotateRate;
                    currentRotation += v;
                    SetLandRotation();
                }
                break;
            case SceneController.MouseEvent.Down:
                // A press that starts on UI does not begin a globe drag.
                if (isUI) { isRotation = false; }
                else
                {
                    isRotation = true;
                    RaycastHit hitinfo;
                    mousePosition = Input.mousePosition.y;
                }
                break;
            case SceneController.MouseEvent.Up:
                isRotation = false;
                break;
            case SceneController.MouseEvent.Click:
                sceneCtrl.StopMove(true);
                RaycastHit hitinfo1;
                if (GameUtils.GetClickInfo(mCamera, Input.mousePosition, out hitinfo1, 500, LayerMask.GetMask("Build")))
                {
                    if (hitinfo1.transform != null)
                    {
                        // Relies on the serverId_N naming from ServerListPoint; a hit on an object
                        // named any other way makes int.Parse throw.
                        int serverId = int.Parse(hitinfo1.transform.name.Replace("serverId_", string.Empty));
                        //获取数据
                        ServerData data = database.GetServerData(serverId);

                        if (data != null)
                        {
                            // Only a full server with no playerName is blocked; a full server that
                            // has a playerName can still be opened.
                            if (string.IsNullOrEmpty(data.playerName) && data.serverState == ServerState.FULL)//服已满
                            {
                                UIHelper.Tip(LanguageManager.Instance.GetLanguage("ServerOverflow"));
                                return;
                            }

                            string serverName=string.Empty;
                            if(!string.IsNullOrEmpty(data.kingName))
                                 serverName = string.Format("{0}#{1}", data.kingName, serverId);
                            else
                                serverName = string.Format(LanguageManager.Instance.GetLanguage("KingdomName"), serverId);


                            UIManager.Instance.ShowLua("ServerInfoView", UILayer.Pupop, false, database.myServerId, data.serverId, serverName, data.playerName, data.level, data.kingName);
                        }
                        break;
                    }
                }

                break;
        }
    }
    public void Dispose()
    {
        Message.Instance.Remove(MsgCMD.ServerListRefresh, this);
        Message.Instance.Remove(MsgCMD.SettingLanguage, this);
        Global.sceneCtrl = null;

        if (sceneCtrl != null)
        {
            sceneCtrl.Dispose();
            sceneCtrl = null;
        }

        if (pointMgr != null)
        {
            pointMgr.Dispose();
        }
        if (database != null)
        {
            database.Clear();
        }

        WarFog.Instance.OnRestartGame();
        gameObject.SetActive(false);
        
        GameUtils.GC(true);
    }
}
