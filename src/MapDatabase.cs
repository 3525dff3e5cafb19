/*
 * Client-side store for the world map. SetMapData turns server grid DTOs into pooled MapData keyed
 * by cell, fills the detail object for each grid type, records the linked cells of multi-cell
 * cities and rebuilds alliance territory from alliance buildings. It then sends MapGrid, plus
 * MapTerritoryRange when territory changed. Config lookups are read from ConfigManager, and the
 * floor lookup is cached. The static operationMode is shared by the placement modes, and Clear
 * resets the per-map state so the instance can be reused.
 */
using System.Collections.Generic;
using UnityEngine;
using slg.protocol;

/// <summary>
/// 世界地图数据：服务器推送的格子、核弹落点，地图配置(地板、障碍、资源、奇迹)，领地范围和当前操作状态。
/// </summary>
public class MapDatabase
{
	/// <summary>
	/// Static, so every instance and every placement class such as MapAllianceBuild and
	/// MapCastleArrow read and write the same mode.
	/// </summary>
	public static eMapOperationMode operationMode = eMapOperationMode.None;
	public static bool isDistanceTips = true;

	// 进入地图时要定位的格子，-1 表示自己的城
	public int mapPosX = -1;
	public int mapPosY = -1;
	public int mapCenterPosX;
	public int mapCenterPosY;
	public int jumpOpenX = -1;
	public int jumpOpenY = -1;
	public int mapOperationUIPointX = -1;
	public int mapOperationUIPointY = -1;
	public int showSearchType = -1;
	public int showSearchLevel = -1;
	public bool isNear;
	public bool selectSearchGrid;
	public int startSoundId = -1;
	public int rocketLaunchPosKey = -1;

	/// <summary>
	/// Preview cells of the current placement; MapAllianceBuild keeps exactly one here.
	/// </summary>
	public List<int> tempPosList = new List<int>();
	/// <summary>
	/// Territory cells that the previewed building would cover.
	/// </summary>
	public List<int> tempTerritoryRangeList = new List<int>();
	// 格子 -> 占有它的联盟
	public Dictionary<int, List<long>> GridTerritoryRange = new Dictionary<int, List<long>>();
	// 联盟 -> 领地格子
	public Dictionary<long, List<int>> AllianceTerritoryRange = new Dictionary<long, List<int>>();
	/// <summary>
	/// Keyed by shot point id.
	/// </summary>
	public Dictionary<long, MapShotPointDTO> mapShotPointDict = new Dictionary<long, MapShotPointDTO>();

	/// <summary>
	/// Keyed by MapUtils.P2V cell key and holds only main cells; linked cells resolve through
	/// linkPosDic.
	/// </summary>
	private Dictionary<int, MapData> mapDataDic = new Dictionary<int, MapData>();
	// 多格建筑的附属格子 -> 主格子
	private Dictionary<int, int> linkPosDic = new Dictionary<int, int>();
	/// <summary>
	/// Holds the anchor cell and every cell the obstacle covers, all pointing to the same config.
	/// </summary>
	private Dictionary<int, MapObstacleConfig> obstacleDic = new Dictionary<int, MapObstacleConfig>();
	// 领地来源(联盟建筑格子) -> 领地格子
	private Dictionary<int, KeyValuePair<long, List<int>>> territorySourceDic = new Dictionary<int, KeyValuePair<long, List<int>>>();
	/// <summary>
	/// Wonder id to [x, y, 0].
	/// </summary>
	private Dictionary<int, List<int>> wonderPosDic = new Dictionary<int, List<int>>();
	/// <summary>
	/// Cells that count as the current selection for IsOperatePos.
	/// </summary>
	private List<int> operatePosList = new List<int>();
	/// <summary>
	/// Built lazily on the first GetMapFloor from every MapConfig.
	/// </summary>
	private Dictionary<int, MapConfig> floorDic;
	/// <summary>
	/// World position of the last query, replayed by the parameterless MapQueryRequest.
	/// </summary>
	private float lastQueryX, lastQueryZ;

