/*
 * Buffers packets handed over by the socket's receive callback and dispatches them once per Update
 * call, alongside connection-result delivery and heartbeats. OnRecvData appends under a lock, and
 * Update swaps the two lists so handlers run outside the lock. OnConnect only records the state,
 * and CheckState hands it to the caller's callback on a later Update. After that, a dropped socket
 * makes CheckState ask ConnectServerManager to reconnect. Connect must be called first so the
 * socket callbacks are wired.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Client
{
	public static readonly Client Instance = new Client();

	private volatile List<Packet> addRecvList = new List<Packet>();
	private List<Packet> tempRecvList = new List<Packet>();
	private readonly object recvLock = new object();

	private UnitySocket.ConnectCallBack mainComplete;
	private ConnectState mainState;
	private bool isComplete;

	private float lastUpdateTime = 0f;

	public Client()
	{
		mainSocket = new UnitySocket();
		ClientReceiver = new ClientReceiver(this);
		ClientSender = new ClientSender(this, ClientReceiver);
	}

	public ClientSender ClientSender
	{
		get;
		private set;
	}

	public ClientReceiver ClientReceiver
	{
		get;
		private set;
	}

	public UnitySocket mainSocket
	{
		get;
		private set;
	}

	public void Update()
	{
		List<Packet> recvList;
		// Double buffering: the filled list is taken out and the empty one installed, so the
		// callback can keep adding while this frame's packets are handled.
		lock (recvLock)
		{
			recvList = addRecvList;
			addRecvList = tempRecvList;
			tempRecvList = recvList;
		}
		if (recvList.Count > 0)
		{
			// Any incoming packet counts as proof of life for the heartbeat timer.
			mainSocket.SetHeartBeat(Time.realtimeSinceStartup, 0);
			Packet packet;
			for (var i = 0; i < recvList.Count; i++)
			{
				packet = recvList[i];
				// Passes the previous Update's time, not the current one.
				WaitManager.Instance.Remove(packet.id, packet.seq, lastUpdateTime);
				try
				{
					// Packets without a body are only logged.
					if (packet.bytes == null)
					{
						GameUtils.Log(string.Format("C#,Recv,seq:{0} id:{1}", packet.seq, packet.id));
					}
					else if (packet.handler != null)
					{
						packet.handler(ref packet.bytes);
						GameUtils.Log(string.Format("C#,Recv,seq:{0} id:{1}", packet.seq, packet.id));
					}
					else
					{
						LuaProto.Handler(packet.id, ref packet.bytes);
						GameUtils.Log(string.Format("Lua,Recv,seq:{0} id:{1}", packet.seq, packet.id));
					}
				}
				catch (Exception ex)
				{
					GameUtils.LogError(string.Format("Client,Packet Error,seq:{0} id:{1}", packet.seq, packet.id));
					GameUtils.LogError(ex);
				}
			}
			// Emptied here so it is empty when swapped back in as the receive list.
			recvList.Clear();
		}
		CheckState();
		// The heartbeat check runs only on frames divisible by 30, e.g. frames 30, 60, 90.
		if (Time.frameCount % 30 == 0)
		{
			if (mainSocket.IsSendHeartBeat())
			{
				ClientSender.PlayerHeartBeatRequest();
			}
		}

		lastUpdateTime = Time.realtimeSinceStartup;
	}

	private void OnRecvData(Packet packet)
	{
		lock (recvLock)
		{
			addRecvList.Add(packet);
		}
	}

	public void Connect(string ip, int port, UnitySocket.ConnectCallBack mainComplete)
	{
		isComplete = false;
		this.mainComplete = mainComplete;
		mainSocket.connectCallBack = new UnitySocket.ConnectCallBack(OnConnect);
		mainSocket.recvDataCallBack = new UnitySocket.RecvDataCallBack(OnRecvData);
		mainSocket.Connect(ip, port);
	}

	private void OnConnect(ConnectState state)
	{
		mainState = state;
		isComplete = true;
	}

	private void CheckState()
	{
		if (isComplete)
		{
			if (mainComplete != null)
			{
				// Cleared before invoking, so a callback that calls Connect again keeps its new
				// callback.
				UnitySocket.ConnectCallBack call = mainComplete;
				mainComplete = null;
				if (mainState == ConnectState.ConnectTimeOut || mainState == ConnectState.ConnectError)
				{
					isComplete = false;
				}
				call(mainState);
			}
			else if (!mainSocket.IsConnected)
			{
				isComplete = false;
				ConnectServerManager.Instance.Connect(true);
			}
		}
	}

	/// <summary>
	/// 当前socket已经是链接状态了
	/// 再执行pingpong确认当前状态
	/// </summary>
	public void CheckConnect()
	{
		if (mainSocket.IsRuning && mainSocket.GetConnectState())
		{
			ClientSender.PlayerHeartBeatRequest();
		}
		else
		{
			GameUtils.PrintConnectInfo("Client", "CheckConnect", "切回应用，socket断开");
			ConnectServerManager.Instance.ForceReConnect();
		}
	}

	public void Send(Packet packet, bool isWait = true)
	{
		// While disconnected the packet is not sent; a reconnect is requested instead.
		if (!mainSocket.IsConnected)
		{
			ConnectServerManager.Instance.Connect(true);
			return;
		}
		packet.isWait = isWait;
		mainSocket.Send(packet);
	}

	public void Close()
	{
		isComplete = false;
		// Pending packets are dropped so none are dispatched after closing.
		lock (recvLock)
		{
			addRecvList.Clear();
			tempRecvList.Clear();
		}
		mainSocket.Close();
	}
}
