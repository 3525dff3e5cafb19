// Stand-in for the game server: the console program. Usage: GameServer [port] (default 9102, the client's default).
using System;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			var server = new Server();
			server.Start(args.Length > 0 ? int.Parse(args[0]) : Server.DefaultPort);
			Console.WriteLine("GameServer listening on 127.0.0.1:" + server.Port);
			var done = new ManualResetEvent(false);
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
			AppDomain.CurrentDomain.ProcessExit += (s, e) => done.Set();
			done.WaitOne();
			server.Stop();
		}
	}
}
