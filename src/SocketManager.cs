/*
 * Runs a TCP link to a game server: connecting, a background reader thread that cuts the byte
 * stream into framed packets, sending framed packets, and heartbeat and liveness checks. Each
 * frame has an 8-byte header of total length, flag, sequence and command id. Packet.GetBuffer
 * writes that header and ReadData reads it back, with optional AES on the body. Incoming packets
 * reach recvDataCallBack together with any handler registered for their id through AddHandler.
 * Outgoing packets are registered with WaitManager before being written. Error paths go through
 * Error, which closes the socket, and then report a ConnectState to connectCallBack.
 */
using System.IO;
using System.Collections.Generic;
using System;
using System.Text;
using UnityEngine;
using System.Security.Cryptography;

#region UnitySocket
public class UnitySocket
{
    #region private field
    //缓存大小
    private const int bufferSize = 2048;
    //套接字
    private System.Net.Sockets.Socket socket;
    //对收到数据处理
    private ByteBuffer buffer;
    //收到的字节
    private byte[] recvBuffer;
    //数据处理
    private Dictionary<ushort, ProtocolHandler> handlerDic;
    //IP地址
    private string ip;
    //PORT地址
    private int port;
    //请求序 
    private ushort seq;
    //是否加密
    public bool isEncrypt = false;

    //是否正在运行
    private bool isRuning = false;

    //读心跳线程控制
    private bool threadState = false;
    //心跳检测时间
    private float heartBeatTime;
    //心跳检测序号
    private int heartBeatNum;

    #endregion

    #region ProtocolHandler
    /// <summary>
    /// Decoder registered per command id. ReadData attaches it to each incoming Packet.
    /// </summary>
    public delegate void ProtocolHandler(ref byte[] data);
    #endregion

    #region CallBack

    //连接回调
    public delegate void ConnectCallBack(ConnectState state);
    /// <summary>
    /// Invoked without a null check from Connect, from the asynchronous connect callback, from the
    /// reader thread and from heartbeat checks, so it must be set before Connect.
    /// </summary>
    public ConnectCallBack connectCallBack;
    //收到数据回调
    public delegate void RecvDataCallBack(Packet packet);
    /// <summary>
    /// Called on the reader thread for each complete frame.
    /// </summary>
    public RecvDataCallBack recvDataCallBack;

    #endregion

    #region 构造函数

    /// <summary>
    /// ByteBuffer accumulates received bytes across reads. recvBuffer is the scratch array each
    /// Receive fills, at most 2048 bytes per call.
    /// </summary>
    public UnitySocket()
    {
        buffer = new ByteBuffer(bufferSize);
        recvBuffer = new byte[bufferSize];
        handlerDic = new Dictionary<ushort, ProtocolHandler>();
    }
    #endregion

