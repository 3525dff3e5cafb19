// Stand-in for the game server: the city (build, upgrade, remove, swap, unlock, reap, towers) and the
// building timer tasks that finish them. It has no cost tables: building costs nothing, and times are fixed.
using System.Linq;
using slg.protocol;

namespace GameServer
{
	public partial class Server
	{
		public const int BuildSeconds = 30, RemoveSeconds = 10;

		void RegisterBuildings()
		{
			handlers[201] = (s, r) =>
			{
				var req = r.Read<BuildingBuildRequest>();
				Player p = Me(s);
				if (p.Buildings.Values.Any(o => o.gridId == req.gridId) || (!req.quick && p.Tasks.Count > 0)) { s.Error(r); return; }
				BuildingDTO b = p.AddBuilding(req.buildingType, req.gridId, 1, req.quick ? BuildingState.BUILDING_STATE_IDLE : BuildingState.BUILDING_STATE_BUILDING);
				PushBuildings(s, b);
				if (req.quick) StartProduction(s, p, b);
				else StartTask(s, p, b, BuildSeconds);
				s.Reply(r, new BuildingBuildResponse { buildingId = b.id, quick = req.quick });
			};
			handlers[202] = (s, r) =>
			{
				var req = r.Read<BuildingUpgradeRequest>();
				Player p = Me(s);
				BuildingDTO b = IdleBuilding(p, req.buildingId);
				if (b == null || (!req.quick && p.Tasks.Count > 0)) { s.Error(r); return; }
				if (req.quick) b.level++;
				else b.state = BuildingState.BUILDING_STATE_UPGRADING;
				PushBuildings(s, b);
				if (!req.quick) StartTask(s, p, b, BuildSeconds * (b.level + 1));
				s.Reply(r, new BuildingUpgradeResponse { buildingId = b.id, quick = req.quick });
			};
			handlers[203] = (s, r) =>
			{
				Player p = Me(s);
				BuildingDTO b = IdleBuilding(p, r.Read<BuildingRemoveRequest>().buildingId);
				if (b == null || b.type == Player.Castle || p.Tasks.Count > 0) { s.Error(r); return; }
				b.state = BuildingState.BUILDING_STATE_REMOVING;
				PushBuildings(s, b);
				StartTask(s, p, b, RemoveSeconds);
				s.Reply(r, new BuildingRemoveResponse { buildingId = b.id });
			};
			// The ids are grid ids, as BuildingDatabase.BuildingSwapResponse reads them.
			handlers[204] = (s, r) =>
			{
				var req = r.Read<BuildingSwapRequest>();
				Player p = Me(s);
				BuildingDTO from = p.Buildings.Values.FirstOrDefault(b => b.gridId == req.buildingIdFrom);
				BuildingDTO to = p.Buildings.Values.FirstOrDefault(b => b.gridId == req.buildingIdTo);
				if (from == null) { s.Error(r); return; }
				from.gridId = req.buildingIdTo;
				if (to != null) to.gridId = req.buildingIdFrom;
				s.Reply(r, new BuildingSwapResponse { buildingIdFrom = req.buildingIdFrom, buildingIdTo = req.buildingIdTo });
			};
			handlers[205] = (s, r) =>
			{
				Player p = Me(s);
				int area = r.Read<UnlockAreaRequest>().areaId;
				if (!p.Areas.Contains(area)) p.Areas.Add(area);
				var push = new UnlockedAreaPush();
				push.areaId.AddRange(p.Areas);
				s.Push(50203, push);
				s.Reply(r, null);
			};
			// Production as the client's BuildingConfig rows count it: 600 an hour per level (twice that while sped up), at most 20000 per level.
			handlers[401] = (s, r) =>
			{
				Player p = Me(s);
				BuildingDTO b = IdleBuilding(p, r.Read<ResourceBuildingReapRequest>().buildingId);
				if (b == null) { s.Error(r); return; }
				int now = World.Now;
				ResourceBuildingDTO res = p.ResOf(b.id, now);
				long amount = System.Math.Min((now - res.lastReapTime) * b.level * (res.speedUpEndTime > now ? 2 : 1) / 6, 20000 * b.level);
				res.lastReapTime = now;
				res.currentNum = 0;
				int type = Player.Produce(b.type);
				PushProps(s, p.AddProp(type, amount));
				PushRes(s, res);
				s.Reply(r, new ResourceBuildingReapResponse { buildingId = b.id, resourcrAdd = new PropertyDTO { type = type, value = amount } });
			};
			// An hour of double production, for level * 2 diamonds or one item.
			handlers[402] = (s, r) =>
			{
				var req = r.Read<ResourceBuildingSpeedUpRequest>();
				Player p = Me(s);
				BuildingDTO b = IdleBuilding(p, req.buildingId);
				if (b == null || (req.useDiamond ? p.Props[Player.Diamond] < b.level * 2 : !TakeItem(s, p, req.itemId, 1))) { s.Error(r); return; }
				if (req.useDiamond) PushProps(s, p.AddProp(Player.Diamond, -b.level * 2));
				int now = World.Now;
				ResourceBuildingDTO res = p.ResOf(b.id, now);
				res.speedUpEndTime = System.Math.Max(now, res.speedUpEndTime) + 3600;
				PushRes(s, res);
				s.Reply(r, new ResourceBuildingSpeedUpResponse { buildingId = b.id });
			};
			// Type 1 adds one shell, type 2 fills the tower (10).
			handlers[901] = (s, r) =>
			{
				var req = r.Read<AddAmmunitionRequest>();
				Player p = Me(s);
				if (!p.Buildings.ContainsKey(req.bid)) { s.Error(r); return; }
				int count;
				p.Towers.TryGetValue(req.bid, out count);
				p.Towers[req.bid] = req.type == 2 ? 10 : System.Math.Min(10, count + 1);
				PushTowers(s, p);
				s.Reply(r, new AddAmmunitionResponse { bid = req.bid });
			};
		}

