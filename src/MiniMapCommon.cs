/*
 * Draws the two fixed mini-map markers when it is constructed: "Tex_my" at the local player's cell
 * and, when the map database holds a center cell, "Tex_local" at that cell. Both sprites live
 * under the given container, and Dispose releases them together.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiniMapCommon
{
	private Transform container;
	private List<MiniMapSprite> objList;

	public MiniMapCommon (Transform container)
	{
		this.container = container;
		objList = new List<MiniMapSprite>();
		AddMy ();
		AddEnterPos ();
	}

	/**
	 * 添加我的位置
	 * */
	private void AddMy(){
		Player player = DatabaseManager.PlayerDatabase.Player;
		MiniMapSprite sprite = MiniMapSprite.Create(container);
		Vector3 pos = new Vector3 ();
		pos.y = 0.025f;
		MapUtils.MiniMapGridToWorld (player.posX, player.posY, out pos.x, out pos.z);
		sprite.SetData(player.posX, player.posY, "Tex_my", ref pos, 0, 0, 0.5F, 0.7F, 2, false);
		objList.Add(sprite);
	}

	/**
	 * 添加进入的位置
	 * */
	private void AddEnterPos(){
		int enterPosX = DatabaseManager.MapDatabase.mapCenterPosX;
		int enterPosY = DatabaseManager.MapDatabase.mapCenterPosY;
		// A value of -1 in either coordinate means no center cell is set, so no marker is added.
		// MiniMapScene.SetPosition checks for the same value.
		if(enterPosX != -1 && enterPosY != -1){
			MiniMapSprite sprite = MiniMapSprite.Create(container);
			Vector3 pos = new Vector3 ();
			pos.y = 0.025f;
			MapUtils.MiniMapGridToWorld (enterPosX, enterPosY, out pos.x, out pos.z);
			sprite.SetData(enterPosX, enterPosY, "Tex_local", ref pos, 0, 0, 0.5F, 0.7F, 3, false);
			objList.Add(sprite);
		}
	}
	
	public void Dispose(){
		if (objList != null) {
			for (int i = 0, len = objList.Count; i < len; i++) {
				objList [i].Dispose ();
			}
			objList.Clear ();
			objList = null;
		}
		container = null;
	}
}
