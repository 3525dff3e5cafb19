/*
 * Keeps the client state of one alliance war: alliances, players, map grids and marches, each in a
 * dictionary keyed by id or by packed grid position. The enter response fills all of it and the
 * update push merges into it. Both update existing entries in place rather than replace them. The
 * delete push removes marches and grids. After each change, messages are sent so the scene and
 * views refresh, and Clear empties everything for the next war.
 */
using System.Collections.Generic;
using UnityEngine;
using slg.protocol;

/// <summary>
/// 联盟战数据：双方联盟、玩家、战场格子和行军，由进入场景的应答和战场推送填充。
/// </summary>
public class AllianceWarDatabase
{
	public long battleId;
	public int remainCount;
	public WarStatus warStatus;
	public WarAllianceData myAlliance;
	public WarAllianceData enemyAlliance;
	/// <summary>
	/// -1 means the player's own castle grid has not been seen yet; the scene then falls back to a
	/// default grid.
	/// </summary>
	public int myPosX = -1;
	public int myPosY = -1;
	public List<int> busyHeros = new List<int>();

	private Dictionary<long, WarAllianceData> allianceDic = new Dictionary<long, WarAllianceData>();
	private Dictionary<long, WarPlayerData> playerDic = new Dictionary<long, WarPlayerData>();
	/// <summary>
	/// Keyed by MapUtils.P2V of the grid coordinates; every lookup and removal here uses the same
	/// packing.
	/// </summary>
	private Dictionary<int, WarMapData> mapDataDic = new Dictionary<int, WarMapData>();
	private Dictionary<long, WarMarchData> marchDic = new Dictionary<long, WarMarchData>();
	/// <summary>
	/// Packed position of the grid the player last clicked; -1 after construction and after Clear.
	/// </summary>
	private int operatePosKey = -1;

	public AllianceWarDatabase()
	{
	}

	public void SendWarSceneEnterRequest()
	{
		Client.Instance.ClientSender.WarSceneEnterRequest();
	}

	public void WarSceneEnterResponse(WarSceneEnterResponse resp)
	{
		battleId = resp.battleId;
		warStatus = resp.status;
		remainCount = resp.remainCount;
		// busyHeros is replaced on each enter, not merged.
		busyHeros.Clear();
		busyHeros.AddRange(resp.busyHeros);
		SetAlliances(resp.alliances);
		SetPlayers(resp.players);
		SetGrids(resp.grids);
		SetMarches(resp.marches);
		// Sent only after all four sets are filled, so listeners see complete data.
		Message.Instance.Send(MsgCMD.AllianceWarEnter);
	}

	/// <summary>
	/// Only entries present in the push are added or updated. Nothing is removed here; removal
	/// comes through WarDeletedPush.
	/// </summary>
	public void WarUpdatedPush(WarUpdatedPush push)
	{
		SetAlliances(push.alliances);
		SetPlayers(push.players);
		SetGrids(push.grids);
		SetMarches(push.marches);
		Message.Instance.Send(MsgCMD.WarMapGrid);
		Message.Instance.Send(MsgCMD.WarMarchQueue);
		Message.Instance.Send(MsgCMD.AllianceWarScoreChange);
	}

	public void WarDeletedPush(WarDeletedPush push)
	{
		for (int i = 0; i < push.marchIds.Count; i++)
		{
			// Ids that are not present are ignored by Dictionary.Remove.
			marchDic.Remove(push.marchIds[i]);
		}
		for (int i = 0; i < push.grids.Count; i++)
		{
			mapDataDic.Remove(MapUtils.P2V(push.grids[i].x, push.grids[i].y));
		}
		Message.Instance.Send(MsgCMD.WarMapGrid);
		Message.Instance.Send(MsgCMD.WarMarchQueue);
	}

	public void WarStatusChangePush(WarStatusChangePush push)
	{
		warStatus = push.status;
		remainCount = push.remainCount;
		Message.Instance.Send(MsgCMD.AllianceWarBattleNumChange);
	}

	public void WarSendMarchResponse(long marchId)
	{
		UIManager.Instance.Hide("EmbattleView");
		UIManager.Instance.ShowLua("WarMarchQueueView", UILayer.Default, false);
	}

	private void SetAlliances(List<WarAllianceDTO> list)
	{
		// Each alliance whose id is not the player's becomes enemyAlliance; if a list holds
		// several of those, the last one wins.
		long myAllianceId = DatabaseManager.PlayerDatabase.Player.allianceId;
		for (int i = 0; i < list.Count; i++)
		{
			WarAllianceData data;
			if (!allianceDic.TryGetValue(list[i].id, out data))
			{
				data = new WarAllianceData();
				allianceDic.Add(list[i].id, data);
			}
			data.id = list[i].id;
			data.name = list[i].name;
			data.score = list[i].score;
			data.side = list[i].side;
			if (data.id == myAllianceId) myAlliance = data;
			else enemyAlliance = data;
		}
	}

