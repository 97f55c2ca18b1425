/*
 * Keeps one TCP connection to the server. SocketConnect starts a background thread that connects
 * and then reads length-prefixed frames, pushing each complete message into a MsgProcessMgr_bw
 * queue. The main thread calls ProcessMsg to run the connected callback, drain that queue and
 * report a dropped connection to listeners. All fields shared by the two threads are guarded by
 * _Lock_Field. A session number, bumped on every connect and close, makes a superseded reader
 * thread exit without touching state. SendMsg writes whole frames directly under the same lock.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// 网络连接管理: 一条TCP连接, 读线程按帧收消息交给消息队列, 主线程处理
/// 帧: 大小, 消息ID, 数据类型 (各为int32, 大端即网络字节序; 大小为消息体的字节数, 数据类型0为protobuf), 然后是消息体
/// </summary>
public class SocketNetWorkMgr_bw
{
    /// <summary>
    /// 网络状态侦听
    /// </summary>
    public delegate void NetWorkStateListener_bw(int socketStatus, string serverIp, ushort portID);

    /// <summary>
    /// Written as the third header int of every outgoing frame; on incoming frames the reader
    /// consumes that int without checking it.
    /// </summary>
    private const int DATA_TYPE_PROTOBUF = 0;

    private MsgProcessMgr_bw _MsgProcessMgr_Field;
    private NetWorkStateListener_bw _StateListener_Field;
    private ConnectedHandler_bw _ConnectedHandler_Field;
    private readonly object _Lock_Field = new object();
    private TcpClient _Client_Field;
    private NetworkStream _Stream_Field;
    /// <summary>
    /// Holds one of the ESocketState_bw values; both threads change it under _Lock_Field, and
    /// IsConnected reads it.
    /// </summary>
    private int _State_Field = ESocketState_bw.ENOT_CONNECT;
    // 每次连接或关闭加一, 旧连接的线程据此不再改状态
    private int _Session_Field;
    /// <summary>
    /// Set by the reader thread once connected and cleared by ProcessMsg, so the connect callback
    /// runs on the main thread.
    /// </summary>
    private bool _ConnectedPending_Field;
    /// <summary>
    /// Set when the reader thread ends on its own; ProcessMsg clears it, moves the state to
    /// EDISCONNECT and notifies listeners.
    /// </summary>
    private bool _DropPending_Field;
    private string _Ip_Field = string.Empty;
    private ushort _Port_Field;

    public SocketNetWorkMgr_bw() : this(new MsgProcessMgr_bw())
    {
    }

    public SocketNetWorkMgr_bw(MsgProcessMgr_bw msgProcessMgr)
    {
        _MsgProcessMgr_Field = msgProcessMgr;
    }

    /// <summary>
    /// 注册网络状态侦听 (连接断开时在主线程通知; 同一侦听只登记一次)
    /// </summary>
    public void RegisterNetWorkStateLister(NetWorkStateListener_bw listener)
    {
        // Removing first makes registration idempotent: registering the same delegate twice still
        // gives one call per disconnect.
        _StateListener_Field -= listener;
        _StateListener_Field += listener;
    }

    /// <summary>
    /// 连接服务器; 连上后下一次ProcessMsg时调用callback
    /// </summary>
    public void SocketConnect(string ip, ushort port, ConnectedHandler_bw callback)
    {
        // Closing first bumps the session, so a reader thread from an earlier connect stops
        // updating state; the new thread captures the bumped value.
        SocketClose();
        lock (_Lock_Field)
        {
            _Ip_Field = ip;
            _Port_Field = port;
            _ConnectedHandler_Field = callback;
            _State_Field = ESocketState_bw.ECONNECTING;
            // Copied into a local so the delegate captures this connect's session number, not the
            // field that later calls change.
            int session = _Session_Field;
            Thread thread = new Thread(delegate() { Run_bw(session, ip, port); });
            // A background thread, so a blocked Connect or Read does not keep the process alive on
            // exit.
            thread.IsBackground = true;
            thread.Start();
        }
    }

    /// <summary>
    /// 主动关闭连接 (不通知侦听)
    /// </summary>
    public void SocketClose()
    {
        lock (_Lock_Field)
        {
            // Bumped before closing, so the old reader thread, woken by an exception from the
            // closed socket, sees a different session and returns silently; that is why listeners
            // hear nothing.
            _Session_Field++;
            if (_Client_Field != null)
            {
                _Client_Field.Close();
            }
            _Client_Field = null;
            _Stream_Field = null;
            // Clearing both flags discards a connect callback or a drop notice that ProcessMsg has
            // not yet delivered.
            _ConnectedPending_Field = false;
            _DropPending_Field = false;
            _State_Field = ESocketState_bw.ENOT_CONNECT;
        }
    }

    /// <summary>
    /// 是否已连接; 断开要等ProcessMsg通知后才算, 以便Game.Update还会被调用来通知它
    /// </summary>
    public bool IsConnected()
    {
        lock (_Lock_Field)
        {
            // After a drop this stays ECONNECT_WORKING until ProcessMsg handles
            // _DropPending_Field, although _Stream_Field is already null, so SendMsg can return
            // false while this returns true.
            return _State_Field == ESocketState_bw.ECONNECT_WORKING;
        }
    }

    /// <summary>
    /// 发送一条消息; 未连接时返回false
    /// </summary>
    public bool SendMsg(int msgId, MemoryStream msgBody)
    {
        // A null body becomes a bare 12-byte header with size 0. Example: msgId 10114 with a
        // 5-byte body gives a 17-byte frame: 00 00 00 05, 00 00 27 82, 00 00 00 00, then the body.
        byte[] body = msgBody == null ? new byte[0] : msgBody.ToArray();
        byte[] frame = new byte[12 + body.Length];
        WriteInt_bw(frame, 0, body.Length);
        WriteInt_bw(frame, 4, msgId);
        WriteInt_bw(frame, 8, DATA_TYPE_PROTOBUF);
        Array.Copy(body, 0, frame, 12, body.Length);
        // Writing under the lock keeps concurrent senders from interleaving frames and keeps
        // SocketClose from nulling the stream mid-write; a slow write also holds up ProcessMsg.
        lock (_Lock_Field)
        {
            if (_Stream_Field == null)
            {
                return false;
            }
            try
            {
                _Stream_Field.Write(frame, 0, frame.Length);
                return true;
            }
            catch (Exception)
            {
                // 断开由读线程报告
                return false;
            }
        }
    }

    /// <summary>
    /// 主线程调用: 连接回调, 处理消息队列, 通知断开
    /// </summary>
    public void ProcessMsg()
    {
        // The callback is taken under the lock but runs after the lock is released, so the reader
        // thread is not held up while it runs.
        ConnectedHandler_bw callback = null;
        lock (_Lock_Field)
        {
            if (_ConnectedPending_Field)
            {
                _ConnectedPending_Field = false;
                callback = _ConnectedHandler_Field;
            }
        }
        if (callback != null)
        {
            callback();
        }

        _MsgProcessMgr_Field.MsgProcess();

        bool dropped = false;
        lock (_Lock_Field)
        {
            if (_DropPending_Field)
            {
                _DropPending_Field = false;
                _State_Field = ESocketState_bw.EDISCONNECT;
                dropped = true;
            }
        }
        // Only drops found by the reader thread reach here; SocketClose clears the flag, so a
        // deliberate close never notifies listeners.
        if (dropped && _StateListener_Field != null)
        {
            _StateListener_Field(ESocketState_bw.EDISCONNECT, _Ip_Field, _Port_Field);
        }
    }

    // 连接线程: 连接, 然后读到断开为止
    private void Run_bw(int session, string ip, ushort port)
    {
        // A new TcpClient for each attempt; it reaches the shared fields only if this session is
        // still current.
        TcpClient client = new TcpClient();
        try
        {
            client.Connect(ip, port);
        }
        catch (Exception)
        {
            // A failed connect resets the state to ENOT_CONNECT and sets no drop flag, so
            // listeners are not told and the connect callback never runs.
            client.Close();
            lock (_Lock_Field)
            {
                if (session == _Session_Field)
                {
                    _State_Field = ESocketState_bw.ENOT_CONNECT;
                }
            }
            return;
        }
        lock (_Lock_Field)
        {
            // If SocketClose or another SocketConnect ran while Connect was blocking, this client
            // is discarded before it becomes visible.
            if (session != _Session_Field)
            {
                client.Close();
                return;
            }
            _Client_Field = client;
            _Stream_Field = client.GetStream();
            _State_Field = ESocketState_bw.ECONNECT_WORKING;
            _ConnectedPending_Field = true;
        }
        try
        {
            // Read_bw returns when the server closes the stream and throws on read errors or a
            // negative frame size; both paths reach the cleanup below.
            Read_bw(client.GetStream());
        }
        catch (Exception)
        {
            // 读出错或帧不合法: 当作断开
        }
        lock (_Lock_Field)
        {
            // SocketClose already tore down this superseded session, so nothing is reported.
            if (session != _Session_Field)
            {
                return;
            }
            client.Close();
            _Client_Field = null;
            _Stream_Field = null;
            // The state stays ECONNECT_WORKING until ProcessMsg sees this flag.
            _DropPending_Field = true;
        }
    }

    // 按ESocketReadStep_bw的阶段切帧, 数据可以分几次到达
    private void Read_bw(NetworkStream stream)
    {
        // The three 4-byte header ints are gathered a byte at a time into head, then the body is
        // copied in chunks. The counters persist across Read calls, so a frame may span reads.
        // Example: 30 bytes arriving as 7 then 23. The first 7 give the size (say 18) and 3 bytes
        // of the id; the next 23 finish the id, the type and the 18-byte body.
        byte[] buffer = new byte[4096];
        byte[] head = new byte[4];
        int headRead = 0;
        int step = ESocketReadStep_bw.EDATA_SIZE;
        int size = 0;
        int msgId = 0;
        MemoryStream body = null;
        while (true)
        {
            int count = stream.Read(buffer, 0, buffer.Length);
            // Read returns 0 when the peer closes the connection; the reader then returns and
            // Run_bw flags a drop.
            if (count <= 0)
            {
                return;
            }
            int pos = 0;
            while (pos < count)
            {
                if (step == ESocketReadStep_bw.EREAD_DATA_END)
                {
                    // Copies no more than the body still needs, so bytes of the next frame in the
                    // same buffer go on to the header steps.
                    int n = Math.Min(size - (int)body.Length, count - pos);
                    body.Write(buffer, pos, n);
                    pos += n;
                    if (body.Length == size)
                    {
                        // The stream is queued with its position at the end, and each frame gets a
                        // new MemoryStream, so a queued body is never reused.
                        _MsgProcessMgr_Field.PushMsg(msgId, body);
                        step = ESocketReadStep_bw.EDATA_SIZE;
                    }
                    continue;
                }
                head[headRead++] = buffer[pos++];
                if (headRead < 4)
                {
                    continue;
                }
                headRead = 0;
                int value = ReadInt_bw(head, 0);
                // The step decides which header int this is: first the size, then the message id,
                // then the data type.
                if (step == ESocketReadStep_bw.EDATA_SIZE)
                {
                    if (value < 0)
                    {
                        throw new IOException("bad frame size " + value);
                    }
                    size = value;
                    step = ESocketReadStep_bw.EMESSAGE_ID;
                }
                else if (step == ESocketReadStep_bw.EMESSAGE_ID)
                {
                    msgId = value;
                    step = ESocketReadStep_bw.EDATA_TYPE;
                }
                else if (size == 0)
                {
                    // 0字节的消息体是空消息 (如空列表)
                    _MsgProcessMgr_Field.PushMsg(msgId, new MemoryStream());
                    step = ESocketReadStep_bw.EDATA_SIZE;
                }
                else
                {
                    // Reached after the data-type int, whose value is not used; the stream is
                    // created with capacity for the whole body.
                    body = new MemoryStream(size);
                    step = ESocketReadStep_bw.EREAD_DATA_END;
                }
            }
        }
    }

    private static int ReadInt_bw(byte[] data, int offset)
    {
        // Big-endian decode: bytes 00 00 27 82 give 0x2782 = 10114. The << 24 can set the sign
        // bit, so 80 00 00 00 decodes to int.MinValue.
        return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
    }

    private static void WriteInt_bw(byte[] data, int offset, int value)
    {
        // Writes the most significant byte first; the byte casts drop higher bits, so negative
        // values survive a round trip through ReadInt_bw.
        data[offset] = (byte)(value >> 24);
        data[offset + 1] = (byte)(value >> 16);
        data[offset + 2] = (byte)(value >> 8);
        data[offset + 3] = (byte)value;
    }
}
