/*
 * Flat colored hex sprites laid on map cells, shared through one static pool by every user. Create
 * pops or builds a sprite, reparents it, lays it flat and loads the sprite for its type. Remove
 * hides it and pushes it back, and Clear destroys everything pooled. After Remove a caller must
 * drop its reference, because the same object can be handed out again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>铺在地图格子上的彩色六边形(黑土地、领地、操作格子)，用完放回共用的池</summary>
public class MapGridSprite
{
	/// <summary>
	/// Static, so sprites move between containers; Create always reparents.
	/// </summary>
	private static Stack<MapGridSprite> pool = new Stack<MapGridSprite>();

	private GameObject mGameObject;
	private Transform mTransform;
	private SpriteRenderer spriteRenderer;
	private MapGridSpriteType type;

	public MapGridSpriteType Type
	{
		get { return type; }
		set
		{
			type = value;
			// Sprite name is "Tex_MapGrid" plus the enum name, e.g. White gives
			// "Tex_MapGridWhite".
			spriteRenderer.sprite = ResourceManager.Instance.GetSprite("MapRes", "Tex_MapGrid" + type);
		}
	}

	public static MapGridSprite Create(MapGridSpriteType type, Transform container)
	{
		MapGridSprite sprite = pool.Count > 0 ? pool.Pop() : null;
		// A pooled sprite whose GameObject was destroyed is discarded and a new one built.
		if (sprite == null || sprite.mGameObject == null)
		{
			sprite = new MapGridSprite();
			sprite.mGameObject = new GameObject("MapGridSprite");
			sprite.mTransform = sprite.mGameObject.transform;
			sprite.spriteRenderer = sprite.mGameObject.AddComponent<SpriteRenderer>();
		}
		sprite.mTransform.parent = container;
		// A 90° turn on x lays the sprite flat on the ground plane.
		sprite.mTransform.localEulerAngles = new Vector3(90f, 0f, 0f);
		sprite.mTransform.localScale = Vector3.one;
		sprite.Type = type;
		sprite.mGameObject.SetActive(true);
		return sprite;
	}

	public void SetAlpha(float alpha)
	{
		Color color = spriteRenderer.color;
		color.a = alpha;
		spriteRenderer.color = color;
	}

	public void SetPosition(int posX, int posY)
	{
		Vector3 pos = Vector3.zero;
		HexUtils.GridToWorld(posX, posY, out pos.x, out pos.z);
		// y 0.01 sets the hex just above floor tiles, which sit at y 0.
		pos.y = 0.01f;
		mTransform.position = pos;
	}

	/// <summary>放回池里</summary>
	public void Remove()
	{
		// Disposed sprites are not pooled.
		if (mGameObject == null) return;
		mGameObject.SetActive(false);
		pool.Push(this);
	}

	public void Dispose()
	{
		if (mGameObject != null)
		{
			Object.DestroyImmediate(mGameObject);
			mGameObject = null;
		}
		mTransform = null;
		spriteRenderer = null;
	}

	public static void Clear()
	{
		while (pool.Count > 0)
		{
			pool.Pop().Dispose();
		}
	}
}