    #region Public Function
    /// <summary>
    /// Sequence number of the latest frame whose id is 50000 or above. The reader thread writes it.
    /// </summary>
    public ushort lastPushSeq { get; private set; }
    /// <summary>
    /// 连接
    /// </summary>
    public void Connect(string ip, int port)
    {
        // Close runs first, so a repeated Connect drops the old socket before making a new one.
        // For a host name, DNS is resolved and only the first returned address is tried.
        try
        {
            GameUtils.PrintConnectInfo("UnitySocket", "Connect", "Socket开始连接");
            Close();
            this.ip = ip;
            this.port = port;

            System.Net.IPAddress ipAddress;
            if (GameUtils.IsIP(ip))
            {
                ipAddress=System.Net.IPAddress.Parse(ip);
				GameUtils.LogWarning(string.Format("IsIp true {0} {1}",ip,ipAddress));
            }
            else
            {
				System.Net.IPHostEntry host = System.Net.Dns.GetHostEntry(ip);
				ipAddress = host.AddressList[0]; 
				GameUtils.LogWarning(string.Format("IsIp false {0} {1}",ip,ipAddress));
            }
            GameUtils.LogWarning("ip=" + ipAddress.ToString() + " port=" + port);
            System.Net.IPEndPoint ie = new System.Net.IPEndPoint(ipAddress, port);
            socket = new System.Net.Sockets.Socket(ie.AddressFamily, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            socket.NoDelay = true;
            socket.SendTimeout = 2000;
            IAsyncResult ret = socket.BeginConnect(ie, new AsyncCallback(OnConnect), socket);
            // Waits up to 3000 ms for the asynchronous connect to finish. The handle signals on
            // completion whether the connect succeeded or failed. On failure, OnConnect reports
            // the error and the reader thread finds IsConnected false.
            bool validate = ret.AsyncWaitHandle.WaitOne(3000, true);
            if (validate)
            {
                isRuning = true;
                threadState = true;
                // Pushes the heartbeat deadline 50 seconds ahead. Combined with the 30-second gap
                // in IsSendHeartBeat, the first heartbeat is due about 80 seconds after
                // connecting.
                SetHeartBeat(Time.realtimeSinceStartup + 50, 0);
                // A background thread does not keep the process alive. It leaves its loop once
                // threadState becomes false.
                System.Threading.Thread task = new System.Threading.Thread(OnRead);
                task.IsBackground = true;
                task.Start();
            }
            else
            {
                Error("Connect timeout");
                connectCallBack(ConnectState.ConnectTimeOut);
            }
        }
        catch (Exception ex)
        {
            Error("Connect:" + ex);
            connectCallBack(ConnectState.ConnectError);
        }
    }

    void OnConnect(IAsyncResult ret)
    {
        try
        {
            // Ends only the socket that started this attempt. A callback for a socket already
            // replaced or nulled by Close is ignored.
            if (ret.AsyncState == socket)
            {
                socket.EndConnect(ret);
                connectCallBack(ConnectState.Connected);
            }
        }
        catch (Exception ex)
        {
            Error("OnConnect:" + ex);
            connectCallBack(ConnectState.ConnectError);
        }
    }
    /// <summary>
    /// 访问线程
    /// </summary>
    void OnRead()
    {
        // Polls every 10 ms instead of blocking in Receive, and reads only when bytes are
        // available.
        while (threadState)
        {
            if (!IsConnected)
            {
                Error("OnRead IsConnected Error.");
                connectCallBack(ConnectState.ConnectError);
                break;
            }
            try
            {
                if (socket.Available > 0)
                {
                    int count = socket.Receive(recvBuffer);
                    // Available was positive, so a zero-byte Receive means the peer closed the
                    // connection.
                    if (count <= 0)
                    {
                        Error("OnRead Socket Receive Error.");
                        connectCallBack(ConnectState.ConnectError);
                        break;
                    }
                    // Appends the bytes and marks the write position, then ReadData consumes as
                    // many whole frames as are present.
                    buffer.WriteBytes(recvBuffer, count);
                    buffer.MarkWriterIndex();
                    ReadData();
                }
            }
            catch (System.Exception e)
            {
                // Error calls Close, which clears threadState, so the loop ends at its next check.
                Error("OnRead Socket Receive Error.");
                GameUtils.LogError(e);
                connectCallBack(ConnectState.ConnectError);
            }
            System.Threading.Thread.Sleep(10);
        }
    }

	/// <summary>
	/// TCP数据读取
	/// </summary>
    void ReadData()
    {
        // Reads each frame as four ushorts (total length, flag, sequence, id) followed by the
        // body. totalLen counts the whole frame. For totalLen 20, 18 bytes must follow the length
        // field and the body is 20 - 8 = 12 bytes.
        while (true)
        {
            //判断长度
            if (buffer.ReadableBytes() < Packet.headLen) break;
            //数据总长度
            ushort totalLen = buffer.ReadUshort();
            //是否包含完整消息
            if (buffer.ReadableBytes() < totalLen - 2)
            {
                // An incomplete frame rewinds to the last mark, so its length is read again once
                // more bytes arrive.
                buffer.ResetReaderIndex();
                break;
            }
            ushort flag = buffer.ReadUshort();
            //读取序列
            ushort seq = buffer.ReadUshort();
            //协议命令
            ushort id = buffer.ReadUshort();

            //取最新的push消息序列
            this.lastPushSeq = id >= 50000 ? seq : this.lastPushSeq;

            //读取消息体
            totalLen -= (8);
            byte[] msg = new byte[totalLen];
            buffer.ReadBytes(msg, 0, totalLen);
            // Marking after each whole frame lets ResetReaderIndex rewind only the partial frame
            // that follows.
            buffer.MarkReaderIndex();

            // On receive, every body is decrypted when isEncrypt is set. On send, GetBuffer
            // encrypts only protobuf bodies, not raw byte bodies.
            if (isEncrypt)
            {
                msg = Cryptography.AESDecrypt(ref msg, Cryptography.AESKEY);
            }

            ProtocolHandler handler;
            // An id with no handler leaves handler null, and the packet is still delivered.
            handlerDic.TryGetValue(id, out handler);
            recvDataCallBack(new Packet(seq, id, ref msg, handler));

        }
        // Runs once per ReadData call, after all complete frames have been taken.
        buffer.DiscardReadBytes();
    }

    /// <summary>
    /// 发送数据
    /// </summary>
    /// <param name="packet"></param>
    public void Send(Packet packet)
    {
        try
        {
            if (IsConnected)
            {
                // Sequences run from 1 to 65535, then wrap to 1, skipping 0. Close and Connect do
                // not reset seq, so numbering continues across reconnects.
                seq = (ushort)(seq == ushort.MaxValue ? 1 : seq + 1);
                // isWait requests are tracked with the wait view shown. Other requests are tracked
                // silently, and only when WaitManager lists their command for delay statistics.
                // Registration happens before the bytes are sent.
                if (packet.isWait)
                {
                    WaitManager.Instance.Add(seq, packet.id);
                }
                else
                {
                    WaitManager.Instance.AddNetDelyListenr(seq, packet.id);
                }
                socket.Send(Packet.GetBuffer(packet, seq, isEncrypt));
                GameUtils.Log(string.Format("Send,seq:{0} id:{1}", seq, packet.id));
            }
            else
            {
                Error("Send IsConnected Error.");
            }
        }
        catch (Exception e)
        {
            GameUtils.LogError(e);
        }
    }
    /// <summary>
    /// 关闭连接
    /// </summary>
    public void Close()
    {
        // Stops the reader loop, clears buffered bytes and moves the heartbeat deadline to
        // float.MaxValue so no heartbeat falls due while closed. Exceptions from Shutdown or Close
        // are swallowed.
        isRuning = false;
        threadState = false;
        buffer.Clear();
        SetHeartBeat(float.MaxValue, 0);
        try
        {
            if (socket != null)
            {
                socket.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                socket.Close();
            }
            socket = null;
        }
        catch
        {
        }
    }
    /// <summary>
    /// 拟定与服务器验证间隔检测
    /// </summary>
    /// <returns></returns>
    public bool IsSendHeartBeat()
    {
        // Returns true when a heartbeat should be sent. Each due heartbeat increments heartBeatNum
        // and sets heartBeatTime to now - 20, so without a SetHeartBeat call the next one is due
        // 10 seconds later. After the third, the count is 3 and the very next call reports a
        // timeout and closes.
        if (isRuning)
        {
            //超时检测
            if (heartBeatNum >= 3)
            {
                Error("HeartBeat,timeout.");
                connectCallBack(ConnectState.ConnectError);
                return false;
            }
            float nowTime = Time.realtimeSinceStartup;
            if (nowTime - heartBeatTime > 30)
            {
                GameUtils.PrintConnectInfo("UnitySocket", "IsSendHeartBeat","心跳检测，检测次数=="+heartBeatNum);
                SetHeartBeat(nowTime - 20, heartBeatNum + 1);
                GameUtils.Log("HeartBeat,time=" + nowTime + ",num=" + heartBeatNum);
                return true;
            }
        }
        return false;
    }
    #endregion

    #region 更改心跳检测

    public void SetHeartBeat(float time, int num)
    {
        heartBeatTime = time;
        heartBeatNum = num;
    }

    #endregion

    #region 属性

    public bool IsRuning { get { return isRuning; } }

    /// <summary>
    /// Socket.Connected reflects the last I/O operation. GetConnectState probes the link actively
    /// instead.
    /// </summary>
    public bool IsConnected { get { return socket != null && socket.Connected; } }
    /// <summary>
    /// 获取连接状态
    /// </summary>
    /// <returns></returns>
    public bool GetConnectState()
    {
        // Returns false when the device has no network. With no socket at all it returns true.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        { 
            return false;
        }
        bool state = true;
        if (socket != null)
        {
            bool blockingState = socket.Blocking;
            try
            {
                byte[] tmp = new byte[1];

                socket.Blocking = false;
                // A zero-byte non-blocking send fails with an error other than would-block only if
                // the link is broken. The finally block restores the original blocking mode.
                socket.Send(tmp, 0, 0);
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                //10035 == WSAEWOULDBLOCK
                if (ex.NativeErrorCode != 10035)
                    state = false;
            }
            finally
            {
                socket.Blocking = blockingState;
            }
            // Poll waits up to 1000 microseconds. A readable socket with zero bytes available
            // means the peer closed, so state is false in that case or when Connected is false.
            if (state)
                state = !(socket.Poll(1000, System.Net.Sockets.SelectMode.SelectRead) && (socket.Available == 0) || !socket.Connected);
        }
        return state;
    }
    #endregion