	public MapDatabase()
	{
	}

	#region 配置
	public MapConfig GetMapFloor(int row, int col)
	{
		if (floorDic == null)
		{
			floorDic = new Dictionary<int, MapConfig>();
			foreach (MapConfig config in ConfigManager.Instance.GetConfig<MapConfig>())
			{
				// Configs with fewer than two area values are skipped, and a later config for the
				// same tile overwrites an earlier one.
				if (config.area != null && config.area.Length >= 2)
				{
					// 每块地板 10x10 格
					floorDic[MapUtils.P2V(config.area[0] / 10, config.area[1] / 10)] = config;
				}
			}
		}
		MapConfig mapConfig;
		if (row < 0 || col < 0) return null;
		// Keyed as (col, row), which matches the build above: a config with area (37, 52) is
		// stored at P2V(3, 5), and IsBlackLand for cell (37, 52) asks for row 5, col 3.
		floorDic.TryGetValue(MapUtils.P2V(col, row), out mapConfig);
		return mapConfig;
	}

	public MapObstacleConfig GetMapObstacleConfig(int id)
	{
		return ConfigManager.Instance.GetConfig<int, MapObstacleConfig>(id);
	}

	public MapResConfig GetMapResConfig(int type, int level)
	{
		// Returns the config matching both type and level if one exists; otherwise the last config
		// of that type in iteration order, or null if the type is absent. Example: asking level 9
		// of a type listed with levels 1 to 5 returns level 5.
		MapResConfig found = null;
		foreach (MapResConfig config in ConfigManager.Instance.GetConfig<MapResConfig>())
		{
			if (config.type == type)
			{
				found = config;
				if (config.level == level) break;
			}
		}
		return found;
	}

	public string GetMapResName(int type, int level)
	{
		MapResConfig config = GetMapResConfig(type, level);
		return config != null ? LanguageManager.Instance.GetLanguage(config.name) : string.Empty;
	}

	public WonderConfig GetWonderConfig(int id)
	{
		return ConfigManager.Instance.GetConfig<int, WonderConfig>(id);
	}

	public string GetCastleRes(int age)
	{
		// An age of 0 or less falls back to model 1.
		return "MapCastle" + (age > 0 ? age : 1);
	}

	public string GetResourceRes(eResourceType type)
	{
		return "MapResource" + (int)type;
	}
	#endregion

	#region 格子数据
	public void SetMapData(List<MapGridDTO> grids)
	{
		// A null list sends no message; an empty list still sends MapGrid.
		if (grids == null) return;
		bool territoryChanged = false;
		for (int i = 0; i < grids.Count; i++)
		{
			MapGridDTO dto = grids[i];
			int key = MapUtils.P2V(dto.location.x, dto.location.y);
			MapData data;
			if (!mapDataDic.TryGetValue(key, out data))
			{
				// New cells take a MapData from the pool, and known cells clear and reuse theirs.
				data = MapData.pool.Get();
				mapDataDic.Add(key, data);
			}
			else
			{
				data.Clear();
			}
			data.SetData(dto);
			// Accumulated with |=, so one MapTerritoryRange goes out after the loop however many
			// alliance cells changed.
			territoryChanged |= SetGridDetail(data, dto, key);
		}
		// 整片刷新镜头内的格子(并打开等待跳转的格子)
		Message.Instance.Send(MsgCMD.MapGrid);
		if (territoryChanged)
		{
			Message.Instance.Send(MsgCMD.MapTerritoryRange, true);
		}
	}

