/*
 * Shows a player castle's name label and protection shield. SetData runs the base setup first and
 * stops without an object or player data. Otherwise it fills the labels through SetName and
 * toggles the Shield child from HasAtkProtect.
 */
using UnityEngine;

/// <summary>地图上的玩家城堡：名字、联盟简称和保护罩</summary>
public class MapGridPlayer : MapGridBase
{
	public MapGridPlayer()
	{
	}

	public override void SetData(MapData mapData)
	{
		base.SetData(mapData);
		// Without an object or player data, neither labels nor shield are touched.
		if (mGameObject == null || mapData.mapPlayer == null)
		{
			return;
		}
		SetName("MapPlayerName");
		Transform shield = mTransform.Find("Shield");
		if (shield != null)
		{
			shield.gameObject.SetActive(mapData.mapPlayer.HasAtkProtect);
		}
	}

	protected override void SetName(string prefab)
	{
		base.SetName(prefab);
		// The base call can leave nameTf null; then no label is filled.
		if (nameTf == null) return;
		nameOffset.z = -0.5f;
		MapPlayerData player = mapData.mapPlayer;
		// gname "ABC" with nickname "Tom" gives "[ABC]Tom"; an empty gname gives "Tom".
		string name = string.IsNullOrEmpty(player.gname) ? player.nickname : string.Format("[{0}]{1}", player.gname, player.nickname);
		Transform label = nameTf.Find("NameLabel");
		if (label != null)
		{
			label.GetComponent<UILabel>().text = name;
		}
		Transform lv = nameTf.Find("LvLabel");
		if (lv != null)
		{
			lv.GetComponent<UILabel>().text = player.castleLevel.ToString();
		}
	}
}
