/*
 * Default behaviour for a war map cell, used as is for walls and extended by the castle behaviour.
 * SetObject creates the model under the cell's transform and points its Building child the same
 * way as the camera. SetData stores the data and moves the cell to its hex position; for walls and
 * gates it also picks which child models show and how they face, depending on whether the cell is
 * below row 10. SetName takes a name label from the UI pool, and Update makes it follow the cell.
 * Clear returns the label but keeps the model, and Dispose destroys the model.
 */
using UnityEngine;

public class AllianceWarGridBase
{
    protected WarMapData mapData;

    public GameObject mGameObject { get; protected set; }
    protected Transform gridTf;
    protected Transform cameraTf;
    protected Transform mTransform;
    private string namePrefab;
    protected GameObject nameObj;
    protected Transform nameTf;
    /// <summary>
    /// Added to the cell position when the name label is placed; zero unless a subclass changes it.
    /// </summary>
    protected Vector3 nameOffset = Vector3.zero;

    public virtual void SetObject(string resId, Transform gridTf, Transform cameraTf)
    {
        this.gridTf = gridTf;
        this.cameraTf = cameraTf;
        mGameObject = ResourceManager.Instance.GetResourceGO(resId, resId);
        GameUtils.ResetShader(mGameObject);
        mTransform = mGameObject.transform;
        mTransform.parent = gridTf;
        Transform tempTf = mTransform.Find("Building");
        if (tempTf != null)
        {
            // Aligns the Building child's forward axis with the camera's.
            tempTf.forward = cameraTf.forward;
        }
        Enable();
    }

    public virtual void Enable()
    {

    }

    public virtual void SetData(WarMapData mapData)
    {
        this.mapData = mapData;
        SetPosition();
    }

    public virtual void CheckData()
    {
        // Re-applies the stored data once the model is attached; SetPosition then reads mapData,
        // so it must be set.
        SetData(mapData);
    }

    public virtual void Update(bool isShow)
    {
        SetNamePos(isShow);
    }
    
    protected virtual void SetName(string prefab)
    {
        namePrefab = prefab;
        // The label is created once and reused until Clear; later calls only record the prefab
        // name.
        if (nameTf == null)
        {
            nameObj = PoolManager.Instance.GetAtPool("View", namePrefab, null);
            nameObj.SetActive(false);
            nameTf = nameObj.transform;
            UIManager.Instance.AddChild(nameTf, UILayer.Scene);
            // Scale is inverse to the UI camera's orthographic size: size 5 gives 1 / 5 * 3 = 0.6
            // on each axis.
            nameTf.localScale = 1 / UIManager.UICamera.orthographicSize * 3 * Vector3.one;
        }
    }
    
    public void SetPosition()
    {
        Vector3 tempPos = default(Vector3);
        // Before SetObject, gridTf is null and nothing moves, which is why RecvMsg calls
        // SetPosition again after attaching the model.
        if (gridTf != null)
        {
            tempPos.y = 0;
            HexUtils.GridToWorld(mapData.posX, mapData.posY, out tempPos.x, out tempPos.z);
            gridTf.position = tempPos;
            if (mapData.type == AllianceWarGridType.WALL)
            {
                // Walls below row 10 show the up floor and are turned 180 degrees; walls from row
                // 10 on show the down floor at 0 degrees.
                if (mapData.posY < 10)
                {
                    mTransform.Find("Map_Alliance_war_floor_up").gameObject.SetActive(true);
                    mTransform.Find("Map_Alliance_war_floor_down").gameObject.SetActive(false);
                    mTransform.localEulerAngles = new Vector3(0, 180, 0);
                }
                else
                {
                    mTransform.Find("Map_Alliance_war_floor_up").gameObject.SetActive(false);
                    mTransform.Find("Map_Alliance_war_floor_down").gameObject.SetActive(true);
                    mTransform.localEulerAngles = new Vector3(0, 0, 0);
                }

                Transform tempTf = mTransform.Find("Map_Alliance war_wall");
                if (tempTf)
                {
                    UnitObjRender uor = tempTf.GetComponent<UnitObjRender>();
                    if (uor)
                    {
                        // The wall's render flag is true only below row 10.
                        uor.SetRender(mapData.posY < 10);
                    }
                }
            }
            else if (mapData.type == AllianceWarGridType.GATE)
            {
                //城门关闭
                Transform tempTf = mTransform.Find("MapAllianceWarDoor1");
                if (tempTf)
                {
                    // The closed door shows only while the gate is intact, and the open door only
                    // once it is broken.
                    if (mapData.isBroken)
                    {
                        tempTf.gameObject.SetActive(false);
                    }
                    else
                    {
                        tempTf.gameObject.SetActive(true);
                        // Gates face 0 degrees below row 10 and 180 degrees from row 10 on, the
                        // reverse of walls; their render flag is true only from row 10 on.
                        tempTf.localEulerAngles = new Vector3(0, mapData.posY < 10 ? 0 : 180, 0);
                        UnitObjRender uor = tempTf.GetComponent<UnitObjRender>();
                        if (uor)
                        {
                            uor.SetRender(mapData.posY >= 10);
                        }
                    }
                }

                //城门打开
                tempTf = mTransform.Find("MapAllianceWarDoor2");
                if (tempTf)
                {
                    if (mapData.isBroken)
                    {
                        tempTf.gameObject.SetActive(true);
                        tempTf.localEulerAngles = new Vector3(0, mapData.posY < 10 ? 0 : 180, 0);
                        UnitObjRender uor = tempTf.GetComponent<UnitObjRender>();
                        if (uor)
                        {
                            uor.SetRender(mapData.posY >= 10);
                        }
                    }
                    else
                    {
                        tempTf.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    public void SetNamePos(bool isShow)
    {
        if (nameTf != null)
        {
            if (isShow)
            {
                // The label moves only while it is shown; a hidden label keeps its last position.
                nameTf.position = gridTf.position + nameOffset;
            }
            // nameObj is set whenever nameTf is, since SetName sets both and Clear clears both.
            nameObj.SetActive(isShow);
        }
    }

    public virtual void Clear()
    {
        mapData = null;
        if (nameTf != null)
        {
            // The label is detached from the UI before it goes back to the pool under its prefab
            // name.
            UIManager.Instance.RemoveChild(nameTf);
            nameTf = null;
        }
        if (nameObj != null)
        {
            PoolManager.Instance.AddToPool(namePrefab, nameObj);
            nameObj = null;
        }
    }

    public virtual void Dispose()
    {
        // Clear leaves the model in place; Dispose destroys it afterwards.
        Clear();
        gridTf = null;
        cameraTf = null;
        mTransform = null;
        if (mGameObject != null)
        {
            GameObject.DestroyImmediate(mGameObject);
            mGameObject = null;
        }
    }
}
