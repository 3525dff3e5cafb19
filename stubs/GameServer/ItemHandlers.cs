// Stand-in for the game server: items and the speed-up and cancel of timer tasks. It has no item
// tables: using an item only spends it, and a speed-up item takes five minutes off.
using slg.protocol;

namespace GameServer
{
	public partial class Server
	{
		public const int ItemSpeedUpSeconds = 300;

		void RegisterItems()
		{
			handlers[801] = (s, r) =>
			{
				ItemDTO item = r.Read<ItemsUseRequest>().item;
				if (item == null || !TakeItem(s, Me(s), item.itemId, item.count)) { s.Error(r); return; }
				s.Reply(r, new ItemsUseResponse { item = item });
			};
			handlers[301] = (s, r) =>
			{
				var req = r.Read<TimerTaskSpeedUpRequest>();
				Player p = Me(s);
				TimerTaskDTO t;
				if (!p.Tasks.TryGetValue(req.timerTaskId, out t)) { s.Error(r); return; }
				int left = t.endTs - World.Now, cost = (left + 59) / 60;
				if (req.item != null)
				{
					if (!TakeItem(s, p, req.item.itemId, req.item.count)) { s.Error(r); return; }
					t.endTs -= ItemSpeedUpSeconds * req.item.count;
				}
				else if (req.type != TimerTaskSpeedUpType.FREE)
				{
					if (p.Props[Player.Diamond] < cost) { s.Error(r); return; }
					PushProps(s, p.AddProp(Player.Diamond, -cost));
					t.endTs = World.Now;
				}
				else t.endTs = World.Now;
				if (t.endTs <= World.Now) FinishTask(s, p, t);
				else
				{
					var push = new TimerTaskListPush();
					push.timerTasks.Add(t);
					s.Push(50300, push);
				}
				s.Reply(r, new TimerTaskSpeedUpResponse { timerTaskId = t.id, target = t.target });
			};
			// Cancelling puts the building back as it was: a new one goes, the others are idle again.
			handlers[303] = (s, r) =>
			{
				Player p = Me(s);
				TimerTaskDTO t;
				if (!p.Tasks.TryGetValue(r.Read<TimerTaskCancelRequest>().timerTaskId, out t)) { s.Error(r); return; }
				p.Tasks.Remove(t.id);
				s.Reply(r, new TimerTaskCancelResponse { timerTaskId = t.id, target = t.target });
				BuildingDTO b;
				if (p.Buildings.TryGetValue(t.target.targetId, out b))
				{
					if (b.state == BuildingState.BUILDING_STATE_BUILDING)
					{
						p.Buildings.Remove(b.id);
						s.Push(50202, new BuildingRemovePush { buildingId = b.id });
					}
					else
					{
						b.state = BuildingState.BUILDING_STATE_IDLE;
						PushBuildings(s, b);
					}
				}
				PushQueues(s, p);
			};
		}

		// Spends count of an item and pushes the change, as the client adds pushed counts to its own.
		bool TakeItem(Session s, Player p, int itemId, int count)
		{
			int have;
			if (count <= 0 || !p.Items.TryGetValue(itemId, out have) || have < count) return false;
			p.Items[itemId] = have - count;
			if (have == count) p.Items.Remove(itemId);
			var push = new ItemChangePush { isLogin = false };
			push.items.Add(new ItemDTO { itemId = itemId, count = -count });
			s.Push(50801, push);
			return true;
		}
	}
}