	private bool SetGridDetail(MapData data, MapGridDTO dto, int key)
	{
		// Detail objects are created on first need and kept on the MapData; only the alliance case
		// reports whether territory changed.
		switch (data.type)
		{
			case MapGridType.MAP_GRID_TYPE_PLAYER:
				if (data.mapPlayer == null) data.mapPlayer = new MapPlayerData();
				data.mapPlayer.SetData(dto.player);
				break;
			case MapGridType.MAP_GRID_TYPE_RESOURCE:
				if (data.mapResource == null) data.mapResource = new MapResourceData();
				data.mapResource.SetData(dto.resource);
				break;
			case MapGridType.MAP_GRID_TYPE_HOUSE:
				if (data.mapHouse == null) data.mapHouse = new MapHouseData();
				// A house grid with no boss payload gets id 0.
				data.mapHouse.SetData(dto.boss != null ? dto.boss.configId : 0);
				break;
			case MapGridType.MAP_GRID_TYPE_BOSS:
			case MapGridType.MAP_GRID_TYPE_MONSTER:
			case MapGridType.MAP_GRID_TYPE_ACTIVITY_MONSTER:
				if (data.mapMonster == null) data.mapMonster = new MapMonsterData();
				data.mapMonster.SetData(dto.boss, data.type);
				break;
			case MapGridType.MAP_GRID_TYPE_ALLIANCE:
				if (data.mapAlliance == null) data.mapAlliance = new MapAllianceData();
				data.mapAlliance.SetData(dto.alliance);
				return SetTerritory(key, data.posX, data.posY, data.mapAlliance);
			case MapGridType.MAP_GRID_TYPE_IMPERIAL_CITY:
				if (data.mapImperial == null) data.mapImperial = new MapImperialData();
				data.mapImperial.SetCityData(dto.imperialCity);
				SetLinkPos(key, data.posX, data.posY, data.mapImperial.posList);
				break;
			case MapGridType.MAP_GRID_TYPE_IMPERIAL_RESOURCE:
				if (data.mapImperial == null) data.mapImperial = new MapImperialData();
				data.mapImperial.SetResourceData(dto.imperialResource);
				break;
			case MapGridType.MAP_GRID_SMALL_IMPERIAL_CITY:
				if (data.mapSmallImperial == null) data.mapSmallImperial = new MapSmallImperialData();
				data.mapSmallImperial.SetSmallCityData(dto.smallImperialCity);
				SetLinkPos(key, data.posX, data.posY, data.mapSmallImperial.posList);
				// The position is overwritten on every update of this wonder.
				wonderPosDic[(int)data.mapSmallImperial.wonderId] = new List<int> { data.posX, data.posY, 0 };
				break;
		}
		return false;
	}

	// 帝都、奇迹占中心格和周围一圈
	private void SetLinkPos(int key, int posX, int posY, List<int> posList)
	{
		// Rebuilt each time: the main key comes first, then each offset cell. Offsets are flat
		// (dx, dy) pairs, chosen by column parity, even1 for even x and radix1 for odd x.
		posList.Clear();
		posList.Add(key);
		int[] offsets = (posX & 1) == 0 ? HexUtils.even1 : HexUtils.radix1;
		for (int i = 0; i + 1 < offsets.Length; i += 2)
		{
			// The (0, 0) pair is skipped so the main cell is not linked to itself.
			if (offsets[i] == 0 && offsets[i + 1] == 0) continue;
			int linkKey = MapUtils.P2V(posX + offsets[i], posY + offsets[i + 1]);
			posList.Add(linkKey);
			// If two cities claim one cell, the last one written owns the link.
			linkPosDic[linkKey] = key;
		}
	}

	public MapData GetMapData(int posX, int posY, bool isAll = true)
	{
		return GetMapData(MapUtils.P2V(posX, posY), isAll);
	}

	public MapData GetMapData(int key, bool isAll)
	{
		MapData data;
		// A direct hit on a main cell wins; with isAll, a linked cell around a city returns the
		// city's data.
		if (mapDataDic.TryGetValue(key, out data))
		{
			return data;
		}
		int mainKey;
		if (isAll && linkPosDic.TryGetValue(key, out mainKey) && mapDataDic.TryGetValue(mainKey, out data))
		{
			return data;
		}
		return null;
	}

