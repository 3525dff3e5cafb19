/*
 * Highlights a clicked cell with a pulsing white grid sprite. SetPosition builds the sprite on
 * first use and restarts its timer. Update must run every frame: it pulses the alpha and gives the
 * sprite back to the MapGridSprite pool. A normal selection is given back once MapOperateView
 * closes, a search result after 3 seconds.
 */
using UnityEngine;

/// <summary>地图上被点中的格子：一闪一闪的白色格子，操作界面关掉后隐藏</summary>
public class MapGridSelect
{
	private Transform container;
	private MapGridSprite sprite;
	private bool isMapSearch;
	private float time;

	public MapGridSelect(Transform container)
	{
		this.container = container;
	}

	public void SetPosition(int posX, int posY, bool isMapSearch)
	{
		if (sprite == null)
		{
			sprite = MapGridSprite.Create(MapGridSpriteType.White, container);
		}
		this.isMapSearch = isMapSearch;
		// Resetting time restarts both the pulse and the search timeout on every new position.
		time = 0f;
		sprite.SetPosition(posX, posY);
		sprite.SetAlpha(0.6f);
	}

	public void Update()
	{
		if (sprite == null)
		{
			return;
		}
		// Search highlights ignore the view; other highlights go as soon as it is hidden.
		if (!isMapSearch && !UIManager.Instance.IsShow("MapOperateView"))
		{
			sprite.Remove();
			sprite = null;
			return;
		}
		time += Time.deltaTime;
		// Alpha swings between 0.1 and 0.6, one full pulse about every 1.57 seconds (2π / 4).
		sprite.SetAlpha(0.35f + 0.25f * Mathf.Sin(time * 4f));
		// 搜索定位的格子只闪3秒
		if (isMapSearch && time > 3f)
		{
			sprite.Remove();
			sprite = null;
		}
	}

	public void Dispose()
	{
		if (sprite != null)
		{
			// Dispose destroys the sprite instead of pooling it.
			sprite.Dispose();
			sprite = null;
		}
		container = null;
	}
}
