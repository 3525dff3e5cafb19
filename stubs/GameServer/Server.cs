// Stand-in for the game server: listens on 127.0.0.1, reads and writes the client's packet framing
// (UnitySocket/Packet: big-endian length, flag, seq, id, protobuf body) and hands each request to its handler.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
	public delegate void Handler(Session s, Request r);

	public class Request
	{
		public ushort id, seq;
		public byte[] body;
		public T Read<T>() { using (var ms = new MemoryStream(body)) return ProtoBuf.Serializer.Deserialize<T>(ms); }
	}

	public partial class Server
	{
		public const int DefaultPort = 9102;
		public int Port { get; private set; }
		// Body encryption as UnitySocket.isEncrypt does it (off in the client by default).
		public bool Encrypt;
		public readonly World World = new World();
		public Action<string> Log = Console.WriteLine;

		readonly Dictionary<ushort, Handler> handlers = new Dictionary<ushort, Handler>();
		readonly List<Session> sessions = new List<Session>();
		readonly object gate = new object();
		TcpListener listener;
		Timer ticker;

		public Server()
		{
			RegisterLogin();
			RegisterBuildings();
			RegisterItems();
			RegisterMap();
			RegisterMisc();
			RegisterAlliance();
		}

		// Port 0 picks a free port; Port holds the bound one.
		public void Start(int port = DefaultPort)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer accept" }.Start();
			ticker = new Timer(_ => Tick(), null, 100, 100);
		}

		public void Stop()
		{
			ticker?.Dispose();
			try { listener?.Stop(); } catch { }
			DropConnections();
		}

		// Closes every client socket (the client sees a dropped connection).
		public void DropConnections()
		{
			Session[] all;
			lock (sessions) { all = sessions.ToArray(); sessions.Clear(); }
			foreach (Session s in all) s.Close();
		}

		public int ConnectionCount { get { lock (sessions) return sessions.Count; } }

		// A server-initiated push to every logged-in client.
		public void Push(ushort id, ProtoBuf.IExtensible msg)
		{
			lock (gate) lock (sessions) foreach (Session s in sessions) if (s.Player != null) s.Push(id, msg);
		}

		void AcceptLoop()
		{
			while (true)
			{
				Socket sock;
				try { sock = listener.AcceptSocket(); } catch { return; }
				sock.NoDelay = true;
				var s = new Session(this, sock);
				lock (sessions) sessions.Add(s);
				new Thread(() => ReadLoop(s)) { IsBackground = true, Name = "GameServer session" }.Start();
			}
		}

		void ReadLoop(Session s)
		{
			byte[] head = new byte[2];
			try
			{
				while (ReadFull(s.Socket, head, 2))
				{
					int len = (head[0] << 8) | head[1];
					if (len < 8) break;
					byte[] rest = new byte[len - 2];
					if (!ReadFull(s.Socket, rest, rest.Length)) break;
					var r = new Request { seq = (ushort)((rest[2] << 8) | rest[3]), id = (ushort)((rest[4] << 8) | rest[5]) };
					r.body = new byte[len - 8];
					Array.Copy(rest, 6, r.body, 0, r.body.Length);
					if (Encrypt && r.body.Length > 0) r.body = Cryptography.AESDecrypt(ref r.body, Cryptography.AESKEY);
					Dispatch(s, r);
				}
			}
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
			lock (sessions) sessions.Remove(s);
			s.Close();
		}

		static bool ReadFull(Socket sock, byte[] buf, int count)
		{
			for (int got = 0; got < count;)
			{
				int n = sock.Receive(buf, got, count - got, SocketFlags.None);
				if (n <= 0) return false;
				got += n;
			}
			return true;
		}

		void Dispatch(Session s, Request r)
		{
			lock (gate)
			{
				Handler h;
				if (!handlers.TryGetValue(r.id, out h))
				{
					Log("GameServer: no handler for request " + r.id + ", empty reply");
					s.Reply(r, null);
					return;
				}
				try { h(s, r); }
				catch (Exception e)
				{
					Log("GameServer: request " + r.id + " failed: " + e.Message);
					s.Error(r);
				}
			}
		}

		// Finishes due timer tasks and marches and sends their pushes to the player's session.
		void Tick()
		{
			lock (gate)
			{
				foreach (Player p in World.Players())
				{
					Session s = SessionOf(p);
					TickTasks(p, s);
					TickMarches(p, s);
				}
			}
		}

		Session SessionOf(Player p)
		{
			lock (sessions) foreach (Session s in sessions) if (s.Player == p) return s;
			return null;
		}
	}

	public class Session
	{
		readonly Server server;
		public readonly Socket Socket;
		public Player Player;
		ushort pushSeq;

		public Session(Server server, Socket socket) { this.server = server; Socket = socket; }

		public void Reply(Request r, ProtoBuf.IExtensible msg) => Send(r.id, r.seq, msg);
		// Id 99 is the protocol's error command; it carries the failed request's seq.
		public void Error(Request r) => Send(99, r.seq, null);
		public void Push(ushort id, ProtoBuf.IExtensible msg) => Send(id, ++pushSeq, msg);

		void Send(ushort id, ushort seq, ProtoBuf.IExtensible msg)
		{
			byte[] body = new byte[0];
			if (msg != null)
				using (var ms = new MemoryStream()) { ProtoBuf.Serializer.Serialize(ms, msg); body = ms.ToArray(); }
			if (server.Encrypt && body.Length > 0) body = Cryptography.AESEncrypt(ref body, Cryptography.AESKEY);
			int len = body.Length + 8;
			byte[] buf = new byte[len];
			buf[0] = (byte)(len >> 8); buf[1] = (byte)len;
			buf[4] = (byte)(seq >> 8); buf[5] = (byte)seq;
			buf[6] = (byte)(id >> 8); buf[7] = (byte)id;
			Array.Copy(body, 0, buf, 8, body.Length);
			lock (this)
			{
				try { Socket.Send(buf); } catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
			}
		}

		public void Close()
		{
			try { Socket.Shutdown(SocketShutdown.Both); } catch { }
			try { Socket.Close(); } catch { }
		}
	}
}
