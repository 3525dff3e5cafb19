/*
 * Shows a resource tile's name and level, plus an Owner marker for gatherers the player cares
 * about. The marker appears only when a gatherer exists and is the player or an ally. It uses
 * Tex_my for the player's own gatherer and Tex_mengyou otherwise, and is turned toward the camera.
 */
using UnityEngine;

/// <summary>地图上的资源田：名字、等级和采集者标记</summary>
public class MapGridResource : MapGridBase
{
	public MapGridResource()
	{
	}

	public override void SetData(MapData mapData)
	{
		base.SetData(mapData);
		if (mGameObject == null || mapData.mapResource == null)
		{
			return;
		}
		SetName("MapResName");
		Transform owner = mTransform.Find("Owner");
		if (owner != null)
		{
			MapResourceData res = mapData.mapResource;
			// playerId 0 or less means nobody is gathering, so the marker stays hidden.
			bool show = res.playerId > 0 && DatabaseManager.PlayerDatabase.IsMyOrAlliancePlayer(res.playerId, res.allianceId);
			owner.gameObject.SetActive(show);
			if (show)
			{
				SpriteRenderer sp = owner.GetComponent<SpriteRenderer>();
				if (sp != null)
				{
					sp.sprite = ResourceManager.Instance.GetSprite("MapRes", res.playerId == DatabaseManager.PlayerDatabase.Player.pid ? "Tex_my" : "Tex_mengyou");
				}
				// Aligning forward with the camera keeps the marker facing the view.
				owner.forward = cameraTf.forward;
			}
		}
	}

	protected override void SetName(string prefab)
	{
		base.SetName(prefab);
		if (nameTf == null) return;
		nameOffset.z = -0.5f;
		MapResourceData res = mapData.mapResource;
		Transform label = nameTf.Find("NameLabel");
		if (label != null)
		{
			label.GetComponent<UILabel>().text = res.resName;
		}
		Transform lv = nameTf.Find("LvLabel");
		if (lv != null)
		{
			// Without a config the level label is left empty.
			lv.GetComponent<UILabel>().text = res.config != null ? res.config.level.ToString() : string.Empty;
		}
	}
}
