/*
 * Shared helper behind each map tile. SetObject creates the model from its resource under the tile
 * transform. SetData stores the tile data and, for non-monster types, moves the tile to its hex
 * position and shows a pooled alliance tag label. Name and tag labels live in UI layers rather
 * than under the model, so Update places them over the tile each frame or hides them. Clear
 * returns the pooled labels and cancels the timer while keeping the model; Dispose also destroys
 * the model.
 */
using slg.protocol;
using UnityEngine;

/// <summary>
/// 地图格子资源
/// </summary>
public class MapGridBase
{
    #region 属性字段
    protected MapData mapData;

    /// <summary>
    /// Null until SetObject runs; MapGrid and the subclasses test it to tell whether the model is
    /// built.
    /// </summary>
    public GameObject mGameObject { get; protected set; }

    /// <summary>
    /// The tile's own transform: the model is parented to it and both labels follow its position.
    /// </summary>
    protected Transform gridTf;
    protected Transform cameraTf;
    protected Transform mTransform;


    //名称
    string namePrefab = null; //小地图名字
    protected GameObject nameObj;
    protected Transform nameTf;
    /// <summary>
    /// Added to the tile position when placing the name label; it stays zero unless a subclass sets
    /// it.
    /// </summary>
    protected Vector3 nameOffset = Vector3.zero;

    //别名
    string allianceTagPrefab = null;
    protected GameObject allianceTagObj;
    protected Transform allianceTagTf;
    private UISprite TagSpr;
    private UISprite TagBg;
    private UILabel TagLab;

    /// <summary>
    /// Timer id available to subclasses, -1 when none; Clear cancels it.
    /// </summary>
    protected int timeId = -1;
    #endregion

    public string NamePrefab 
    {
        set { namePrefab = value; }
    }

    #region 成员方法
    /// <summary>
    /// 设置格子对象
    /// </summary>
    public virtual void SetObject(string resId, Transform gridTf, Transform cameraTf)
    {
        this.gridTf = gridTf;
        this.cameraTf = cameraTf;

        // The instance comes from the loaded resource keyed by resId, so this needs the resource
        // to be present.
        mGameObject = ResourceManager.Instance.GetResourceGO(resId, resId);
        GameUtils.ResetShader(mGameObject);
        mTransform = mGameObject.transform;
        mTransform.parent = gridTf;
        mTransform.localPosition = Vector3.zero;

        // A "Building" child, when present, is turned to face along the camera's forward
        // direction.
        Transform build = mTransform.Find("Building");
        if (build != null)
        {
            build.forward = cameraTf.forward;
        }

        // Enable runs last, so subclasses hook in with the model already parented and placed.
        Enable();
    }

