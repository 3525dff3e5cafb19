// Stand-in for the game server: alliance buildings (detail, upgrade, demolish) and the alliance warehouse
// (a member's stock, what he moved today, the interest he may draw once).
using System.Collections.Generic;
using Dragon;

namespace GameServer
{
	public class Depot
	{
		public readonly List<FinanceInfo> Stock = new List<FinanceInfo>(), Interest = new List<FinanceInfo>();
		public long Daily;
	}

	public partial class Server
	{
		// Alliance buildings by key (as GameUtils.BytesToString gives it); the detail answer is the stored one.
		public readonly Dictionary<string, AllianceBuildInfoAck> AllianceBuilds = new Dictionary<string, AllianceBuildInfoAck>();
		public readonly Dictionary<ulong, Depot> Depots = new Dictionary<ulong, Depot>();

		public Depot DepotOf(Player p)
		{
			Depot d;
			if (!Depots.TryGetValue(p.Id, out d)) Depots[p.Id] = d = new Depot();
			return d;
		}

		AllianceBuildInfoAck Build(byte[] key)
		{
			AllianceBuildInfoAck b;
			AllianceBuilds.TryGetValue(GameUtils.BytesToString(key), out b);
			return b;
		}

		void RegisterAlliance()
		{
			handlers[1101] = (s, r) =>
			{
				Me(s);
				AllianceBuildInfoAck b = Build(r.Read<AllianceBuildInfoReq>().sBuildKey);
				if (b == null) s.Error(r); else s.Reply(r, b);
			};
			// One level up: the next config id.
			handlers[1102] = (s, r) =>
			{
				Me(s);
				AllianceBuildInfoAck b = Build(r.Read<AllianceBuildUpgradeReq>().sBuildKey);
				if (b == null) { s.Error(r); return; }
				b.iBuildID++;
				s.Reply(r, new AllianceBuildUpgradeAck { result = new Result() });
			};
			handlers[1103] = (s, r) =>
			{
				Me(s);
				byte[] key = r.Read<AllianceBuildDelReq>().sBuildKey;
				if (!AllianceBuilds.Remove(GameUtils.BytesToString(key))) { s.Error(r); return; }
				s.Reply(r, new AllianceBuildDelAck { result = new Result() });
			};
			handlers[1111] = (s, r) =>
			{
				Player p = Me(s);
				Depot d = DepotOf(p);
				var info = new AllianceDepotOnceInfo { uid = (long)p.Id, nickname = System.Text.Encoding.UTF8.GetBytes(p.Name ?? "") };
				info.info.AddRange(d.Stock);
				s.Reply(r, new AskUserAllianceDepotRes { info = info, daily = d.Daily });
			};
			// The interest is paid once into the player's resources, each pushed as a property change.
			handlers[1112] = (s, r) =>
			{
				Player p = Me(s);
				Depot d = DepotOf(p);
				var res = new ResourceData();
				foreach (FinanceInfo f in d.Interest) { PushProps(s, p.AddProp(f.type, f.value)); res.finance.Add(f); }
				d.Interest.Clear();
				s.Reply(r, res);
			};
		}
	}
}
