/*
 * A clickable mini map marker that lives on the scene UI layer but follows a world position.
 * Create instantiates the prefab and adds this component, whose Awake attaches it to the UI and
 * caches the two sprite components and the collider of the child named Object. SetData then
 * enables one sprite type, sizes the collider, and stores the world position and map tile.
 * LateUpdate keeps projecting that position to UI space at the current scene zoom while shown. A
 * click jumps the map to the stored tile, and Dispose detaches and destroys the object.
 */
using UnityEngine;
using System;

// 迷你地图标记点.
public class MiniMapSprite : MonoBehaviour, IMessage
{
    public int posX;
    public int posY;

    private GameObject mGameObject;
    private Transform mTransform;
    private Transform spriteTransform;

    private BoxCollider mCollider;
    private UI2DSprite mSprite1;
    private UISprite mUISprite;

    /// <summary>
    /// World-space anchor, reprojected to UI every frame because the camera can move.
    /// </summary>
    private Vector3 mWorldPos;

    private bool isShow = true;

    public void LateUpdate()
    {
        if (isShow)
        {
            mTransform.position = GameUtils.World2UIPosition(mWorldPos);
            mTransform.localScale = Vector3.one * (Global.sceneCtrl.GetScale());
        }
    }

    /// <summary>
    /// 创建.
    /// </summary>
    /// <returns>   预制体.</returns>
    public static MiniMapSprite Create(Transform container)
    {
        GameObject go = ResourceManager.Instance.GetResourceGO("MiniMapSprite", "MiniMapSprite");
        return go.AddComponent<MiniMapSprite>();
    }

    private void Awake()
    {
        mGameObject = gameObject;
        mTransform = transform;
        UIManager.Instance.AddChild(mTransform, UILayer.Scene);

        spriteTransform = mTransform.Find("Object");
        mSprite1 = spriteTransform.GetComponent<UI2DSprite>();
        mUISprite = spriteTransform.GetComponent<UISprite>();
        mCollider = spriteTransform.GetComponent<BoxCollider>();
        mTransform = mGameObject.transform;

        UIEventListener.Get(mCollider.gameObject).onClick = OnPaoClick;
    }

    /// <summary>
    /// Sets the position.
    /// </summary>
    /// <param name="posX">the x coordinate.</param>
    /// <param name="posY">the y coordinate.</param>
    /// <param name="pos">a specified position.</param>
    /// <param name="sortingOrder">the renderer ordering.</param>
    /// <param name="isNGUI">If set to <c>true</c> is ngui.</param>
    public void SetData(int posX, int posY, string resId, ref Vector3 pos, float centerX, float centerY, float sizeX, float sizeY, int sortingOrder = 0, bool isNGUI = false)
    {
        this.posX = posX;
        this.posY = posY;

        // Only one of the two sprite components is enabled. NGUI mode takes a sprite name from the
        // atlas; otherwise a sprite is loaded from the MapRes set with the default sprite
        // material. Both are made pixel perfect before the scale below is applied to their parent.
        if (isNGUI)
        {
            mUISprite.enabled = true;
            mSprite1.enabled = false;

            mUISprite.spriteName = resId;
            mUISprite.depth = sortingOrder;
            mUISprite.MakePixelPerfect();
        }
        else
        {
            mUISprite.enabled = false;
            mSprite1.enabled = true;

            mSprite1.sprite2D = ResourceManager.Instance.GetSprite("MapRes", resId);
            mSprite1.material = Resources.Load<Material>("Materials/Mat_DefaultSprite");
            mSprite1.depth = sortingOrder;
            mSprite1.MakePixelPerfect();
        }

        float resSize = 0.6f;

        // Ids starting with AllianceTag are shown at half the normal 0.6 scale, i.e. 0.3.
        if (resId.StartsWith("AllianceTag"))
        {
            resSize = 0.3f;
        }

        spriteTransform.localScale = new Vector2(resSize, resSize);

        mWorldPos = pos;
        mTransform.position = GameUtils.World2UIPosition(mWorldPos);
        mTransform.localScale = Vector3.one * (Global.sceneCtrl.GetScale());

        Vector2 center;
        center.x = centerX;
        center.y = centerY;

        // The 2D center and size become the box collider's x and y with z set to 0, so the
        // clickable area is set apart from the sprite size.
        mCollider.center = center;

        Vector2 size;
        size.x = sizeX;
        size.y = sizeY;

        mCollider.size = size;

        // Named like "12_34" for tile 12,34.
        mGameObject.name = posX + "_" + posY;
        mGameObject.SetActive(true);

        isShow = true;
    }

    public void SetActive(bool isActive)
    {
        // Clearing isShow also stops LateUpdate from moving the hidden object.
        isShow = isActive;
        mGameObject.SetActive(isActive);
    }

    /// <summary>
    /// 销毁.
    /// </summary>
    public void Dispose()
    {
        UIManager.Instance.RemoveChild(mTransform);

        if (mSprite1 != null)
        {
            mSprite1.sprite2D = null;
            mSprite1 = null;
        }

        if (mUISprite != null)
        {
            mUISprite.spriteName = string.Empty;
            mUISprite = null;
        }

        spriteTransform = null;
        mTransform = null;
        mCollider = null;

        if (mGameObject != null)
        {
            // DestroyImmediate removes the object at once, so the component must not be used after
            // Dispose.
            DestroyImmediate(mGameObject);
            mGameObject = null;
        }
    }

    private void OnPaoClick(GameObject obj)
    {
        JumpManager.Instance.Jump(JumpType.MapPos, posX, posY);
    }

    /// <summary>
    /// No messages are handled here; the method only satisfies IMessage.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
    }
}