	public void RemoveMapData(int posX, int posY, bool isSend)
	{
		int key = MapUtils.P2V(posX, posY);
		MapData data;
		// An unknown cell returns without sending anything.
		if (!mapDataDic.TryGetValue(key, out data))
		{
			return;
		}
		mapDataDic.Remove(key);
		// linkPosDic is keyed by linked cell, so every entry whose main key is this cell is found
		// by value and removed.
		List<int> removeLinks = new List<int>();
		foreach (KeyValuePair<int, int> kv in linkPosDic)
		{
			if (kv.Value == key) removeLinks.Add(kv.Key);
		}
		for (int i = 0; i < removeLinks.Count; i++) linkPosDic.Remove(removeLinks[i]);
		bool territoryChanged = RemoveTerritory(key);
		data.Clear();
		// The object goes back to the pool and may be handed out again by the next SetMapData.
		MapData.pool.Add(data);
		if (isSend)
		{
			Message.Instance.Send(MsgCMD.MapGrid, posX, posY, false);
			if (territoryChanged) Message.Instance.Send(MsgCMD.MapTerritoryRange, true);
		}
	}
	#endregion

	#region 领地
	/// <summary>联盟基地、旗帜的领地格子(中心在前)填进 cells；别的建筑没有领地，返回 false</summary>
	public static bool GetTerritoryRange(int buildType, int posX, int posY, List<int> cells)
	{
		// Range tables are flat (dx, dy) pairs picked by column parity: base uses even3/radix3 and
		// flag uses even2/radix2.
		int[] range;
		if (buildType == AllianceBuildType.AllianceBuildingBase)
			range = (posX & 1) == 0 ? HexUtils.even3 : HexUtils.radix3;
		else if (buildType == AllianceBuildType.AllianceBuildingFlag)
			range = (posX & 1) == 0 ? HexUtils.even2 : HexUtils.radix2;
		else
			return false;
		for (int i = 0; i + 1 < range.Length; i += 2)
		{
			int cell = MapUtils.P2V(posX + range[i], posY + range[i + 1]);
			// Duplicates are skipped, and cells is appended to without clearing, so callers clear
			// it first.
			if (!cells.Contains(cell)) cells.Add(cell);
		}
		return true;
	}

	private bool SetTerritory(int key, int posX, int posY, MapAllianceData alliance)
	{
		List<int> cells = new List<int>();
		// 建造完成后才有领地
		if (alliance.availableLv <= 0 || !GetTerritoryRange(alliance.type, posX, posY, cells))
			return RemoveTerritory(key);
		KeyValuePair<long, List<int>> old;
		// The same source cell still owned by the same alliance counts as no change and skips the
		// rebuild.
		if (territorySourceDic.TryGetValue(key, out old) && old.Key == alliance.allianceId)
			return false;
		// A new source or an owner change replaces the entry, and both lookup maps are rebuilt
		// from scratch.
		territorySourceDic[key] = new KeyValuePair<long, List<int>>(alliance.allianceId, cells);
		RebuildTerritory();
		return true;
	}

	private bool RemoveTerritory(int key)
	{
		// Remove returns false for cells that were never a source, so non-alliance cells cause no
		// rebuild.
		if (!territorySourceDic.Remove(key)) return false;
		RebuildTerritory();
		return true;
	}

	private void RebuildTerritory()
	{
		// Both maps are rebuilt from every source; a cell covered by two alliances lists both ids,
		// and Contains keeps each list free of duplicates.
		GridTerritoryRange.Clear();
		AllianceTerritoryRange.Clear();
		foreach (KeyValuePair<long, List<int>> source in territorySourceDic.Values)
		{
			List<int> allianceCells;
			if (!AllianceTerritoryRange.TryGetValue(source.Key, out allianceCells))
			{
				allianceCells = new List<int>();
				AllianceTerritoryRange.Add(source.Key, allianceCells);
			}
			for (int i = 0; i < source.Value.Count; i++)
			{
				int cell = source.Value[i];
				if (!allianceCells.Contains(cell)) allianceCells.Add(cell);
				List<long> alliances;
				if (!GridTerritoryRange.TryGetValue(cell, out alliances))
				{
					alliances = new List<long>();
					GridTerritoryRange.Add(cell, alliances);
				}
				if (!alliances.Contains(source.Key)) alliances.Add(source.Key);
			}
		}
	}

