/*
 * Shows a circular hero portrait over a moving map object, following the owner's world position in
 * UI space each frame and cycling through the given hero ids every three seconds. SetData must run
 * first. It takes a pooled head view, colors its frame by whether the player is the local player
 * or an ally, and loads the first portrait. When map coordinates are given, the head hides while
 * the map operation UI points at that tile. Dispose returns the texture and the pooled view.
 */
using System.Collections.Generic;
using slg.protocol;
using UnityEngine;
public class MapMarchHeroHead : MonoBehaviour
{
	private Transform mOwner;
	private Vector3 offset;
	private GameObject heroHeadGo;
	private Transform heroHeadParentTr;
	private GameObject heroHeadTextureGo;
	private int showHeroHeadIndex;
	private double nextChangeHeroHeadTime;
	private const double changeHeadTime = 3.0;
	private const float iconScale = 0.15f;
	private List<int> mHeroHeadIds;
	private bool checkPointAndHide;
	private int posX = 0;
	private int posY = 0;
	/// <summary>
	/// Passing both map coordinates as 0 or more turns hiding on, while the default -1 turns it
	/// off. heroHeadIds needs at least one id because the first one is read directly.
	/// </summary>
	public void SetData(List<int> heroHeadIds, Transform owner, Vector3 offset, TroopPlayerDTO playerDTO, int mapPointX = -1, int mapPointY = -1)
	{
		mOwner = owner;
		if(mapPointX >= 0 && mapPointY >= 0)
		{
			checkPointAndHide = true;
			posX = mapPointX;
			posY = mapPointY;
		}
		else
		{
			checkPointAndHide = false;
		}
		mHeroHeadIds = new List<int>();
		this.offset = offset;
		this.mHeroHeadIds.AddRange(heroHeadIds);
		this.showHeroHeadIndex = 0;
		// The first portrait change comes three seconds after setup, measured in unscaled
		// realtime.
		this.nextChangeHeroHeadTime = Time.realtimeSinceStartup + 3.0;
		Transform layer = UIManager.Instance.GetLayer(UILayer.Default);
		this.heroHeadGo = PoolManager.Instance.GetAtPool("View", "MapMarchHearoHead", layer);
		this.heroHeadGo.transform.Find("IconBg").GetComponent<UISprite>().spriteName = IsSelfOrSameAlliance(playerDTO) ? "MarchHeadGreen" : "MarchHeadYellow";
		this.heroHeadParentTr = this.heroHeadGo.transform.Find("IconBg/Icon");
		this.heroHeadParentTr.GetComponent<UISprite>().spriteName = string.Empty;
		HeroConfig heroConfig = BattleConfigStore.Instance.GetHeroConfig(heroHeadIds[0]);
		this.heroHeadTextureGo = TextureReduceManager.Instance.AddCircleTexture(this.heroHeadParentTr, "TexHead", heroConfig.icon, 0.15f);
		this.heroHeadTextureGo.GetComponent<UITexture>().depth = 5;
	}
	//自己或者同盟的？
	private bool IsSelfOrSameAlliance(TroopPlayerDTO playerDTO)
	{
		if (playerDTO != null)
		{
			long allianceId = playerDTO.alliance == null ? 0 : playerDTO.alliance.id;
			return DatabaseManager.PlayerDatabase.IsMyOrAlliancePlayer(playerDTO.id, allianceId);
		}
		return false;
	}
	private void LateUpdate()
	{
		// Running in LateUpdate means the owner position is read after this frame's Update calls.
		Vector3 headPos = GameUtils.World2UIPosition(mOwner.position + offset);
		heroHeadGo.transform.position = headPos;
	}
    private void Update()
    {
        if (checkPointAndHide)
        {
            bool isBetween = posX == DatabaseManager.MapDatabase.mapOperationUIPointX && posY == DatabaseManager.MapDatabase.mapOperationUIPointY;
            heroHeadGo.SetActive(!isBetween);
        }
		if(null != Global.sceneCtrl)
		{
			// The head's scale follows the scene controller's scale whenever a scene controller
			// exists.
			heroHeadGo.transform.localScale = Vector3.one * Global.sceneCtrl.GetScale();
		}
		// The index wraps to 0 after the last id, so three ids show 0, 1, 2, 0 and so on. A single
		// id reloads the same portrait each time.
		if(Time.realtimeSinceStartup >= this.nextChangeHeroHeadTime)
		{
			this.showHeroHeadIndex++;
			this.nextChangeHeroHeadTime = Time.realtimeSinceStartup + 3.0;
			if(this.showHeroHeadIndex >= this.mHeroHeadIds.Count)
			{
				this.showHeroHeadIndex = 0;
			}
			HeroConfig heroConfig = BattleConfigStore.Instance.GetHeroConfig(this.mHeroHeadIds[this.showHeroHeadIndex]);
			this.heroHeadTextureGo = TextureReduceManager.Instance.AddCircleTexture(this.heroHeadParentTr, "TexHead", heroConfig.icon, 0.15f);
			this.heroHeadTextureGo.GetComponent<UITexture>().depth = 5;
		}
	}
	private void Clear()
	{
		// Clear is reached only through Dispose. It releases the current portrait texture before
		// returning the head view to its pool.
		TextureReduceManager.Instance.RemoveTexture(this.heroHeadTextureGo);
		this.heroHeadTextureGo = null;
		PoolManager.Instance.AddToPool("MapMarchHearoHead", this.heroHeadGo);
	}
	public void Dispose()
	{
		this.Clear();
	}
}