    public virtual void Enable()
    {

    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="mapData">地图格子数据</param>
    public virtual void SetData(MapData mapData)
    {
        this.mapData = mapData;

        // 怪物的名称和地图上的一样获取
        if (mapData.type != MapGridType.MAP_GRID_TYPE_MONSTER
            && mapData.type != MapGridType.MAP_GRID_TYPE_BOSS
            && mapData.type != MapGridType.MAP_GRID_TYPE_ACTIVITY_MONSTER)
        {
            allianceTagPrefab = "MapAllianceTag";
            SetPosition();
            SetAllianceTag();
        }
    }

    public virtual void CheckData()
    {
        // Reapplies the stored data through the virtual SetData, so subclass work runs as well.
        SetData(mapData);
    }

    /// <summary>
    /// 更新名称和别名位置
    /// </summary>
    public virtual void Update(bool isShow)
    {
        // isShow comes from MapGrid.LateUpdate.
        SetNamePos(isShow);
        SetAllianceTagPos(isShow);
    }

    /// <summary>
    /// 设置名称
    /// </summary>
    protected virtual void SetName(string prefab)
    {
        namePrefab = prefab;

        // The label is taken from the pool only once; later calls keep it, although namePrefab is
        // updated on every call.
        if (nameTf == null)
        {
            nameObj = PoolManager.Instance.GetAtPool(PoolType.View, namePrefab, null);
            if (nameObj == null)
            {
                GameUtils.LogError(string.Format("SetName,nameObj is null, prefab =={0}", this.namePrefab));
                return;
            }
            nameObj.SetActive(false);

            nameTf = nameObj.transform;

            int cnt = nameTf.childCount;
            for (int i = 0; i < cnt; i++)
            {
                // Only the child objects move to the Build layer; the root keeps the layer it had
                // in the pool.
                nameTf.GetChild(i).gameObject.layer = LayerMask.NameToLayer("Build");//特殊layer

            }

            UIManager.Instance.AddChild(nameTf, UILayer.Scene);
            // The scale counters the UI camera size: orthographicSize 1 gives a scale of 3, and
            // 1.5 gives 2.
            nameTf.localScale = Vector3.one * 3f * (1f / UIManager.UICamera.orthographicSize);
        }
    }

    /// <summary>
    /// 设置位置
    /// </summary>
    public void SetPosition()
    {
        Vector3 position = new Vector3();
        // Without a tile transform nothing moves; y is pinned to 0 and HexUtils fills x and z from
        // the grid coordinates.
        if (gridTf != null)
        {
            position.y = 0f;
            HexUtils.GridToWorld(mapData.posX, mapData.posY, out position.x, out position.z);
            gridTf.position = position;
        }
    }

    /// <summary>
    /// 设置别名
    /// </summary>
    public void SetAllianceTag()
    {
        // When no tag exists for this objId, any tag still held is released.
        if (AllianceTagShare.HaveAllianceTag(mapData.objId))
        {
            if (allianceTagTf == null)
            {
                allianceTagObj = PoolManager.Instance.GetAtPool(PoolType.View, allianceTagPrefab, null);
                if (allianceTagObj == null)
                {
                    GameUtils.LogError(string.Format("SetAllianceTag,aliianceTagObj is null, prefab =={0}", "MapAllianceTag"));
                    return;
                }
                allianceTagObj.SetActive(false);
                allianceTagTf = allianceTagObj.transform;
                UIManager.Instance.AddChild(allianceTagTf, UILayer.MapUI);
                allianceTagTf.localScale = Vector3.one * 3f * (1f / UIManager.UICamera.orthographicSize);
            }
            if (allianceTagObj != null)
            {
                // Each widget is looked up and filled only while its cached reference is null, so
                // text, background and sprite are set once per pooled label until ClearAllianceTag
                // resets them.
                if (TagLab == null)
                {
                    TagLab = allianceTagTf.Find("DialogBg/DialogMsg").GetComponent<UILabel>();
                    if (TagLab != null)
                    {
                        TagLab.text = AllianceTagShare.GetDecForObjId(mapData.objId);
                    }
                }

                if (TagBg == null)
                {
                    TagBg = allianceTagTf.Find("DialogBg").GetComponent<UISprite>();
                    if (TagLab.text.Length <= 0)
                    {
                        TagBg.gameObject.SetActive(false);
                    }
                    else
                    {
                        TagBg.gameObject.SetActive(true);
                        // The background pads the label by 20 in each direction, so a 100x30 label
                        // gets a 120x50 background; it is hidden when the text is empty.
                        TagBg.width = TagLab.width + 20;
                        TagBg.height = TagLab.height + 20;
                    }
                }

                if (TagSpr == null)
                {
                    TagSpr = allianceTagTf.Find("Spr").GetComponent<UISprite>();
                    if (TagSpr != null)
                    {
                        // The sprite name is "AllianceTag" followed by the tag type the share
                        // reports for this objId.
                        TagSpr.spriteName = "AllianceTag" + AllianceTagShare.GetTypeForObjId(mapData.objId);
                    }
                }
            }

            // Tiles carrying small imperial data lift the tag higher, to 220 and 154 instead of
            // 138 and 72.
            if (mapData.mapSmallImperial == null)
            {
                TagBg.gameObject.transform.localPosition = new Vector3(0, 138, 0);
                TagSpr.gameObject.transform.localPosition = new Vector3(0, 72, 0);
            }
            else
            {
                TagBg.gameObject.transform.localPosition = new Vector3(0, 220, 0);
                TagSpr.gameObject.transform.localPosition = new Vector3(0, 154, 0);
            }
        }
        else
        {
            ClearAllianceTag();
        }
    }

    /// <summary>
    /// 设置名称位置
    /// </summary>
    public void SetNamePos(bool isShow)
    {
        if (nameTf != null)
        {
            if (isShow)
            {
                // The position is refreshed only while shown, but the active state always follows
                // isShow.
                nameTf.position = gridTf.position + nameOffset;
            }
            nameObj.SetActive(isShow);
        }
    }

    public void SetAllianceTagPos(bool isShow)
    {
        if (allianceTagTf != null)
        {
            if (isShow && gridTf != null)
            {
                // The tag is placed 0.5 above the tile.
                allianceTagTf.position = gridTf.position + new Vector3(0, 0.5f, 0);
            }

            if (allianceTagObj != null)
            {
                allianceTagObj.SetActive(isShow);
            }
        }
    }    

    //被攻击
    public virtual void UnderAtk()
    {
    }

    public virtual void RemoveUnderAtk(bool isDie)
    {
    }
    #endregion

    #region 

    /// <summary>
    /// Removes the tag from the UI and returns it to the pool under allianceTagPrefab. It also
    /// drops the widget references so the next SetAllianceTag looks them up again.
    /// </summary>
    private void ClearAllianceTag()
    {
        if (allianceTagTf != null)
        {
            UIManager.Instance.RemoveChild(allianceTagTf);
            allianceTagTf = null;
        }
        if (allianceTagObj != null)
        {
            PoolManager.Instance.AddToPool(allianceTagPrefab, allianceTagObj);
            allianceTagObj = null;
        }
        if (TagSpr != null)
        {
            TagSpr = null;
        }
        if (TagLab != null)
        {
            TagLab = null;
        }
        if (TagBg != null)
        {
            TagBg = null;
        }
    }

    /// <summary>
    /// 回收资源清理数据
    /// </summary>
    public virtual void Clear()
    {
        // Any pending timer is cancelled before the data and labels are released.
        if (timeId != -1)
        {
            TimerManager.Instance.Remove(ref timeId);
        }

        mapData = null;
        if (nameTf != null)
        {
            UIManager.Instance.RemoveChild(nameTf);
            nameTf = null;
        }

        if (nameObj != null)
        {
            // Returned to the pool under the prefab name it was taken with.
            PoolManager.Instance.AddToPool(namePrefab, nameObj);
            nameObj = null;
        }

        ClearAllianceTag();
    }

    /// <summary>
    /// 销毁资源
    /// </summary>
    public virtual void Dispose()
    {
        // Clear releases the labels first; then the model is destroyed and the transform
        // references are dropped.
        Clear();

        gridTf = null;
        mTransform = null;
        if (mGameObject != null)
        {
            GameObject.DestroyImmediate(mGameObject);
            mGameObject = null;
        }

        cameraTf = null;
    }
    #endregion
}