	/// <summary>格子是否在自己联盟的领地内</summary>
	public bool IsInTerritoryRange(int posX, int posY)
	{
		List<long> alliances;
		long allianceId = DatabaseManager.PlayerDatabase.Player.allianceId;
		// A player with allianceId 0 or less is never in territory.
		return allianceId > 0 && GridTerritoryRange.TryGetValue(MapUtils.P2V(posX, posY), out alliances) && alliances.Contains(allianceId);
	}
	#endregion

	#region 区域判断
	public void SetMapObstacle(int gridPosV, MapObstacleConfig config)
	{
		int posX, posY;
		MapUtils.V2P(gridPosV, out posX, out posY);
		// The anchor and each offset cell point to this config, and the offsets are chosen by
		// column parity. With null offsets only the anchor is marked, and a later obstacle on a
		// shared cell overwrites the earlier one.
		obstacleDic[gridPosV] = config;
		int[] offsets = (posX & 1) == 0 ? config.coordinateEven : config.coordinateOdd;
		if (offsets == null) return;
		for (int i = 0; i + 1 < offsets.Length; i += 2)
		{
			obstacleDic[MapUtils.P2V(posX + offsets[i], posY + offsets[i + 1])] = config;
		}
	}

	public bool IsObstacle(int key)
	{
		return obstacleDic.ContainsKey(key);
	}

	public bool IsObstacle(int posX, int posY)
	{
		return obstacleDic.ContainsKey(MapUtils.P2V(posX, posY));
	}

	public bool IsMapArea(int posX, int posY)
	{
		// Both bounds are inclusive: 0..MaxPosX and 0..MaxPosY.
		return posX >= 0 && posY >= 0 && posX <= MapUtils.MaxPosX && posY <= MapUtils.MaxPosY;
	}

	public bool IsBlackLand(int posX, int posY)
	{
		MapConfig config = GetMapFloor(posY / 10, posX / 10);
		// A missing floor config counts as not black.
		return config != null && config.areaLevel == MapAreaLevel.Black;
	}
	#endregion

	#region 操作格子
	public void SetOperatePos(int posX, int posY)
	{
		operatePosList.Clear();
		operatePosList.Add(MapUtils.P2V(posX, posY));
	}

	/// <summary>奇迹占多格，点中任意一格都算选中整个奇迹</summary>
	public void SetLinkOperatePos(int wonderId)
	{
		// The first wonder that matches copies its whole cell list; with no match, the current
		// selection is left unchanged.
		foreach (MapData data in mapDataDic.Values)
		{
			if (data.mapSmallImperial != null && data.mapSmallImperial.wonderId == wonderId)
			{
				operatePosList.Clear();
				operatePosList.AddRange(data.mapSmallImperial.posList);
				return;
			}
		}
	}

	public bool IsOperatePos(int posX, int posY)
	{
		return operatePosList.Contains(MapUtils.P2V(posX, posY));
	}

	public void SetJumpOpenPos(int posX, int posY)
	{
		jumpOpenX = posX;
		jumpOpenY = posY;
	}

	public int GetMiniMapPos(int wonderId)
	{
		List<int> pos = GetSmallMilitaryPos(wonderId);
		return MapUtils.P2V(pos[0], pos[1]);
	}

	/// <summary>奇迹的位置 x,y,z；还没收到时为地图中心</summary>
	public List<int> GetSmallMilitaryPos(int wonderId)
	{
		List<int> pos;
		if (!wonderPosDic.TryGetValue(wonderId, out pos))
		{
			// The map-centre fallback is a new list each call and is not stored.
			pos = new List<int> { MapUtils.MaxPosX / 2, MapUtils.MaxPosY / 2, 0 };
		}
		return pos;
	}
	#endregion

