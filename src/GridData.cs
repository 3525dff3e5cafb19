/*
 * A MonoBehaviour for one building grid cell. In Awake it caches its own transform and looks up
 * the optional children "GridFrame", "EffectPos" and "EffectPos1". It then drives the frame's
 * visibility and colour: ShowFrame and HideFrame toggle the frame, and both reset it to the
 * unselected green. SelectThisGrid switches the frame's material colour between the selected tint
 * and green. Members marked NoToLua are not exported to Lua.
 */
using UnityEngine;
using LuaInterface;

// Grid的相关数据
public	class	GridData : MonoBehaviour 
{
	/// <summary>
	/// Assigned once in Awake; only this class can set it.
	/// </summary>
	public Transform mTransform
	{
		get;
		private set;
	}

    /// <summary>
    /// Grid类型
    /// </summary>
    public eBuildingGrid    gridType;

    /// <summary>
    /// Grid的Id
    /// </summary>
    public int      	    gridId;

    #region ---------对象自己的数据-----------

    /// <summary>
    /// Grid对象
    /// </summary>
    GameObject   mGameObject;         // 本身的Gameobject
    /// <summary>
    /// 格子选中框架对象
    /// </summary>
    GameObject   gridFrameObj;
    /// <summary>
    /// 格子选中框架Transform
    /// </summary>
    Transform    gridFrameTf;
    /// <summary>
    /// 格子选中框架颜色组件
    /// </summary>
    Material gridFrameMat;
    /// <summary>
    /// 填充格子的物体
    /// </summary>
    GameObject floorObj;

    /// <summary>
    /// 特效挂接点
    /// </summary>
    [HideInInspector]
    public Transform    effectPos;

    /// <summary>
    /// 特效挂接点1
    /// </summary>
    [HideInInspector]
    public Transform    effectPos1;

    #endregion

    void	Awake()
    {
        mGameObject = gameObject;
        mTransform = transform;

        gridFrameTf = mTransform.Find("GridFrame");

        effectPos   = mTransform.Find("EffectPos");
        effectPos1  = mTransform.Find("EffectPos1");

        // Without a "GridFrame" child every frame method is a no-op.
        if (gridFrameTf != null)
        {
            gridFrameObj    = gridFrameTf.gameObject;
            GameUtils.ResetShader(gridFrameObj);
            gridFrameObj.SetActive(false);
            // Reading .material gives this renderer its own material instance, so colour changes
            // affect only this cell.
            gridFrameMat   = gridFrameObj.GetComponent<MeshRenderer>().material; 
            Reset();
        }
    }

	//设置格子的状态
	public void SetState(bool state)
	{
        mGameObject.SetActive(state);
	}

    /// <summary>
    /// 显示格子框架
    /// </summary>
    [NoToLua]
    public  void    ShowFrame()
    {
        if (gridFrameObj != null)
        {
            gridFrameObj.SetActive(true);
            Reset();
        }
    }

    /// <summary>
    /// 隐藏格子框架
    /// </summary>
    [NoToLua]
    public void HideFrame()
    {
        if (gridFrameObj != null)
        {
            // Hiding also drops the frame back to local Y 0.
            GameUtils.SetLocalPosY(gridFrameTf, 0);
            gridFrameObj.SetActive(false);
            Reset();
        }
    }

    void	Reset()
    {
        SelectThisGrid(false);
    }

    [NoToLua]
    public	void	SelectThisGrid(bool isSelect = true)
    {
        if (gridFrameMat != null)
        {
            // Selected uses RGB (1, 219/255, 101/255); unselected uses green.
            gridFrameMat.color = isSelect ? new Color(1f, 219f / 255f, 101f / 255f) : Color.green;
        }
    }


}
