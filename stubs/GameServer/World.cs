// Stand-in for the game server: its in-memory state (accounts and players with their city, items,
// timer tasks, towers and marches, and the world map around them). Nothing is stored on disk.
using System;
using System.Collections.Generic;
using System.Linq;
using slg.protocol;

namespace GameServer
{
	public class Player
	{
		public const int Castle = (int)eBuildingType.Castle, Diamond = (int)eProperty.Diamond, Gold = (int)eProperty.Gold, Wood = (int)eProperty.Wood, Stone = (int)eProperty.Stone, Iron = (int)eProperty.Iron;
		public ulong Id, SessionId;
		public string Puid, Name, Language = "en";
		// A new account starts at the first step of the guide.
		public int Level = 1, X, Y, GuideId = (int)GuideManager.Eguide.EnterCity, NextBuildingId = 1;
		// The client version the account was created with, kept from its first login.
		public string CreateVersion;
		public bool GuideJump;
		public readonly Dictionary<int, long> Props = new Dictionary<int, long> { { Diamond, 500 }, { Gold, 5000 }, { Wood, 5000 }, { Stone, 5000 }, { Iron, 5000 } };
		public readonly Dictionary<int, BuildingDTO> Buildings = new Dictionary<int, BuildingDTO>();
		public readonly Dictionary<long, TimerTaskDTO> Tasks = new Dictionary<long, TimerTaskDTO>();
		public readonly Dictionary<int, int> Items = new Dictionary<int, int> { { 1010001, 2 }, { 1040001, 1 }, { 1040004, 1 }, { 1040101, 5 }, { 1040201, 5 } };
		public readonly Dictionary<int, ResourceBuildingDTO> Res = new Dictionary<int, ResourceBuildingDTO>();
		public readonly Dictionary<int, int> Towers = new Dictionary<int, int>();
		public readonly Dictionary<long, MarchInfoDTO> Marches = new Dictionary<long, MarchInfoDTO>();
		public readonly Dictionary<RedPointType, int> RedPoints = new Dictionary<RedPointType, int>();
		public readonly List<int> Areas = new List<int>();

		public BuildingDTO AddBuilding(int type, int gridId, int level, BuildingState state)
		{
			var b = new BuildingDTO { id = NextBuildingId++, type = type, gridId = gridId, level = level, state = state };
			Buildings[b.id] = b;
			return b;
		}

		public int CastleLevel { get { return Buildings.Values.Where(b => b.type == Castle).Select(b => b.level).DefaultIfEmpty(1).Max(); } }

		public PlayerDTO ToDTO()
		{
			var d = new PlayerDTO { playerId = Id, name = Name, level = Level, mapGridPosition = new PositionDTO { x = X, y = Y }, icon = "1", image = 1, clientVersion = CreateVersion, levelRewarded = Level };
			d.properties.AddRange(Props.Select(kv => new PropertyDTO { type = kv.Key, value = kv.Value }));
			return d;
		}

		// One free queue: busy while a building task runs; the VIP queue is not active (endTime 0).
		public List<BuildingQueueDTO> Queues()
		{
			TimerTaskDTO t = Tasks.Values.FirstOrDefault();
			return new List<BuildingQueueDTO> {
				new BuildingQueueDTO { type = BuildingQueueType.BUILDING_QUEUE_TYPE_NORMAL, timerTaskId = t != null ? t.id : 0 },
				new BuildingQueueDTO { type = BuildingQueueType.BUILDING_QUEUE_TYPE_VIP } };
		}

		public ResourceBuildingDTO ResOf(int buildingId, int now)
		{
			ResourceBuildingDTO r;
			if (!Res.TryGetValue(buildingId, out r)) Res[buildingId] = r = new ResourceBuildingDTO { buildingId = buildingId, lastReapTime = now };
			return r;
		}

		// What a resource building produces (gold for any other building).
		public static int Produce(int buildingType)
		{
			switch ((eBuildingType)buildingType)
			{
				case eBuildingType.Sawmill: return Wood;
				case eBuildingType.Quarry: return Stone;
				case eBuildingType.IronOre: return Iron;
				default: return Gold;
			}
		}

		public PropertyDTO AddProp(int type, long delta)
		{
			long v;
			Props.TryGetValue(type, out v);
			Props[type] = v + delta;
			return new PropertyDTO { type = type, value = delta };
		}
	}