	#region 核弹落点
	public void SetNuclearsiloPoint(List<MapShotPointDTO> points)
	{
		// A null or empty list sends no message; points are upserted by id and other stored points
		// are kept.
		if (points == null || points.Count == 0) return;
		for (int i = 0; i < points.Count; i++)
		{
			mapShotPointDict[points[i].id] = points[i];
		}
		Message.Instance.Send(MsgCMD.MapNuclearsiloPoint);
	}

	public void MapShotPointRemove(long id)
	{
		// The message goes out only when a point was actually removed.
		if (mapShotPointDict.Remove(id))
		{
			Message.Instance.Send(MsgCMD.MapNuclearsiloPoint);
		}
	}
	#endregion

	#region 请求
	/// <summary>重新请求上一次的区域</summary>
	public void MapQueryRequest()
	{
		MapQueryRequest(lastQueryX, lastQueryZ);
	}

	public void MapQueryRequest(int posX, int posY)
	{
		float x, z;
		HexUtils.GridToWorld(posX, posY, out x, out z);
		MapQueryRequest(x, z);
	}

	/// <summary>以世界坐标为中心请求周围的格子</summary>
	public void MapQueryRequest(float x, float z)
	{
		// The raw point is stored before clamping, so a replay rebuilds the same window.
		lastQueryX = x;
		lastQueryZ = z;
		int gx, gy;
		HexUtils.WorldToGrid(x, z, out gx, out gy);
		gx = Mathf.Clamp(gx, 0, MapUtils.MaxPosX);
		gy = Mathf.Clamp(gy, 0, MapUtils.MaxPosY);
		// The window spans 10 cells either side in x, 12 below and 6 above in y, clamped to the
		// map. Example: centre (5, 100) gives start (0, 88) and end (15, 106).
		PositionDTO start = new PositionDTO { x = Mathf.Max(gx - 10, 0), y = Mathf.Max(gy - 12, 0) };
		PositionDTO end = new PositionDTO { x = Mathf.Min(gx + 10, MapUtils.MaxPosX), y = Mathf.Min(gy + 6, MapUtils.MaxPosY) };
		PositionDTO center = new PositionDTO { x = gx, y = gy };
		Client.Instance.ClientSender.MapQueryRequest(start, end, center);
	}
	#endregion

	/// <summary>迁城成功</summary>
	public void MoveCity(PositionDTO target)
	{
		Player player = DatabaseManager.PlayerDatabase.Player;
		// The old castle is removed with a grid message first. The player position is then updated
		// before MapMoveCity, and mapPosX/Y are set before MapJumpPos, so the jump lands on the
		// new cell.
		RemoveMapData(player.posX, player.posY, true);
		player.posX = target.x;
		player.posY = target.y;
		Message.Instance.Send(MsgCMD.MapMoveCity);
		mapPosX = target.x;
		mapPosY = target.y;
		Message.Instance.Send(MsgCMD.MapJumpPos);
	}

	/// <summary>城被打飞：旧位置的城移除，等服务器给新位置</summary>
	public void Exile()
	{
		Player player = DatabaseManager.PlayerDatabase.Player;
		// The player's stored position is not changed here, and no jump message is sent.
		RemoveMapData(player.posX, player.posY, true);
		mapPosX = -1;
		mapPosY = -1;
	}

	public void Clear()
	{
		// Each MapData goes back to the pool before the dictionary is emptied; the lazily built
		// floor config cache is kept.
		foreach (MapData data in mapDataDic.Values)
		{
			data.Clear();
			MapData.pool.Add(data);
		}
		mapDataDic.Clear();
		linkPosDic.Clear();
		territorySourceDic.Clear();
		GridTerritoryRange.Clear();
		AllianceTerritoryRange.Clear();
		tempPosList.Clear();
		tempTerritoryRangeList.Clear();
		operatePosList.Clear();
		mapShotPointDict.Clear();
		obstacleDic.Clear();
		// Resets the static mode, so every reader of operationMode sees None.
		operationMode = eMapOperationMode.None;
	}
}
