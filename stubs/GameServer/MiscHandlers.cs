// Stand-in for the game server: battles, expeditions, the alliance war scene and the mail list. Any request
// it does not know (recharge and purchase requests come from the scripts) gets an empty reply: nothing is paid or credited.
using System.Linq;
using slg.protocol;

namespace GameServer
{
	public partial class Server
	{
		void RegisterMisc()
		{
			// The test battle is fought with the formations sent, at level 1.
			handlers[2501] = (s, r) =>
			{
				var start = new BattleStartDTO();
				start.formations.AddRange(r.Read<BattleStartRequest>().formations.Select(f => new FormationDetailDTO { formation = f, level = 1, color = 1 }));
				s.Reply(r, new BattleStartResponse { battleStart = start });
			};
			handlers[2902] = (s, r) => s.Reply(r, null);
			// No alliance war is running.
			handlers[3303] = (s, r) => s.Reply(r, new WarSceneEnterResponse { status = WarStatus.NOT_OPEN });
			handlers[3304] = (s, r) => s.Reply(r, null);
			// It keeps no mail: the list is empty.
			handlers[1001] = (s, r) => s.Reply(r, new Dragon.UserMailListRes { result = new Dragon.Result() });
		}
	}
}