    #region 协议处理器
    /// <summary>
    /// 输出错误信息
    /// </summary>
    /// <param name="msg">错误内容</param>
    protected void Error(string msg)
    {
        // Every logged error also closes the socket, which stops the reader thread and the
        // heartbeat.
        GameUtils.LogError(msg);
        Close();
    }
    /// <summary>
    /// 增加协议处理器
    /// </summary>
    /// <param name="id">协议类型</param>
    /// <param name="handler">处理器</param>
    public void AddHandler(ushort id, ProtocolHandler handler)
    {
        // The first handler registered for an id is kept, and later registrations for the same id
        // are ignored.
        if (!handlerDic.ContainsKey(id))
        {
            handlerDic.Add(id, handler);
        }
    }
    #endregion


}
#endregion

#region Cryptography
/// <summary>
/// AES using the key string's UTF-8 bytes, ECB mode and PKCS7 padding. The string must encode to
/// 16, 24 or 32 bytes, and both directions must use the same key. Encrypted output is padded to
/// whole 16-byte blocks: a 20-byte body becomes 32 bytes, and a 16-byte one also becomes 32.
/// </summary>
public class Cryptography
{
    //加密Key
    public static string AESKEY = "AES_KEY_16_BYTES";
    /// <summary>
    /// AES
    /// </summary>
    /// <param name="data"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    public static byte[] AESEncrypt(ref byte[] data, string key)
    {
        RijndaelManaged rm = new RijndaelManaged();
        rm.Key = System.Text.Encoding.UTF8.GetBytes(key);
        rm.Mode = CipherMode.ECB;
        rm.Padding = PaddingMode.PKCS7;
        ICryptoTransform cTransform = rm.CreateEncryptor();
        return cTransform.TransformFinalBlock(data, 0, data.Length);
    }
    /// <summary>
    /// AES
    /// </summary>
    /// <param name="data"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    public static byte[] AESDecrypt(ref byte[] data, string key)
    {
        RijndaelManaged rm = new RijndaelManaged();
        rm.Key = System.Text.Encoding.UTF8.GetBytes(key);
        rm.Mode = CipherMode.ECB;
        rm.Padding = PaddingMode.PKCS7;
        ICryptoTransform cTransform = rm.CreateDecryptor();
        return cTransform.TransformFinalBlock(data, 0, data.Length);
    }
}
#endregion

