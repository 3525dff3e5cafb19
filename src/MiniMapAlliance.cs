/*
 * Places alliance markers on the mini-map under one container. SetData turns server grid entries
 * into member and building sprites, then adds one sprite for each entry in the shared alliance tag
 * dictionary. Every sprite goes into a single list, so SetState can show or hide them all together
 * and Dispose can release them. Each marker converts its grid cell to world X and Z through
 * MapUtils and sits at a fixed height of 0.025.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiniMapAlliance
{
	private Transform container;
	private List<MiniMapSprite> objList;

	public MiniMapAlliance (Transform container)
	{
		this.container = container;
		this.objList = new List<MiniMapSprite>();
	}

	public void SetState(bool flag){
		container.gameObject.SetActive (flag);
		foreach(MiniMapSprite sprite in objList){
			sprite.SetActive(flag);
		}
	}

	/// <summary>
	/// Each call appends new sprites, and sprites from earlier calls stay in the list.
	/// </summary>
	public void SetData(List<slg.protocol.MiniMapDTO> datas){
		AddMapAlliance (datas);
		AddMiniMapAllianceTag ();
	}

	public void AddMapAlliance(List<slg.protocol.MiniMapDTO> list){
		Player player = DatabaseManager.PlayerDatabase.Player;
		for (int i = 0; i < list.Count; i++) {
			int posX = list[i].location.x;
			int posY = list[i].location.y;
			// A player entry is skipped only when both X and Y match the local player's cell;
			// MiniMapCommon draws that cell with its own marker.
			if(list[i].type == slg.protocol.MapGridType.MAP_GRID_TYPE_PLAYER){
				if(posX != player.posX || posY != player.posY){
					AddMember(posX, posY);
				}
			}else if(list[i].type == slg.protocol.MapGridType.MAP_GRID_TYPE_ALLIANCE){
				AddBuilding(posX, posY);
			}
		}
	}

	public void AddMiniMapAllianceTag(){
		Vector3 pos = new Vector3 ();
		pos.y = 0.025f;
		// The texture name comes from the tag's type, so a type of 2 gives "AllianceTag2". Tags
		// pass 4 and true as the last two arguments, where member and building markers pass false.
		foreach (KeyValuePair<long, MapTagData> item in AllianceTagShare.MapTagDic) {
			int posX = item.Value.posX;
			int posY = item.Value.posY;
			MiniMapSprite sprite = MiniMapSprite.Create(container);
			MapUtils.MiniMapGridToWorld (posX, posY, out pos.x, out pos.z);
			string texName = "AllianceTag" + item.Value.type;
			sprite.SetData(posX, posY, texName, ref pos, 0, 0, 0.5F, 0.7F, 4, true);
			objList.Add(sprite);
		}
	}

	public void AddMember(int posX, int posY){
		Vector3 pos = new Vector3 ();
		pos.y = 0.025f;
		MiniMapSprite sprite = MiniMapSprite.Create(container);
		MapUtils.MiniMapGridToWorld (posX, posY, out pos.x, out pos.z);
		sprite.SetData(posX, posY, "Tex_mengyou", ref pos, 0, 0, 0.5F, 0.7F, 0, false);
		objList.Add(sprite);
	}

	public void AddBuilding(int posX, int posY){
		Vector3 pos = new Vector3 ();
		pos.y = 0.025f;
		MiniMapSprite sprite = MiniMapSprite.Create(container);
		MapUtils.MiniMapGridToWorld (posX, posY, out pos.x, out pos.z);
		sprite.SetData(posX, posY, "Tex_city", ref pos, 0, 0, 0.5F, 0.7F, 1, false);
		objList.Add(sprite);
	}

	/// <summary>
	/// A second call finds objList null and only clears the container. SetState and the Add methods
	/// must not be called after this.
	/// </summary>
	public void Dispose ()
	{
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
