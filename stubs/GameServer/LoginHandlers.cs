// Stand-in for the game server: login, reconnect, heartbeat and the player's own requests.
using System.Linq;
using slg.protocol;

namespace GameServer
{
	public partial class Server
	{
		void RegisterLogin()
		{
			handlers[100] = (s, r) => s.Reply(r, new UserAccountLoginResponse { playerId = World.Account(r.Read<UserAccountLoginRequest>().puid).Id });
			handlers[101] = (s, r) =>
			{
				var req = r.Read<PlayerLoginRequest>();
				Player p = World.Find(req.playerId);
				if (p == null) { s.Error(r); return; }
				Login(s, p, req.userInfo);
				s.Reply(r, new PlayerLoginResponse { sessionId = p.SessionId, systime = World.NowMs, timeZoneOffset = 0, smallMap = false });
			};
			// The platform token stands for the account.
			handlers[119] = (s, r) =>
			{
				var req = r.Read<PlatformLoginRequest>();
				Player p = World.Account(req.token);
				Login(s, p, req.userInfo);
				s.Reply(r, new PlatformLoginResponse { sessionId = p.SessionId, systime = World.NowMs, timeZoneOffset = 0, smallMap = false });
			};
			handlers[102] = (s, r) =>
			{
				var req = r.Read<PlayerReconnectRequest>();
				Player p = World.Find((ulong)req.playerId);
				bool same = p != null && p.SessionId == req.sessionId;
				if (same) Bind(s, p);
				s.Reply(r, new PlayerReconnectResponse { state = same ? ReconnectState.CONTINUE : ReconnectState.RELOGIN });
			};
			handlers[103] = (s, r) => s.Reply(r, new PlayerHeartBeatResponse { systime = World.NowMs });
			handlers[104] = (s, r) =>
			{
				if (s.Player == null) { s.Error(r); return; }
				PushLoginData(s, s.Player);
				s.Reply(r, new PlayerReloadResponse { systime = World.NowMs, timeZoneOffset = 0 });
			};
			handlers[110] = (s, r) => { Me(s).GuideId = r.Read<SetGuideRequest>().id; s.Reply(r, null); };
			handlers[111] = (s, r) =>
			{
				Player p = Me(s);
				p.GuideJump = true;
				s.Push(50127, new GuidePush { guide = new GuideDTO { id = p.GuideId, jump = true } });
				s.Reply(r, null);
			};
			handlers[113] = (s, r) =>
			{
				Player p = Me(s);
				PositionDTO pos = World.FreeSpot();
				MoveCity(s, p, pos.x, pos.y);
				s.Reply(r, new FindNewPositionResponse { position = pos });
			};
			handlers[120] = (s, r) => { Me(s).Language = r.Read<SetLanguageRequest>().language; s.Reply(r, null); };
			handlers[121] = (s, r) => s.Reply(r, new PlayerIconUploadResponse { fileName = Me(s).Id.ToString(), uploadAddress = "", token = Me(s).SessionId.ToString() });
			// Delay reports get an empty reply.
			handlers[131] = (s, r) => s.Reply(r, null);
			// Three servers: the player's own is 1, 2 has a king, 3 is full.
			handlers[132] = (s, r) =>
			{
				var req = r.Read<PlayerQueryServerRequest>();
				var resp = new PlayerQueryServerResponse { serverCount = 3 };
				for (int id = System.Math.Max(1, req.startServerId); id < req.startServerId + req.count && id <= 3; id++)
					resp.servers.Add(new ServerDTO { serverId = id, state = id == 3 ? ServerState.FULL : ServerState.NORMAL, kingName = id == 2 ? "Rex" : null,
						playerName = id == 1 ? Me(s).Name : null, level = id == 1 ? Me(s).Level : 0 });
				s.Reply(r, resp);
			};
		}

		// The player bound to the session; requests before login fail.
		static Player Me(Session s)
		{
			if (s.Player == null) throw new System.InvalidOperationException("not logged in");
			return s.Player;
		}

		void Bind(Session s, Player p)
		{
			lock (sessions) foreach (Session o in sessions) if (o != s && o.Player == p) o.Player = null;
			s.Player = p;
		}

		void Login(Session s, Player p, UserInfoDTO info)
		{
			if (p.CreateVersion == null)
				p.CreateVersion = info != null && !string.IsNullOrEmpty(info.clientVersion) ? info.clientVersion : World.ShippedVersion();
			p.SessionId = World.NewSessionId();
			Bind(s, p);
			PushLoginData(s, p);
		}

		// The pushes that fill the client's databases; the login response follows them.
		void PushLoginData(Session s, Player p)
		{
			int now = World.Now;
			s.Push(50101, new PlayerDataPush { player = p.ToDTO() });
			s.Push(50104, new PlayerProtectPush { bornProtectEndTime = now + 3600 });
			var bl = new BuildingListPush();
			bl.buildings.AddRange(p.Buildings.Values);
			s.Push(50201, bl);
			var tl = new TimerTaskListPush();
			tl.timerTasks.AddRange(p.Tasks.Values);
			s.Push(50300, tl);
			var q = new BuildingQueuePush();
			q.buildingQueues.AddRange(p.Queues());
			s.Push(50200, q);
			var ua = new UnlockedAreaPush();
			ua.areaId.AddRange(p.Areas);
			s.Push(50203, ua);
			var rl = new ResourceBuildingListPush();
			rl.resourceBuildings.AddRange(p.Res.Values);
			s.Push(50401, rl);
			var il = new ItemChangePush { isLogin = true };
			il.items.AddRange(p.Items.Select(kv => new ItemDTO { itemId = kv.Key, count = kv.Value }));
			s.Push(50801, il);
			PushTowers(s, p);
			var ml = new MarchInfoPush();
			ml.infos.AddRange(p.Marches.Values);
			s.Push(50601, ml);
			var rp = new RedPointPush();
			rp.pointes.AddRange(p.RedPoints.Select(kv => new RedPointDTO { type = kv.Key, num = kv.Value }));
			s.Push(50132, rp);
			s.Push(50127, new GuidePush { guide = new GuideDTO { id = p.GuideId, jump = p.GuideJump } });
			s.Push(50125, new SysTimePush { currTime = World.NowMs });
		}

		void PushProps(Session s, params PropertyDTO[] deltas)
		{
			var pp = new PlayerPropertyChangePush();
			pp.properties.AddRange(deltas);
			s.Push(50102, pp);
		}
	}
}
