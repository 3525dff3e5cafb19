/*
 * A MonoBehaviour for one special map cell (player, gate, base or wall). It picks a behaviour
 * object according to the cell type and creates a MapGridEffect for the cell's effects. Init
 * attaches the model at once if its resource is loaded, and otherwise starts a load and listens
 * for LoadComplete; RecvMsg then attaches the model, places it and re-applies any data that
 * arrived in the meantime. SetData stores the cell data, activates the object and updates break
 * effects, while Clear and Restart let one instance go into a pool and come back. LateUpdate shows
 * the name label each frame unless this cell is the operated position while AllianceWarOperateView
 * is open.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AllianceWarGrid : MonoBehaviour, IMessage
{ 
    private GameObject mGameObject;
    private Transform mTransform;

    [HideInInspector]
    public string resId;
    [HideInInspector]
    public WarMapData mapData;
    private Transform cameraTf;
    private AllianceWarGridBase allianceWarGridBase;
    private MapGridEffect mapGridEffect;
    /// <summary>
    /// Holds the previous data's broken state, so SetData can tell when a gate goes from intact to
    /// broken.
    /// </summary>
    private bool isBroken;

    void Awake()
    {
        mTransform = transform;
        mGameObject = gameObject;
    }

    void LateUpdate()
    {
        // Needs mapData; Clear nulls it but also deactivates the GameObject, and Unity does not
        // run LateUpdate on an inactive object.
        bool isShowName = !(DatabaseManager.AllianceWarDatabase.IsOperatePos(mapData.posX, mapData.posY) && UIManager.Instance.IsShow("AllianceWarOperateView"));
        allianceWarGridBase.Update(isShowName);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case MsgCMD.LoadComplete:
                // Load completions are broadcast, so only the one whose first argument equals
                // resId is handled, and the listener is removed at once so it fires a single time.
                if (resId.Equals(data[0]))
                {
                    Message.Instance.Remove(MsgCMD.LoadComplete, this);
                    allianceWarGridBase.SetObject(resId, mTransform, cameraTf);
                    allianceWarGridBase.SetPosition();
                    // Re-runs SetData with the stored data, so data set before the model existed
                    // now reaches it.
                    allianceWarGridBase.CheckData();
                }
                break;
            default:
                break;
        }
    }
    
    public static AllianceWarGrid Create()
    {
        GameObject obj = new GameObject();
        // Unity runs Awake inside AddComponent on the new active object, so mTransform is set
        // before Init.
        AllianceWarGrid script = obj.AddComponent<AllianceWarGrid>();
        return script;
    }

    public void Init(string resId, AllianceWarGridType type, Transform parent, Transform cameraTf)
    {
        this.resId = resId;
        this.cameraTf = cameraTf;
        mTransform.parent = parent;
        // Gate and base share the castle behaviour, and a wall uses the plain base behaviour; any
        // other type only logs an error.
        if (type == AllianceWarGridType.PLAYER)
        {
            allianceWarGridBase = new AllianceWarGridPlayer();
            mapGridEffect = new MapGridEffect(mTransform);
        }
        else if (type == AllianceWarGridType.GATE || type == AllianceWarGridType.BASE)
        {
            allianceWarGridBase = new AllianceWarGridCastle();
            mapGridEffect = new MapGridEffect(mTransform);
        }
        else if (type == AllianceWarGridType.WALL)
        {
            allianceWarGridBase = new AllianceWarGridBase();
            mapGridEffect = new MapGridEffect(mTransform);
        }
        else
        {
            GameUtils.LogError("Wrong war grid type!");
        }

        if (ResourceManager.Instance.HasResource(resId))
        {
            allianceWarGridBase.SetObject(resId, mTransform, cameraTf);
        }
        else
        {
            // The model is attached later in RecvMsg, when this load finishes.
            LoadManager.Instance.Load(resId, null, string.Empty);
            Message.Instance.Add(MsgCMD.LoadComplete, this);
        }
    }

    /// <summary>
    /// 从内存池中射出时重新启动
    /// </summary>
    public void Restart()
    {
        // Attaches the model if it has finished loading by now; otherwise it listens again for the
        // 1001 message of the pending load, which Clear stopped listening to.
        if (allianceWarGridBase.mGameObject == null)
        {
            if (ResourceManager.Instance.HasResource(resId))
            {
                allianceWarGridBase.SetObject(resId, mTransform, cameraTf);
            }
            else
            {
                Message.Instance.Add(MsgCMD.LoadComplete, this);
            }
        }
        allianceWarGridBase.Enable();
    }

    public void SetData(WarMapData mapData)
    {
        //如果类型为关卡，并在城门损毁为真且之前是非损毁的情况下时，执行城门破坏的特效
        if (this.mapData != null && isBroken != mapData.isBroken)
        {
            // The break effect plays only on a change seen while data was already set, so the
            // first SetData after Init or Clear shows the broken state without the effect.
            if (mapData.isBroken && mapData.type == AllianceWarGridType.GATE)
            {
                mapGridEffect.OnGateBroken();
            }
        }

        this.mapData = mapData;
        isBroken = mapData.isBroken;
        // The behaviour gets the data even while its model is loading; RecvMsg applies it again
        // later.
        allianceWarGridBase.SetData(mapData);
        mGameObject.SetActive(true);
        SetEffect();
    }

    public bool IsEqual(int posX, int posY)
    {
        return posX == mapData.posX && posY == mapData.posY;
    }

    public void Clear()
    {
        Message.Instance.Remove(MsgCMD.LoadComplete, this);

        mapData = null;
        // Releases the label and effects but keeps the behaviour and its model, so Restart can
        // reuse them.
        allianceWarGridBase.Clear();
        if (mapGridEffect != null)
        {
            mapGridEffect.Clear();
        }
        mGameObject.SetActive(false);
    }

    public void Dispose()
    {
        // Clear runs first so the listener and label are released before the behaviour and object
        // are destroyed.
        Clear();
        if (allianceWarGridBase != null)
        {
            allianceWarGridBase.Dispose();
            allianceWarGridBase = null;
        }
        if (mapGridEffect != null)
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
    
    /// <summary>
    /// 玩家有部队来攻打其位置
    /// </summary>
    public void UnderAtkEffect()
    {
        string effectId = string.Empty;
        // Player and gate share one effect and base uses another; for a wall the empty id is
        // passed on after the error.
        if (mapData.type == AllianceWarGridType.PLAYER || mapData.type == AllianceWarGridType.GATE)
        {
            effectId = "Eft_shougongji";
        }
        else if (mapData.type == AllianceWarGridType.BASE)
        {
            effectId = "Eft_lianmengshougongji";
        }
        else
        {
            GameUtils.LogError("UnderAtkEffect failed! Wrong mapData type.");
        }
        mapGridEffect.UnderAtk(effectId);
    }

    public void RemoveAtkEffect()
    {
        mapGridEffect.RemoveUnderAtk();
    }
    
    private void SetEffect()
    {
        // Walls get no break effect; the three other types pass their type and broken flag to
        // CheckBroke.
        if (mapData.type == AllianceWarGridType.PLAYER || mapData.type == AllianceWarGridType.GATE || mapData.type == AllianceWarGridType.BASE)
        {
            mapGridEffect.CheckBroke(mapData.type, mapData.isBroken);
        }
    }
}