	public class World
	{
		public const int MapSize = 600;
		readonly Dictionary<string, Player> byPuid = new Dictionary<string, Player>();
		readonly Dictionary<ulong, Player> byId = new Dictionary<ulong, Player>();
		readonly Dictionary<int, MapGridDTO> monsters = new Dictionary<int, MapGridDTO>();
		readonly Random random = new Random(1);
		ulong nextPlayerId = 10001;
		long nextId = 1;

		public long NowMs { get { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); } }
		public int Now { get { return (int)(NowMs / 1000); } }
		public long NewId() { return nextId++; }
		public ulong NewSessionId() { return (ulong)random.Next(1, int.MaxValue); }
		public IEnumerable<Player> Players() { return byId.Values.ToArray(); }

		public Player Find(ulong id)
		{
			Player p;
			byId.TryGetValue(id, out p);
			return p;
		}

		// The account of a puid (device id, account name or platform token), created with its player at first login.
		public Player Account(string puid)
		{
			Player p;
			if (byPuid.TryGetValue(puid ?? "", out p)) return p;
			p = new Player { Id = nextPlayerId++, Puid = puid ?? "" };
			p.Name = "Player" + p.Id;
			PositionDTO pos = FreeSpot();
			p.X = pos.x; p.Y = pos.y;
			p.AddBuilding(Player.Castle, 9101, 1, BuildingState.BUILDING_STATE_IDLE);
			byPuid[p.Puid] = p;
			byId[p.Id] = p;
			return p;
		}

		// The version of the client shipped beside the server (Version.txt), for a login that tells none.
		public static string ShippedVersion()
		{
			string text = System.IO.File.ReadAllText(System.IO.Path.Combine(UnityEngine.Application.streamingAssetsPath, "Version.txt"));
			return ((Dictionary<string, object>)MiniJSON.Json.Deserialize(text))["version"].ToString();
		}

		public PositionDTO FreeSpot()
		{
			while (true)
			{
				int x = random.Next(50, MapSize - 50), y = random.Next(50, MapSize - 50);
				if (IsFree(x, y)) return new PositionDTO { x = x, y = y };
			}
		}

		public bool IsFree(int x, int y)
		{
			return x >= 0 && y >= 0 && x < MapSize && y < MapSize && Grid(x, y) == null;
		}

		// The map: player castles, summoned monsters, and resource fields laid out by a fixed pattern.
		public MapGridDTO Grid(int x, int y)
		{
			var loc = new PositionDTO { x = x, y = y };
			foreach (Player p in byId.Values)
				if (p.X == x && p.Y == y)
					return new MapGridDTO { location = loc, type = MapGridType.MAP_GRID_TYPE_PLAYER, objId = (long)p.Id, player = new MapPlayerGridDTO { player = new MapPlayerProfileDTO { playerId = (long)p.Id, nickName = p.Name, icon = "1", castleLevel = p.CastleLevel, age = 1 } } };
			MapGridDTO m;
			if (monsters.TryGetValue(x * MapSize + y, out m)) return m;
			if ((x * 7 + y * 13) % 29 == 0)
			{
				int level = 1 + (x + y) % 5;
				return new MapGridDTO { location = loc, type = MapGridType.MAP_GRID_TYPE_RESOURCE, objId = x * MapSize + y, resource = new MapResourceGridDTO { type = Player.Gold + (x + y) % 4, level = level, remain = 1000 * level } };
			}
			return null;
		}

		public MapGridDTO AddMonster(int x, int y, int configId)
		{
			var g = new MapGridDTO { location = new PositionDTO { x = x, y = y }, type = MapGridType.MAP_GRID_TYPE_ACTIVITY_MONSTER, objId = NewId(), boss = new MapBossGridDTO { type = 1, configId = configId } };
			monsters[x * MapSize + y] = g;
			return g;
		}

		public List<MapGridDTO> Grids(int x0, int y0, int x1, int y1)
		{
			var list = new List<MapGridDTO>();
			x0 = Math.Max(0, x0); y0 = Math.Max(0, y0);
			x1 = Math.Min(Math.Min(MapSize - 1, x1), x0 + 60); y1 = Math.Min(Math.Min(MapSize - 1, y1), y0 + 60);
			for (int x = x0; x <= x1; x++)
				for (int y = y0; y <= y1; y++)
				{
					MapGridDTO g = Grid(x, y);
					if (g != null) list.Add(g);
				}
			return list;
		}
	}
}
