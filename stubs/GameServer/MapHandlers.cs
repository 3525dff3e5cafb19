// Stand-in for the game server: the world map (query, enter/exit, migrate, mini map, monster summon)
// and marches, which go out, gather if the target is a resource field, and come back.
using System;
using System.Collections.Generic;
using System.Linq;
using slg.protocol;

namespace GameServer
{
	public partial class Server
	{
		public const int MaxMarches = 5, GatherAmount = 100;
		// The boss a summon item calls up (the second number of the item's parameter5).
		static readonly Dictionary<int, int> Summons = new Dictionary<int, int> { { 1060001, 410904 } };

		void RegisterMap()
		{
			handlers[701] = (s, r) =>
			{
				var req = r.Read<MapQueryRequest>();
				Me(s);
				var push = new MapGridListPush();
				push.mapGrids.AddRange(World.Grids(Math.Min(req.start.x, req.end.x), Math.Min(req.start.y, req.end.y), Math.Max(req.start.x, req.end.x), Math.Max(req.start.y, req.end.y)));
				s.Push(50701, push);
				s.Reply(r, null);
			};
			handlers[702] = (s, r) => s.Reply(r, null);
			handlers[703] = (s, r) => s.Reply(r, null);
			handlers[704] = (s, r) =>
			{
				var req = r.Read<MapPlayerMigrateRequest>();
				Player p = Me(s);
				if (!World.IsFree(req.target.x, req.target.y) || (req.useItem && !TakeItem(s, p, 1040001, 1))) { s.Error(r); return; }
				MoveCity(s, p, req.target.x, req.target.y);
				s.Reply(r, new MapPlayerMigrateResponse { target = req.target });
			};
			handlers[718] = (s, r) =>
			{
				var resp = new MiniMapResponse();
				resp.maps.AddRange(World.Players().Select(o => new MiniMapDTO { location = new PositionDTO { x = o.X, y = o.Y }, type = MapGridType.MAP_GRID_TYPE_PLAYER }));
				s.Reply(r, resp);
			};
			handlers[2612] = (s, r) =>
			{
				var req = r.Read<ActivityMonsterSummonRequest>();
				Player p = Me(s);
				if (req.item == null || !Summons.ContainsKey(req.item.itemId) || !World.IsFree(req.position.x, req.position.y) || !TakeItem(s, p, req.item.itemId, req.item.count)) { s.Error(r); return; }
				var push = new MapGridListPush();
				push.mapGrids.Add(World.AddMonster(req.position.x, req.position.y, Summons[req.item.itemId]));
				s.Push(50701, push);
				s.Reply(r, null);
			};
			handlers[601] = (s, r) =>
			{
				var req = r.Read<MarchStartRequest>();
				Player p = Me(s);
				if (p.Marches.Count >= MaxMarches) { s.Error(r); return; }
				int now = World.Now, secs = 10 + 2 * Math.Max(Math.Abs(req.position.x - p.X), Math.Abs(req.position.y - p.Y));
				MapGridDTO target = World.Grid(req.position.x, req.position.y);
				var d = new MarchDetailDTO { type = req.type, startPos = new PositionDTO { x = p.X, y = p.Y }, endPos = req.position, startTime = now, endTime = now + secs,
					attacker = new TroopPlayerDTO { id = (long)p.Id }, gatherMapType = target != null ? target.type : MapGridType.MAP_GRID_TYPE_EMPTY, gatherResType = target?.resource?.type ?? 0 };
				var m = new MarchInfoDTO { marchId = World.NewId(), state = MarchState.MARCH_STATE_FORWARD, detail = d };
				p.Marches[m.marchId] = m;
				PushMarch(s, m);
				s.Reply(r, new MarchStartResponse { marchId = m.marchId });
			};
			// Halves the time left; the march push carries the speed-up count.
			handlers[602] = (s, r) =>
			{
				MarchInfoDTO m = MarchOf(s, r.Read<MarchSpeedUpRequest>().marchId);
				if (m == null) { s.Error(r); return; }
				m.detail.endTime = World.Now + (m.detail.endTime - World.Now) / 2;
				m.detail.speedUpNum++;
				s.Push(50603, new MarchTimerPush { marchId = m.marchId, timer = new MarchTimerDTO { startTime = m.detail.startTime, endTime = m.detail.endTime } });
				PushMarch(s, m);
				s.Reply(r, new MarchSpeedUpResponse { marchId = m.marchId });
			};
			// An outgoing march turns round where it is and takes as long to come back as it has been out.
			handlers[603] = (s, r) =>
			{
				MarchInfoDTO m = MarchOf(s, r.Read<MarchRecallRequest>().marchId);
				if (m == null || m.state == MarchState.MARCH_STATE_BACKWARD) { s.Error(r); return; }
				long now = World.Now, gone = now - m.detail.startTime, total = m.detail.endTime - m.detail.startTime;
				TurnBack(m, now - (total - gone), now + gone);
				PushMarch(s, m);
				s.Reply(r, new MarchRecallResponse { marchId = m.marchId });
			};
		}

		static MarchInfoDTO MarchOf(Session s, long id)
		{
			MarchInfoDTO m;
			return Me(s).Marches.TryGetValue(id, out m) ? m : null;
		}

		static void TurnBack(MarchInfoDTO m, long start, long end)
		{
			PositionDTO from = m.detail.endPos;
			m.detail.endPos = m.detail.startPos;
			m.detail.startPos = from;
			m.detail.startTime = start;
			m.detail.endTime = end;
			m.state = MarchState.MARCH_STATE_BACKWARD;
		}

		void PushMarch(Session s, MarchInfoDTO m)
		{
			var push = new MarchInfoPush();
			push.infos.Add(m);
			s?.Push(50601, push);
		}

		void TickMarches(Player p, Session s)
		{
			int now = World.Now;
			foreach (MarchInfoDTO m in p.Marches.Values.Where(m => m.detail.endTime <= now).ToArray())
			{
				bool back = m.state == MarchState.MARCH_STATE_BACKWARD;
				s?.Push(50620, new MarchEventPush { marchId = m.marchId, @event = back ? MarchEventType.BACKWARD_ARRIVED : MarchEventType.FORWARD_ARRIVED });
				if (back)
				{
					p.Marches.Remove(m.marchId);
					s?.Push(50607, new MarchRemovePush { marchId = m.marchId });
					continue;
				}
				if (m.detail.gatherResType != 0)
				{
					PropertyDTO got = p.AddProp(m.detail.gatherResType, GatherAmount);
					if (s != null) PushProps(s, got);
				}
				TurnBack(m, now, now + (m.detail.endTime - m.detail.startTime));
				PushMarch(s, m);
			}
		}

		void MoveCity(Session s, Player p, int x, int y)
		{
			s.Push(50702, new MapGridRemovePush { position = new PositionDTO { x = p.X, y = p.Y } });
			p.X = x;
			p.Y = y;
			var push = new MapGridListPush();
			push.mapGrids.Add(World.Grid(x, y));
			s.Push(50701, push);
		}
	}
}