		static BuildingDTO IdleBuilding(Player p, int id)
		{
			BuildingDTO b;
			return p.Buildings.TryGetValue(id, out b) && b.state == BuildingState.BUILDING_STATE_IDLE ? b : null;
		}

		void PushBuildings(Session s, params BuildingDTO[] list)
		{
			var push = new BuildingListPush();
			push.buildings.AddRange(list);
			s?.Push(50201, push);
		}

		void PushRes(Session s, ResourceBuildingDTO res)
		{
			var push = new ResourceBuildingListPush();
			push.resourceBuildings.Add(res);
			s?.Push(50401, push);
		}

		// A resource building produces from its completion; the client counts from the push after the building's.
		void StartProduction(Session s, Player p, BuildingDTO b)
		{
			if (Player.Produce(b.type) != Player.Gold || b.type == (int)eBuildingType.GoldOre) PushRes(s, p.ResOf(b.id, World.Now));
		}

		void PushTowers(Session s, Player p)
		{
			var push = new TowerPush();
			push.towers.AddRange(p.Towers.Select(kv => new TowerDTO { bid = kv.Key, count = kv.Value }));
			s.Push(50901, push);
		}

		void PushQueues(Session s, Player p)
		{
			var push = new BuildingQueuePush();
			push.buildingQueues.AddRange(p.Queues());
			s?.Push(50200, push);
		}

		void StartTask(Session s, Player p, BuildingDTO b, int seconds)
		{
			int now = World.Now;
			var t = new TimerTaskDTO { id = World.NewId(), target = new TimerTaskTargetDTO { type = TimerTaskTargetType.TIMER_TARGET_BUILDING, targetId = b.id }, startTs = now, endTs = now + seconds, totalTime = seconds };
			p.Tasks[t.id] = t;
			var push = new TimerTaskListPush();
			push.timerTasks.Add(t);
			s.Push(50300, push);
			PushQueues(s, p);
		}

		void TickTasks(Player p, Session s)
		{
			int now = World.Now;
			foreach (TimerTaskDTO t in p.Tasks.Values.Where(t => t.endTs <= now).ToArray()) FinishTask(s, p, t);
		}

		// Applies the finished work to the building, then tells the client.
		void FinishTask(Session s, Player p, TimerTaskDTO t)
		{
			p.Tasks.Remove(t.id);
			BuildingDTO b;
			if (p.Buildings.TryGetValue(t.target.targetId, out b))
			{
				if (b.state == BuildingState.BUILDING_STATE_REMOVING)
				{
					p.Buildings.Remove(b.id);
					p.Res.Remove(b.id);
					p.Towers.Remove(b.id);
					s?.Push(50202, new BuildingRemovePush { buildingId = b.id });
				}
				else
				{
					var type = b.state == BuildingState.BUILDING_STATE_BUILDING ? BuildingCompleteType.BUILDING_COMPLETE_BUILD : BuildingCompleteType.BUILDING_COMPLETE_UPGRADE;
					if (type == BuildingCompleteType.BUILDING_COMPLETE_UPGRADE) b.level++;
					b.state = BuildingState.BUILDING_STATE_IDLE;
					var push = new BuildingCompletePush { type = type };
					push.building.Add(b);
					s?.Push(50204, push);
					StartProduction(s, p, b);
				}
			}
			s?.Push(50302, new TimerTaskCompletePush { timerTaskId = t.id, target = t.target });
			PushQueues(s, p);
		}
	}
}
