/*
 * Drives one map tile as a MonoBehaviour wrapper. It picks a per-type MapGridBase helper for the
 * model and labels, and a MapGridEffect for particles, then forwards data, attack and lifecycle
 * calls to them. Init builds the model at once when its resource is present; otherwise it starts a
 * load and finishes in RecvMsg when the LoadComplete message for the same resId arrives. SetData
 * must follow Init, and Clear or Dispose end the cycle. A cleared tile can be reused through
 * Restart and SetData, and each frame LateUpdate asks the helper to place or hide its labels.
 */
using System;
using System.Collections.Generic;
using slg.protocol;
using UnityEngine;

/// <summary>
/// 地图格子基类
/// </summary>
public class MapGrid : MonoBehaviour, IMessage
{
    [HideInInspector]
    public string resId;
    [HideInInspector]
    public MapData mapData;

    /// <summary>
    /// Cached in Awake, which runs during AddComponent in Create, so Init can parent the tile
    /// straight away.
    /// </summary>
    private GameObject mGameObject;
    private Transform mTransform;
    private Transform cameraTf;
    private MapGridBase mapGridBase;
    private MapGridEffect mapGridEffect;

    /// <summary>
    /// Copied from the data in SetData so IsEqual and LateUpdate can check the tile's coordinates
    /// without reading mapData.
    /// </summary>
    private int posX;
    private int posY;

    /// <summary>
    /// Id of the delayed hit effect timer, -1 when none, kept so Dispose can cancel a pending call.
    /// </summary>
    private int timeId = -1;

    #region 游戏对象周期函数
    void Awake()
    {
        this.mTransform = transform;
        this.mGameObject = gameObject;
    }

    void LateUpdate()
    {
        // Labels are hidden only when this tile is the operate position and MapOperateView is open
        // at the same time; in every other case the helper positions and shows them.
        mapGridBase.Update(!DatabaseManager.MapDatabase.IsOperatePos(posX, posY) || !UIManager.Instance.IsShow("MapOperateView"));
    }
    #endregion //游戏对象周期函数