#region Packet
/// <summary>
/// One message. An outgoing one carries an id plus either a protobuf message or raw bytes. An
/// incoming one carries seq, id, body bytes and the decoder for that id.
/// </summary>
public class Packet
{
    /// <summary>
    /// Header size: four ushort fields for length, flag, sequence and id.
    /// </summary>
    public const ushort headLen = 8;
    public ushort seq;
    public ushort id;
    public ProtoBuf.IExtensible data;
    public byte[] bytes;
    //是否显示等待界面
    public bool isWait;
    //请求的数据包的解码器
    public UnitySocket.ProtocolHandler handler;

    public Packet(ushort id, ProtoBuf.IExtensible data)
    {
        this.id = id;
        this.data = data;
    }
    public Packet(ushort id, ref byte[] bytes)
    {
        this.id = id;
        this.bytes = bytes;
    }

    public Packet(ushort seq, ushort id, ref byte[] bytes, UnitySocket.ProtocolHandler handler)
    {
        this.seq = seq;
        this.id = id;
        this.bytes = bytes;
        this.handler = handler;
    }

    /// <summary>
    /// Stamps seq onto the packet and builds the frame. Each BitConverter result is reversed,
    /// giving big-endian fields on little-endian hosts. A protobuf body takes precedence over
    /// bytes. With neither, the frame is the 8-byte header alone. A 100-byte body gives a total
    /// length of 108 in the first two bytes.
    /// </summary>
    public static byte[] GetBuffer(Packet packet, ushort seq, bool isEncrypt)
    {
        byte[] total = null;
        byte[] bodyBuffer = null;

        packet.seq = seq;
        if (packet.data != null)
        {
            bodyBuffer = Serialize(packet.data);
            if (isEncrypt)
            {
                bodyBuffer = Cryptography.AESEncrypt(ref bodyBuffer, Cryptography.AESKEY);
            }
        }
        else if (packet.bytes != null)
        {
            bodyBuffer = packet.bytes;
        }

        ushort totalSize = (ushort)(bodyBuffer != null ? bodyBuffer.Length + 8 : 8);

        byte[] lenBuffer = BitConverter.GetBytes(totalSize);
        Array.Reverse(lenBuffer);
        byte[] flagBuffer = BitConverter.GetBytes((short)0);
        Array.Reverse(flagBuffer);
        byte[] idBuffer = BitConverter.GetBytes(packet.id);
        Array.Reverse(idBuffer);
        byte[] seqBuffer = BitConverter.GetBytes(seq);
        Array.Reverse(seqBuffer);

        total = new byte[totalSize];
        Array.Copy(lenBuffer, total, 2);
        Array.Copy(flagBuffer, 0, total, 2, 2);
        Array.Copy(seqBuffer, 0, total, 4, 2);
        Array.Copy(idBuffer, 0, total, 6, 2);
        if (bodyBuffer != null)
        {
            Array.Copy(bodyBuffer, 0, total, 8, bodyBuffer.Length);
        }

        if (packet.id == 119)
        {
            GameUtils.LogWarning(string.Format("HeadLen: {0}, PacketLen:{1}, TotalLen:{2}", Packet.headLen, bodyBuffer.Length, totalSize));
        }
        return total;
    }

    public static byte[] Serialize(ProtoBuf.IExtensible msg)
    {
        byte[] result;
        using (MemoryStream mem = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(mem, msg);
            result = mem.ToArray();
        }
        return result;
    }

    public static T Deserialize<T>(byte[] message) where T : ProtoBuf.IExtensible
    {
        T result;
        using (MemoryStream ms = new MemoryStream(message))
        {
            result = ProtoBuf.Serializer.Deserialize<T>(ms);
        }
        return result;
    }

    /// <summary>
    /// Behaves the same as the overload above. Only the way the caller passes the array differs.
    /// </summary>
    public static T Deserialize<T>(ref byte[] message) where T : ProtoBuf.IExtensible
    {
        T result;
        using (MemoryStream ms = new MemoryStream(message))
        {
            result = ProtoBuf.Serializer.Deserialize<T>(ms);
        }
        return result;
    }
}
#endregion

/// <summary>
/// Tags a method with a command id. AllowMultiple lets one method carry several ids.
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
public class PacketAttribute : Attribute
{
    public ushort id;
    public PacketAttribute(ushort id)
    {
        this.id = id;
    }
}
