/*
 * Shows a wonder's name and occupier above its cell. Labels are filled only when the wonder data
 * and its config exist.
 */
using UnityEngine;

/// <summary>地图上的奇迹(小帝都)：名字和占领联盟</summary>
public class MapGridSmallImperial : MapGridBase
{
	public MapGridSmallImperial()
	{
	}

	public override void SetData(MapData mapData)
	{
		base.SetData(mapData);
		if (mGameObject == null || mapData.mapSmallImperial == null || mapData.mapSmallImperial.config == null)
		{
			return;
		}
		SetName("MapSmallImperialName");
	}

	protected override void SetName(string prefab)
	{
		base.SetName(prefab);
		if (nameTf == null) return;
		nameOffset.z = -1f;
		MapSmallImperialData data = mapData.mapSmallImperial;
		Transform label = nameTf.Find("NameLabel");
		if (label != null)
		{
			label.GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage(data.WonderName);
		}
		Transform occupy = nameTf.Find("OccupyLabel");
		if (occupy != null)
		{
			string alliance = data.OccupyAllianceShortName;
			// Occupier "[ABC]Name" with an alliance short name, or just the player name without
			// one.
			occupy.GetComponent<UILabel>().text = string.IsNullOrEmpty(alliance) ? data.OccupyPlayerName : string.Format("[{0}]{1}", alliance, data.OccupyPlayerName);
		}
	}
}