    #region 实现IMessage接口
    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case MsgCMD.LoadComplete: //资源加载完成
                {
                    // LoadComplete is broadcast for every loaded resource, so only the message
                    // whose first argument equals this tile's resId finishes the build.
                    if (resId.Equals(data[0]))
                    {
                        // Unsubscribing first means a second LoadComplete for the same resId
                        // cannot build the model again.
                        Message.Instance.Remove(MsgCMD.LoadComplete, this);

                        mapGridBase.SetObject(resId, mTransform, cameraTf);
                        mapGridBase.SetPosition(); //更新格子位置
                        // Re-runs SetData on the helper now that the model exists, because the
                        // subclass SetData overrides only build their visuals once mGameObject is
                        // set.
                        mapGridBase.CheckData();
                    }
                }
                break;
        }
    }
    #endregion //实现IMessage接口

    #region 类静态方法

    /// <summary>
    /// 创建一个格子对象
    /// </summary>
    /// <param name="resId">格子资源ID</param>
    /// <returns>新创建的格子对象</returns>
    public static MapGrid Create(string resId)
    {
        // A bare GameObject with no parent or helper yet; Init supplies both.
        GameObject go = new GameObject();
        MapGrid grid = go.AddComponent<MapGrid>();
        return grid;
    }

    #endregion //类静态方法

    #region 成员方法

    /// <summary>
    /// 初始化格子
    /// </summary>
    /// <param name="resId">资源ID</param>
    /// <param name="parent">父容器</param>
    public void Init(string resId, MapGridType type, Transform parent, Transform cameraTf)
    {
        this.resId = resId;
        this.cameraTf = cameraTf;
        mTransform.parent = parent;

        // Maps each grid type to a helper. Monsters, bosses and activity monsters share
        // MapGridMonster, which receives the type, and house tiles get no MapGridEffect.
        if(type == MapGridType.MAP_GRID_TYPE_PLAYER)
        {
            mapGridBase = new MapGridPlayer();
            mapGridEffect = new MapGridEffect(mTransform);
        }
        else if(type == MapGridType.MAP_GRID_TYPE_RESOURCE)
        {
            mapGridBase = new MapGridResource();
            mapGridEffect = new MapGridEffect(mTransform);
        }
        else if (type == MapGridType.MAP_GRID_TYPE_ALLIANCE)
        {
            mapGridBase = new MapGridAlliance();
            mapGridEffect = new MapGridEffect(mTransform);
        }
        else if (type == MapGridType.MAP_GRID_TYPE_HOUSE)
        {
            mapGridBase = new MapGridBase();
        }
        else if (type==MapGridType.MAP_GRID_TYPE_MONSTER 
            || type==MapGridType.MAP_GRID_TYPE_BOSS 
            || type == MapGridType.MAP_GRID_TYPE_ACTIVITY_MONSTER)
        {
            mapGridBase = new MapGridMonster(type);
            mapGridEffect = new MapGridEffect(mTransform);
        }
        else if (type == MapGridType.MAP_GRID_TYPE_IMPERIAL_CITY)
        {
            mapGridBase = new MapGridBase();
            mapGridEffect = new MapGridEffect(mTransform);
        }
        else if (type == MapGridType.MAP_GRID_TYPE_IMPERIAL_RESOURCE)
        {
            mapGridBase = new MapGridImperialRes();
            mapGridEffect = new MapGridEffect(mTransform);
        }
        else if (type == MapGridType.MAP_GRID_SMALL_IMPERIAL_CITY)
        {
            mapGridBase = new MapGridSmallImperial();
            mapGridEffect = new MapGridEffect(mTransform);
        }
        

        // With the resource already present, the model is built now; otherwise LoadManager fetches
        // it and RecvMsg builds it on the LoadComplete for this resId.
        if (ResourceManager.Instance.HasResource(resId))
        {
            //有资源包
            mapGridBase.SetObject(resId, mTransform, cameraTf);
        }
        else
        {
            LoadManager.Instance.Load(resId, null);
            Message.Instance.Add(MsgCMD.LoadComplete, this);
        }
    }

    /// <summary>
    /// Reuses a pooled grid: the model is built if it was never built and its bundle is now
    /// present; while the bundle is still loading, the grid listens again for its completion.
    /// </summary>
    public void Restart()
    {
        // When the model already exists neither branch runs and only Enable is called; when it is
        // built here, SetObject has already called Enable once before the call below.
        if (mapGridBase.mGameObject == null 
            && ResourceManager.Instance.HasResource(resId))
        {        
            mapGridBase.SetObject(resId, mTransform, cameraTf);
        }
        else if (mapGridBase.mGameObject == null)
        {
            Message.Instance.Add(MsgCMD.LoadComplete, this);
        }
        mapGridBase.Enable();
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="mapData">地图格子数据</param>
    public void SetData(MapData mapData)
    {
        this.mapData = mapData;
        posX = mapData.posX;
        posY = mapData.posY;

        mapGridBase.SetData(mapData);

        // Activated here because Clear deactivates the tile when it is recycled.
        mGameObject.SetActive(true);

        SetEffect();
    }

    public void RefreshData()
    {
        // Reapplies the stored data through SetData, refreshing the helper visuals and effects in
        // place.
        SetData(this.mapData);
    }

    /// <summary>
    /// 检测是否同一个坐标
    /// </summary>
    public bool IsEqual(int posX, int posY)
    {
        // Matches only when both coordinates equal the values cached by the last SetData; a tile
        // never given data holds 0,0.
        return posX == this.posX && posY == this.posY;
    }

    /// <summary>
    /// 回收资源清理数据
    /// </summary>
    public void Clear()
    {
        // Dropping the listener stops a load that finishes after recycling from building a model
        // into this tile.
        Message.Instance.Remove(MsgCMD.LoadComplete, this);

        mapData = null;
        if (mapGridBase != null)
        {
            mapGridBase.Clear();
        }

        if (mapGridEffect!=null)
        {
            mapGridEffect.Clear();
        }

        if (mGameObject != null)
        {
            // Only deactivated: the helper, effect object and model stay for reuse by Restart.
            mGameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 销毁资源
    /// </summary>
    public void Dispose()
    {
        // Clear runs first to release labels and particles; then the helper destroys its model and
        // the tile itself is destroyed.
        Clear();

        cameraTf = null;

        if (mapGridBase != null)
        {
            mapGridBase.Dispose();
            mapGridBase = null;
        }

        // Cancelling the pending hit timer keeps its callback from reaching the effect object
        // after it is disposed.
        if(timeId !=-1)
        {
            TimerManager.Instance.Remove(timeId);
            timeId = -1;
        }

        if(mapGridEffect!=null)
        {
            mapGridEffect.Dispose();
            mapGridEffect = null;
        }

        mTransform = null;
        if (mGameObject != null)
        {
            GameObject.DestroyImmediate(mGameObject);
            mGameObject = null;
        }
    }
    #endregion //成员方法

    #region 对外公开方法

    /// <summary>
    /// 被该对象攻击的表现
    /// </summary>
    public void UnderAtkEffect()
    {
        string eftName = string.Empty;
        float kfTime = 0;
        // The effect name follows the tile type; types with no branch keep an empty name and no
        // delay.
        if (mapData.type == MapGridType.MAP_GRID_TYPE_PLAYER
            || mapData.type == MapGridType.MAP_GRID_TYPE_RESOURCE)
        {
            eftName = "Eft_shougongji";
        }
        else if (mapData.type == MapGridType.MAP_GRID_TYPE_IMPERIAL_CITY) 
        {
            eftName = "Eft_lianmengshougongji";
        }
        else if(mapData.type == MapGridType.MAP_GRID_TYPE_ALLIANCE)
        {
            if(mapData.mapAlliance.type == AllianceBuildType.AllianceBuildingFlag)
            {
                eftName = "Eft_qizishougongji";
            }
            else
            {
                eftName = "Eft_lianmengshougongji";
            }
        }
        else if(mapData.type== MapGridType.MAP_GRID_TYPE_BOSS
            || mapData.type == MapGridType.MAP_GRID_TYPE_MONSTER
            || mapData.type == MapGridType.MAP_GRID_TYPE_ACTIVITY_MONSTER)
        {
            eftName = "Eft_gongji_daoguang";
      
            // Monster kinds also play the helper's own hit reaction and show the particle after
            // kfTime 2 through the timer, while every other type shows it at once.
            kfTime = 2;
            mapGridBase.UnderAtk();
        }

        if(kfTime <= 0)
        {
            mapGridEffect.UnderAtk(eftName);
        }
        else
        {
            // The timer id is stored so Dispose can cancel the call if the tile goes away first.
            timeId = TimerManager.Instance.Add((int value)=>
            {
                mapGridEffect.UnderAtk(eftName);
            },kfTime,1,false);
        }
    }

    /// <summary>
    /// 取消被攻击表现
    /// </summary>
    public void RemoveAtkEffect(bool isDie)
    {
        // Both parts are reset, and only the helper receives isDie.
        mapGridBase.RemoveUnderAtk(isDie);

        mapGridEffect.RemoveUnderAtk();
    }
    #endregion //对外公开方法  

    #region 内部实现方法

    /// <summary>
    /// 设置基地火,无战火保护,探测保护表现
    /// </summary>
    private void SetEffect()
    {
        // Player bases can show fire, war protection and spy protection. Resource tiles show war
        // protection, small imperial cities show it for any Status other than 3, and activity
        // monsters get their scaled activity effect. Other types add nothing here.
        if (mapData.type == MapGridType.MAP_GRID_TYPE_PLAYER)
        {
            mapGridEffect.CheckFire(mapData.mapPlayer.isBurning);
            mapGridEffect.CheckFreeWar(mapData.mapPlayer.HasAtkProtect, mapData.type);
            mapGridEffect.CheckReverseSpy(mapData.mapPlayer.HasSpyProtect);
        }
        else if(mapData.type == MapGridType.MAP_GRID_TYPE_RESOURCE)
        {
            mapGridEffect.CheckFreeWar(mapData.mapResource.hasAtkProtect, mapData.type);
        }
        else if(mapData.type == MapGridType.MAP_GRID_SMALL_IMPERIAL_CITY)
        {
            mapGridEffect.CheckFreeWar((mapData.mapSmallImperial.Status != 3),mapData.type);
        }
        else if(mapData.type == MapGridType.MAP_GRID_TYPE_ACTIVITY_MONSTER)
        {
            mapGridEffect.CheckAcitivityEft(mapData.mapMonster.bossType,mapData.mapMonster.eftScale);
        }
    }
    #endregion //内部实现方法
}
