/*
 * A player's castle grid on the alliance-war map. It adds a name label and takes the name from the
 * war database by the grid's player id.
 */
using UnityEngine;

/// <summary>联盟战地图上的玩家格子：玩家名字</summary>
public class AllianceWarGridPlayer : AllianceWarGridBase
{
	public AllianceWarGridPlayer()
	{
	}

	public override void SetData(WarMapData mapData)
	{
		base.SetData(mapData);
		// The label is only set up when the base class has a GameObject.
		if (mGameObject != null)
		{
			SetName("MapPlayerName");
		}
	}

	protected override void SetName(string prefab)
	{
		base.SetName(prefab);
		if (nameTf == null) return;
		nameOffset.z = -0.5f;
		WarPlayerData player = DatabaseManager.AllianceWarDatabase.GetPlayerData(mapData.playerId);
		Transform label = nameTf.Find("NameLabel");
		if (label != null)
		{
			// The label is left empty when the player is not yet in the database.
			label.GetComponent<UILabel>().text = player != null ? player.name : string.Empty;
		}
	}
}