	private void SetPlayers(List<WarPlayerDTO> list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			WarPlayerData data;
			if (!playerDic.TryGetValue(list[i].playerId, out data))
			{
				data = new WarPlayerData();
				playerDic.Add(list[i].playerId, data);
			}
			data.id = list[i].playerId;
			data.name = list[i].name;
			data.icon = list[i].icon;
			data.allianceId = list[i].allianceId;
		}
	}

	private void SetGrids(List<WarGridDTO> list)
	{
		long myId = DatabaseManager.PlayerDatabase.Player.pid;
		for (int i = 0; i < list.Count; i++)
		{
			WarGridDTO dto = list[i];
			int key = MapUtils.P2V(dto.pos.x, dto.pos.y);
			WarMapData data;
			if (!mapDataDic.TryGetValue(key, out data))
			{
				data = new WarMapData();
				mapDataDic.Add(key, data);
			}
			data.posX = dto.pos.x;
			data.posY = dto.pos.y;
			// The raw int type from the server is cast to the enum.
			data.type = (AllianceWarGridType)dto.type;
			data.allianceId = dto.allianceId;
			data.playerId = dto.playerId;
			data.isBroken = dto.isBroken;
			// Only the player's own castle grid updates myPosX and myPosY.
			if (data.type == AllianceWarGridType.PLAYER && data.playerId == myId)
			{
				myPosX = data.posX;
				myPosY = data.posY;
			}
		}
	}

	/// <summary>敌方城门已破</summary>
	public bool isEnemyWallBroken
	{
		get
		{
			foreach (WarMapData data in mapDataDic.Values)
			{
				// Scans every grid and returns true at the first broken gate that belongs to
				// another alliance.
				if (data.type == AllianceWarGridType.GATE && data.isBroken && !DatabaseManager.PlayerDatabase.IsSameAlliance(data.allianceId))
				{
					return true;
				}
			}
			return false;
		}
	}

	private void SetMarches(List<WarMarchDTO> list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			WarMarchData data;
			if (!marchDic.TryGetValue(list[i].marchId, out data))
			{
				data = new WarMarchData();
				marchDic.Add(list[i].marchId, data);
			}
			// The same WarMarchData object is reused and refilled from the DTO.
			data.SetData(list[i]);
		}
	}

	public WarAllianceData GetAllianceData(long allianceId)
	{
		WarAllianceData data;
		// Returns null when the id is unknown; the other Get methods behave the same way.
		allianceDic.TryGetValue(allianceId, out data);
		return data;
	}

	public WarPlayerData GetPlayerData(long playerId)
	{
		WarPlayerData data;
		playerDic.TryGetValue(playerId, out data);
		return data;
	}

	public WarMarchData GetMarchData(long marchId)
	{
		WarMarchData data;
		marchDic.TryGetValue(marchId, out data);
		return data;
	}

	public List<WarMarchData> GetMarchList()
	{
		// Returns a new list each call, so callers can iterate while pushes change the dictionary;
		// the march objects inside it are shared.
		return new List<WarMarchData>(marchDic.Values);
	}

	public List<WarMapData> GetMapDataList()
	{
		return new List<WarMapData>(mapDataDic.Values);
	}

	public WarMapData GetMapData(int posX, int posY)
	{
		WarMapData data;
		mapDataDic.TryGetValue(MapUtils.P2V(posX, posY), out data);
		return data;
	}

	public bool HasMapData(int key)
	{
		return mapDataDic.ContainsKey(key);
	}

	/// <summary>自己是否有出战中的行军</summary>
	public bool IsPlayerInBattle()
	{
		long myId = DatabaseManager.PlayerDatabase.Player.pid;
		foreach (WarMarchData march in marchDic.Values)
		{
			// Only the player's own marches count, and only in the battling state.
			if (march.playerId == myId && march.state == WarMarchState.WAR_MARCH_BATTLING)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>行军当前位置：按时间在起点和终点之间插值</summary>
	public Vector3 GetArmyPos(WarMarchData march)
	{
		Vector3 start = Vector3.zero, end = Vector3.zero;
		HexUtils.GridToWorld(march.startX, march.startY, out start.x, out start.z);
		HexUtils.GridToWorld(march.endX, march.endY, out end.x, out end.z);
		// Battling or stationed marches sit on their end grid whatever the time.
		if (march.state == WarMarchState.WAR_MARCH_BATTLING || march.state == WarMarchState.WAR_MARCH_STATIONED)
		{
			return end;
		}
		double total = march.endTime - march.startTime;
		// Times are in milliseconds. For example, with startTime 1000, endTime 5000 and now 3000,
		// t is 2000/4000 = 0.5, which is the midpoint. Before the start t clamps to 0, and after
		// the end it clamps to 1. A zero or negative duration gives 1, the end grid.
		float t = total > 0d ? Mathf.Clamp01((float)((DatabaseManager.SysTimeMS - march.startTime) / total)) : 1f;
		return Vector3.Lerp(start, end, t);
	}

	public MapConfig GetMapFloor(int col, int row)
	{
		// The arguments are passed on as row first, then column.
		return DatabaseManager.MapDatabase.GetMapFloor(row, col);
	}

	public MapDecorateConfig GetMapDecorate(int id)
	{
		return ConfigManager.Instance.GetConfig<int, MapDecorateConfig>(id);
	}

	public void SetOperatePos(int posX, int posY)
	{
		operatePosKey = MapUtils.P2V(posX, posY);
	}

	public bool IsOperatePos(int posX, int posY)
	{
		return operatePosKey == MapUtils.P2V(posX, posY);
	}

	public void Clear()
	{
		battleId = 0;
		remainCount = 0;
		myAlliance = null;
		enemyAlliance = null;
		myPosX = myPosY = -1;
		operatePosKey = -1;
		busyHeros.Clear();
		allianceDic.Clear();
		playerDic.Clear();
		mapDataDic.Clear();
		marchDic.Clear();
	}
}
