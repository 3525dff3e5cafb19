/*
 * Sets up and runs a battle scene. Init sizes the client and server battle grids, finds the scene
 * transforms and attaches a SceneController that drags the camera. It then creates the
 * troop-placement manager (only when the battle is not a record) and the BattleLogic, which calls
 * back into SetScene and SetEndScene. Unity's FixedUpdate, Update and LateUpdate pass each frame
 * to whichever managers exist. MouseEventHandler passes input from the SceneController on to those
 * managers. Dispose releases them, hides the battle view and deactivates the object.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class BattleScene : MonoBehaviour {
    private Camera mCamera;
    private SceneController sceneCtrl;

    private EmbattleMgr embattleMgr;//布兵逻辑
    private UnitClickMgr unitClickMgr;//点击战斗战斗单位，选中攻击目标
    private BattleLogic battleLogic;//战斗逻辑

    private Transform sceneTf;
    private Transform wallTf;
    private Transform brokenWallTf;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init() {
        int battleGridRows = 20;
        int battleGridCols = 45;
        //设置公共地图
        CBattleGridUtils.SetBattlGridSize(battleGridRows, battleGridCols);
        // The server grid has twice the rows and columns of the client grid, so 20 by 45 becomes
        // 40 by 90.
        SBattleGridUtils.SetBattleGridSize(battleGridRows * 2, battleGridCols * 2);
        Transform tf = transform;
        sceneTf = tf.Find("SceneLand");
        wallTf = sceneTf.Find("Battle sence_1_wall");
        brokenWallTf = sceneTf.Find("Battle sence_1_wall_broken");

        mCamera = Global.MainCamera;

        Transform touchCollider = tf.Find("TouchCollider");

        //拖动地图脚本
        sceneCtrl = gameObject.AddComponent<SceneController>();
        Global.sceneCtrl = sceneCtrl;

        // MouseEventHandler is passed in here, so SceneController reports every touch or mouse
        // event through it.
        sceneCtrl.SetCamera(
            Global.MainCamera,
            touchCollider,
            MouseEventHandler,
            180,
            290,
            LayerMask.GetMask("Touch"),
            500,
            new Vector4(-190f, 120f, 180f, -170f));
        sceneCtrl.CameraSpringBackDistance = 40;
        sceneCtrl.CameraDistanceDelta = 0.4f;

        // In a record the placement manager is never created and stays null. The null checks in
        // the frame methods, Dispose and MouseEventHandler rely on this.
        if (!DatabaseManager.BattleDatabase.IsRecord) {
            embattleMgr = new EmbattleMgr(0, battleGridRows);
            embattleMgr.Init(tf.Find("EmbattleContainer"), sceneCtrl);
        }

        SteerParams steerParams = new SteerParams();
        // SetScene and SetEndScene are passed as callbacks, so BattleLogic decides the rotation,
        // camera point and wall state.
        battleLogic = new BattleLogic(tf.Find("ArmyContainer"), tf.Find("BulletContainer"), tf.Find("EffectContainer"), steerParams, SetScene, SetEndScene);
        battleLogic.InitBattle();

        // This is the same IsRecord test that guards creation, so embattleMgr exists before it
        // gets the right team's army types.
        if (!DatabaseManager.BattleDatabase.IsRecord) {
            var types = battleLogic.BattleServerMgr.GetRightTeamAllArmyType();
            embattleMgr.RightTeamArmyTypes = types;
        }

        battleLogic.ShowView(embattleMgr);

        SetAntialiasing();

        // Clicking a unit to select a target is only set up for the Spy and CheckTroop_March scene
        // types.
        if (DatabaseManager.BattleDatabase.sceneType == BattleSceneType.Spy
            || DatabaseManager.BattleDatabase.sceneType == BattleSceneType.CheckTroop_March) {
            unitClickMgr = new UnitClickMgr(battleLogic);
        }
    }

    /// <summary>
    /// 设置旋转以及相机的位置，是否显示围墙
    /// </summary>
    private void SetScene(bool isRotate, bool isShowWall,Vector3 cameraPos) {
        Vector3 v = Vector3.zero;
        // When isRotate is false the scene turns 180 degrees around Y. When it is true the Y
        // rotation stays at 0.
        v.y = isRotate ? 0 : 180;
        sceneTf.localRotation = Quaternion.Euler(v);

        if (isRotate) {
            // The camera limits are replaced only for the rotated layout. Otherwise the limits
            // given in Init stay in force.
            sceneCtrl.ResetRect(new Vector4(-170, 60, 190, -180));
        }
        sceneCtrl.Point = cameraPos;
        sceneCtrl.SetCameraPosition(false);
        if (wallTf != null) wallTf.gameObject.SetActive(isShowWall);
        // The broken wall is always hidden here and can only be shown by SetEndScene.
        if (brokenWallTf != null) brokenWallTf.gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置战斗结束的场景
    /// </summary>
    private void SetEndScene(bool isShowWall) {
        // If isShowWall is false, neither wall changes.
        if (isShowWall) {
            if (wallTf != null) wallTf.gameObject.SetActive(false);
            if (brokenWallTf != null) brokenWallTf.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 设置抗锯齿
    /// </summary>
    private void SetAntialiasing() {
        // The camera's Antialiasing component is enabled only when all of these hold: the device
        // is not low profile, the frame rate is not 30, the device model has none of the listed
        // prefixes, and the platform is not Android.
        if (Global.IsLowProfile()) return;
        if (Global.FrameRate == 30) return;

        string dm = SystemInfo.deviceModel;
        if (dm.StartsWith("iPad5", System.StringComparison.Ordinal)
            || dm.StartsWith("iPad4", System.StringComparison.Ordinal)
            || dm.StartsWith("iPhone5", System.StringComparison.Ordinal)
            || dm.StartsWith("iPhone6", System.StringComparison.Ordinal)
            || dm.StartsWith("iPhone7", System.StringComparison.Ordinal)
            || dm.StartsWith("iPhone8", System.StringComparison.Ordinal)) {
            return;
        }
        if (Application.platform != RuntimePlatform.Android) {
            Antialiasing antialiasing = mCamera.gameObject.GetComponent<Antialiasing>();
            antialiasing.enabled = true;
        }
    }


    void FixedUpdate() {
        if (battleLogic != null) battleLogic.FixedUpdate();
    }

    void Update() {
        if (battleLogic != null) battleLogic.Update();
        if (embattleMgr != null) embattleMgr.OnUpdate();
    }

    void LateUpdate() {
        if (embattleMgr != null) embattleMgr.OnLaterUpdate();
    }

    public void Dispose() {
        // The global controller reference is cleared first, so other code stops reaching a
        // controller that is being disposed.
        Global.sceneCtrl = null;
        if (battleLogic != null) {
            battleLogic.Dispose();
            battleLogic = null;
        }
        if (embattleMgr != null) {
            embattleMgr.Dispose();
            embattleMgr = null;
        }
        if (unitClickMgr != null) {
            unitClickMgr.Dispose();
            unitClickMgr = null;
        }
        if (sceneCtrl != null) {
            sceneCtrl.Dispose();
            sceneCtrl = null;
        }
        gameObject.SetActive(false);
        UIManager.Instance.Hide("BattleMainView");
        GameUtils.GC(true);
    }

    /// <summary>
    /// 获取鼠标按下的碰撞
    /// </summary>
    private void MouseEventHandler(SceneController.MouseEvent type, bool isUI, bool isStop) {
        // One event can reach both managers. The placement manager gets it only while isEmbattled
        // is true.
        if (unitClickMgr != null) {
            unitClickMgr.MouseEventHandler(mCamera, sceneCtrl, type, isUI, isStop);
        }
        if (embattleMgr != null && embattleMgr.isEmbattled) {
            embattleMgr.MouseEventHandler(mCamera, sceneCtrl, type, isUI, isStop);
        }
    }
}
