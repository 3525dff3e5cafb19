/*
 * Client-side models of world-map tiles. MapData holds a tile's coordinates, grid type and server
 * object id, plus optional payloads for a player city, resource field, monster, barbarian house,
 * alliance, imperial city and small imperial city, each filled from its own DTO. Pooled MapData
 * instances are wiped with Clear, which resets the payloads' state but keeps the objects. The
 * resource payload works out the live gathered amount from elapsed time and per-hour rates. The
 * monster payload picks configs by grid type and boss type, and derives scale and troop resource
 * from them.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

using slg.protocol;

public class MapData : IClear, IDispose
{
	public int posX;                         //该地块的x坐标
	public int posY;                         //该地块的y坐标
	public MapGridType type;                 //该地块类型
	public long objId;                       //服务器生成的唯一资源id

	public MapPlayerData mapPlayer;
	public MapResourceData mapResource;
	public MapMonsterData mapMonster;
	public MapHouseData mapHouse;
	public MapAllianceData mapAlliance;
	public MapImperialData mapImperial;
	public MapSmallImperialData mapSmallImperial;

	/// <summary>
	/// The enum as an int, for script callers.
	/// </summary>
	public int Type { get { return (int)type; } }

	/// <summary>
	/// Fills only the tile fields; each payload is filled through its own SetData.
	/// </summary>
	public void SetData(MapGridDTO data)
	{
		posX = data.location.x;
		posY = data.location.y;
		type = data.type;
		objId = data.objId;
	}

	/// <summary>
	/// Resets the payloads' state but keeps the objects, for reuse from the pool. Player and house
	/// payloads are left as they are.
	/// </summary>
	public void Clear()
	{
		if (mapResource != null)
		{
			mapResource.playerId = 0;
			mapResource.marchId = 0;
		    mapResource.config = null;
		}

		if (mapMonster != null)
		{
			mapMonster.Clear();
		}
		if (mapAlliance != null) {
			mapAlliance.Clear ();
		}
		if (mapImperial != null) {
			mapImperial.Clear ();
		}
        if (mapSmallImperial != null) {
            mapSmallImperial.Clear();
        }
	}

	//对象池
	public static Pool<MapData> pool = new Pool<MapData>();

	/// <summary>
	/// Drops the player, resource, monster and alliance payload references.
	/// </summary>
	public void Dispose()
	{
		mapPlayer = null;
		mapResource = null;
		mapMonster = null;
		mapAlliance = null;
	}
} 

public class MapPlayerData
{
	public long playerId;
	public string nickname;
	public string icon;
	public int castleLevel;
	public int age;
	public long allianceId;
	public string gname;

    public int floor;	    // 足迹显示
	public bool isBurning;
	public bool isFlag;
	public bool isEmbassy;

	//buff保护时间
	public int atkProtectEndTime;
	public int spyProtectEndTime;
	public int newBieProtectEndTime;
	
	//新人保护
	public bool HasAtkProtect
	{
		get
		{
			// Protected while the later of the attack and newbie end times is still ahead. For
			// example, attack 100, newbie 500 and SysTime 300 give true.
			int time = Mathf.Max(atkProtectEndTime, newBieProtectEndTime);
			return time > DatabaseManager.SysTime;
		}
	}

	//抢夺保护
	public bool HasSpyProtect
	{
		get
		{
			int time = spyProtectEndTime;
			return time > DatabaseManager.SysTime;
		}
	}

	public void SetData(MapPlayerGridDTO data)
	{
		playerId = data.player.playerId;
		nickname = data.player.nickName;
		icon = data.player.icon;
		castleLevel = data.player.castleLevel;
		age = data.player.age;

		atkProtectEndTime = data.atkProtectEndTime;
		spyProtectEndTime = data.spyProtectEndTime;
		newBieProtectEndTime = data.newBieProtectEndTime;

		isBurning = data.isBurning;
		isFlag = data.isWhiteFlag;
		isEmbassy = data.isEmbassy;

		// With no alliance the id becomes 0 and the name empty, so values from an earlier fill do
		// not linger.
		if (data.player.alliance != null)
		{
			allianceId = data.player.alliance.allianceId;
			gname = data.player.alliance.shortName;
		}
		else
		{
			allianceId = 0;
			gname = string.Empty;
		}
	}
}

public class MapResourceData
{
	public int type;                          //类型
	public int resLevel;                       //资源等级
	public MapResConfig config;                //配置信息
	
	public long marchId;                       //行军id
	public long playerId;                      //玩家id
	public string nickname;                    //玩家名称
	public string icon;                        //玩家头像
	public long allianceId;                    //玩家联盟id
	public string gname;                       //玩家联盟名称
	
	public List<FormationDTO> armys;           //玩家的采集部队
	public float gatherRate;                  //玩家的采集速度
	public float addRate;                     //玩家采集速度的加成比率
	public int gatherNum;                      //玩家当前采集量
	public double gatherTime;                  //玩家开始采集的时间戳
	public int remain;                         //资源田的剩余量
	public bool hasAtkProtect;                 //资源田、玩家是否被驻扎过

	public string resName
	{
		get { return config != null ? LanguageManager.Instance.GetLanguage(config.name) : string.Empty; }
	}

	/// <summary>
	/// Seconds since gathering started; SysTimeMS and the server's gatherTime are both in seconds.
	/// </summary>
	double CollectTime { get { return DatabaseManager.SysTimeMS - gatherTime; } }

	/// <summary>
    /// 总量 - 采集量
    /// </summary>
    public int Current { get { return playerId > 0 ? remain - Colloect : remain; } }
	/// <summary>
    /// 采集量
    /// </summary>
    public int Colloect
	{
		get
		{
			// An unoccupied field reports 0 gathered.
			if (playerId > 0)
			{
				// Rates are per hour and CollectTime is in seconds, so dividing by 3600 gives hours;
				// e.g. 3,600 s at 10,000 per hour with 50 already gathered gives 10,050, capped to
				// remain and floored at 0.
				int gNum = Mathf.RoundToInt((int)(CollectTime * (gatherRate + addRate) / 3600d) + gatherNum);

                gNum = gNum > remain ? remain : gNum;
                gNum = gNum > 0 ? gNum : 0;
				return gNum;
			}
			return 0;
		}
	}

	public void SetData(MapResourceGridDTO data)
	{
		type = data.type;
		// Config is looked up by resource type and level.
		config = DatabaseManager.MapDatabase.GetMapResConfig(data.type, data.level);
		remain = data.remain;

		if (data.occupier != null)
		{
			gatherTime = data.occupier.gatherTime;
			gatherNum = data.occupier.gatherNum;
			gatherRate = data.occupier.gatherRate;
            // The server sends a bonus in ten-thousandths of the base rate, and it is stored as an
            // absolute per-hour rate. For example, 2000 with gatherRate 10000 gives 2000 per hour.
            addRate = data.occupier.addRate / 10000f * gatherRate;
			marchId = data.occupier.marchid;

			MapPlayerProfileDTO player = data.occupier.player;
			playerId = player.playerId;
			nickname = player.nickName;
			icon = player.icon;

			if (player.alliance != null)
			{
				allianceId = player.alliance.allianceId;
				gname = player.alliance.shortName;
			}
			else
			{
				allianceId = 0;
				gname = string.Empty;
			}

			hasAtkProtect = data.occupier.hasAtkProtect;
		}
		else
		{
			// Without an occupier only the ids and protection are reset. Colloect ignores the old
			// gather values because playerId is now 0.
			hasAtkProtect = false;
			playerId = 0;
			marchId = 0;
		}
	}
}

//帝国资源田数据
public class MapImperialData
{
	public int type;
	public long allianceId; //活跃联盟id
	public int nextTime;    //下次活动开始时间
	public string allianceName = string.Empty;//活跃联盟的简称
	public string kingName = string.Empty;//皇帝名称
	public string allianceAllName = string.Empty;//活跃联盟名字
	public int allianceFlag;//活跃联盟的国旗标示
	[NoToLua]
	public List<int> posList = new List<int>();

	ImperialCityStatus imperialStatus;

	public int ImperialStatus { get { return (int)imperialStatus; } }

	[NoToLua]
	public void SetResourceData(MapImperialResourceDTO imperial)
	{
		// The resource variant keeps the server type, which GetRes appends to the resource name.
		type = imperial.type;

		if (imperial.occupier != null)
		{
			allianceId = imperial.occupier.id;
			allianceName = imperial.occupier.shortName;
		}
		else
		{
			allianceId = 0;
			allianceName = string.Empty;
		}
		// The config is looked up with the fixed level argument 100.
		resConfig = DatabaseManager.MapDatabase.GetMapResConfig(type, 100);
		marchAmount = imperial.marchAmount;
	}

	[NoToLua]
	public void SetCityData(MapImperialCityDTO imperial)
	{
		// -1 marks the city variant; GetRes relies on it.
		type = -1;
		imperialStatus = imperial.status;

		if (imperial.alliance != null)
		{
			allianceId = imperial.alliance.id;
			allianceName = imperial.alliance.shortName;
			allianceAllName = imperial.alliance.name;
			allianceFlag = imperial.alliance.icon;
		}
		else
		{
			allianceId = 0;
			allianceName = string.Empty;
			allianceFlag = 0;
			allianceAllName = string.Empty;
		}
		kingName = imperial.kingName;
		nextTime = (int)imperial.nextTime;
	}

	[NoToLua]
	public string GetRes()
	{
		// For example, type 3 gives "MapImperialResource3".
		if (type == -1)
		{
			return "MapImperialCity";
		}

		return "MapImperialResource" + type;
	}

	[NoToLua]
	public void Clear()
	{
		// Type and status are kept until the next Set call.
		allianceId = 0;
		allianceName = string.Empty;
		kingName = string.Empty;
		nextTime = 0;
		posList.Clear();
		resConfig = null;
		marchAmount = 0;
	}
	//对应资源数据
	public MapResConfig resConfig;
	public int marchAmount;
} 

//小帝国数据
public class MapSmallImperialData {
	public long wonderId; //奇迹id
	SmallImperialCityStatus status;//状态 
	public List<TroopDTO> marchList;//集结部队信息,可以为空列表，表示没有驻扎部队
	public int activityStartTime;//活动开始时间
	public int volumeNow;//当前兵量
	public int volumelimit;//兵量上限
	public int startTime;//开始时间
	public int endTime;//结束时间
	SmallImperialOccupyDTO smallImperialOccupyDTO;//占领者信息 
	public long allianceId; //活跃联盟id
	public long  occupyPower;//占领战力 （实时变化的）
	[NoToLua]
	public List<int> posList = new List<int>();
    public int Status { get { return (int)status; } }
	public string Npc1 { get {

			// Reads config, which is set only by SetSmallCityData.
			return config.npc1;
		}  }
	//占领者名称
	public string OccupyPlayerName { get {
			// Empty when there is no occupier or the name is null.
			if(smallImperialOccupyDTO!=null){
				if (smallImperialOccupyDTO.occupyPlayerName == null) {
					return string.Empty;
				}
				return smallImperialOccupyDTO.occupyPlayerName;
			}else{
				return string.Empty;
			} 
		}  }
	//占领者联盟
	public string OccupyAllianceShortName { get {
			if(smallImperialOccupyDTO!=null){
				if (smallImperialOccupyDTO.alliance != null) {
					return smallImperialOccupyDTO.alliance.shortName;
				}

			} 
			return string.Empty;
		}  }
	//占领者奇迹名字
	public string WonderName { get
		{
			return config.name.ToString();
		}  }

	[NoToLua]
	public void SetSmallCityData(MapSmallImperialCityDTO imperial){
		// Cleared first so fields absent from this DTO do not keep earlier values. A null cityInfo
		// leaves wonderId at 0.
		Clear();
		wonderId = imperial.cityInfo != null ? imperial.cityInfo.wonderId : 0;
		if(imperial.cityInfo!=null){
			status = imperial.cityInfo.status;
			marchList = imperial.cityInfo.marchList;
			activityStartTime =imperial.cityInfo.activityStartTime;
			volumeNow =imperial.cityInfo.volumeNow;
			volumelimit =imperial.cityInfo.volumelimit;
			startTime = imperial.cityInfo.startTime;
			endTime =imperial.cityInfo.endTime;
		}
		if (imperial.occupy != null) {
			smallImperialOccupyDTO = imperial.occupy;
			if (imperial.occupy.alliance != null) {
				allianceId = imperial.occupy.alliance.id;
			}
		}

		occupyPower = imperial.occupyPower;
		// The lookup comes last because it needs wonderId. GetRes, Npc1 and WonderName all read
		// the resulting config.
		config = DatabaseManager.MapDatabase.GetWonderConfig ((int)wonderId);
	}
		

	[NoToLua]
	public string GetRes()
	{
		return config.res;
	}

	[NoToLua]
	public void Clear()
	{
		wonderId = 0;
		occupyPower = 0;
		smallImperialOccupyDTO = null;
		if(marchList!=null){
			marchList.Clear();
		}
		activityStartTime = 0;
		volumeNow = 0;
		volumelimit = 0;
		startTime = 0;
		endTime = 0;
		smallImperialOccupyDTO = null;
		allianceId = 0;
		occupyPower = 0;
		posList.Clear ();
	}
	//对应配置数据
	public WonderConfig config;
} 

//野蛮人数据
public class MapHouseData
{
	public int configId;
	[NoToLua]
	public void SetData(int configId)
	{
		this.configId = configId;
	}

	[NoToLua]
	public string GetHouseRes()
	{
		// The same resource for every configId.
		return "MapBarbarianbarracks";
	}
}

//野怪数据
public class MapMonsterData
{
	[NoToLua]
	public MapGridType gridType;
	[NoToLua]
	public NpcMapGvEConfig gveConfig;
	[NoToLua]
	public ActivityMonsterBossConfig activityBossConfig;
	[NoToLua]
	public ActivityMonsterNpcConfig activityNpcConfig;
	[NoToLua]
	public NpcMonsterConfig monsterConfig;
	[NoToLua]
	public NpcTroopConfig troopConfig;

	public int troopConfigId;
	public int bossType;
	public long bossHp;
    public float eftScale
    {
        get {
            // 0.08 only for activity bosses of types 1 to 3 whose heroType equals the value shown;
            // every other case returns 0.05.
            if (gridType == MapGridType.MAP_GRID_TYPE_ACTIVITY_MONSTER)
            {
                if (bossType == 3 || bossType == 2 || bossType == 1)
                {
                    if (activityBossConfig != null)
                    {
                        if (activityBossConfig.heroType == 1400040)
                        {
                            return 0.08f;
                        }
                        return 0.05f;
                    }
                }
            }
            if (gridType == MapGridType.MAP_GRID_TYPE_ACTIVITY_MONSTER && bossType == 4 && activityNpcConfig != null)
                return 0.05f;
            return 0.05f;
        }
    }

	public float Scale
	{
		get
		{
			// Checked in this order: boss grid uses the GvE config, monster grid the monster
			// config, activity types 1 to 3 the boss config, activity type 4 the NPC config.
			// Anything else, including a missing config, gives 1.
			if (gridType == MapGridType.MAP_GRID_TYPE_BOSS && gveConfig != null) {
				return gveConfig.scale;
			} else if (gridType == MapGridType.MAP_GRID_TYPE_MONSTER && monsterConfig != null) {
				return monsterConfig.scale;
			}
			if (gridType == MapGridType.MAP_GRID_TYPE_ACTIVITY_MONSTER) 
			{
				if (bossType == 3 || bossType == 2 || bossType == 1) {
					if (activityBossConfig != null) {
						return activityBossConfig.scale;
					}
				}
			}
			if (gridType == MapGridType.MAP_GRID_TYPE_ACTIVITY_MONSTER && bossType == 4 && activityNpcConfig != null)
				return activityNpcConfig.scale;
			return 1;
		}
	}

	public int GvEType
	{
		get
		{
			if (gveConfig != null)
			{
				return gveConfig.type;
			}
			return 0;
		}
	}

	public int MonsterId
	{
		get
		{
			if (monsterConfig != null)
			{
				return monsterConfig.id;
			}
			return 0;
		}
	}

	public int GridType { get { return (int)gridType; } }

	[NoToLua]
	public void SetData(MapBossGridDTO data, MapGridType gridType)
	{
		this.gridType = gridType;

		// Optional protobuf fields that are not present default to 0.
		bossType = data.typeSpecified ? data.type : 0;
		bossHp = data.hpSpecified ? data.hp : 0;

		// Each branch sets troopConfigId from its own config. If that config is missing,
		// troopConfigId keeps its earlier value.
		if (gridType == MapGridType.MAP_GRID_TYPE_BOSS)
		{
			// Looked up with the fixed second argument 1.
			gveConfig = BattleConfigStore.Instance.GetNpcMapGvEConfig(data.configId, 1);

			if (gveConfig != null)
			{
				troopConfigId = gveConfig.troop;
			}
		}
		else if (gridType == MapGridType.MAP_GRID_TYPE_ACTIVITY_MONSTER)
		{
			if (bossType == 3 || bossType == 2 || bossType == 1) 
			{
				activityBossConfig = BattleConfigStore.Instance.GetActivityMonsterBossConfig (data.configId);
				if (activityBossConfig != null) {
					troopConfigId = activityBossConfig.heroType;
				}
			} else if (bossType == 4) 
			{
				activityNpcConfig = BattleConfigStore.Instance.GetActivityMonsterNpcConfig(data.configId);
				if (activityNpcConfig != null) {
					troopConfigId = activityNpcConfig.troop;
				}
			}
		}
		else if (gridType == MapGridType.MAP_GRID_TYPE_MONSTER)
		{
			monsterConfig = BattleConfigStore.Instance.GetMonsterConfig(data.configId);

			if (monsterConfig != null)
			{
				troopConfigId = monsterConfig.troop;
			}
		}



		// A lookup that fails leaves troopConfig null, and GetMonsterRes then returns an empty
		// string.
		troopConfig = BattleConfigStore.Instance.GetNpcTroopConfig(troopConfigId);
	}

	[NoToLua]
	public string GetMonsterRes()
	{
		if (troopConfig != null)
		{
			return troopConfig.res;
		}

		return string.Empty;
	}

	[NoToLua]
	public void Clear()
	{
		// Drops the configs; troopConfigId, bossType and bossHp are overwritten by the next
		// SetData.
		gveConfig = null;
		troopConfig = null;
		activityBossConfig = null;
		activityNpcConfig = null;
	}
}
