/*
 * Tests the client networking layer against a local scripted server and a raw TCP listener, both
 * on loopback. Replies go from the socket manager into a MsgProcessMgr_bw queue, which the tests
 * drain with PopMessage. Requests are checked on the server side. Every wait is a bounded poll
 * through WaitFor, so a lost message shows up as a TimeoutException rather than a hung test.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameServer;
using socket_struct;
using Xunit;

// network: SocketNetWorkMgr_bw framing over loopback, MsgProcessMgr_bw queue, GameSendMsg, the server stand-in.
public class NetworkTests
{
    const string LoginServerScenario =
        "{ \"C2S_GET_LOGIN_SERVER_REQ\": [ { \"id\": \"S2C_GET_LOGIN_SERVER_RESP\", \"body\": { \"value\": \"127.0.0.1:7001\" } } ] }";

    /// <summary>
    /// Polls get every 10 ms for up to 500 tries, about five seconds, and returns the first
    /// non-null result; a null result means "not yet".
    /// </summary>
    static T WaitFor<T>(Func<T> get) where T : class
    {
        for (int i = 0; i < 500; i++)
        {
            T value = get();
            if (value != null)
            {
                return value;
            }
            Thread.Sleep(10);
        }
        throw new TimeoutException();
    }

    static void WaitUntil(Func<bool> done)
    {
        // Maps true to a non-null empty string and false to null, so WaitFor stops as soon as done
        // holds.
        WaitFor(() => done() ? "" : null);
    }

    [Fact] // network-1
    public void ServerReplyIsParsedAndQueuedUnderItsId()
    {
        Server server = new Server(new Scenario(LoginServerScenario));
        int port = server.Start(0);
        MsgProcessMgr_bw queue = new MsgProcessMgr_bw();
        SocketNetWorkMgr_bw net = new SocketNetWorkMgr_bw(queue);
        // Port 0 lets the server choose a free port, and the port it returns is the one the client
        // uses.
        net.SocketConnect("127.0.0.1", (ushort)port, null);
        WaitUntil(net.IsConnected);

        Assert.True(net.SendMsg(C2S_ActionEnumEnum.C2S_GET_LOGIN_SERVER_REQ, null));
        Message_bw msg = WaitFor(queue.PopMessage);

        Assert.Equal(S2C_ActionEnumEnum.S2C_GET_LOGIN_SERVER_RESP, msg.MessageId);
        Assert.Equal("127.0.0.1:7001", ((StructString)msg.MessageBody).value);
        net.SocketClose();
        server.Stop();
    }

    [Fact] // network-2, through Game.ClientNetWork and the connect callback
    public void GameSendMsgRequestReachesServerWithIdAndBody()
    {
        Server server = new Server(new Scenario("{}"));
        int port = server.Start(0);
        // The callback sends the bless request only after the connection is up, so the test never
        // sends on a socket that is still connecting.
        Game.ClientNetWork.SocketConnect("127.0.0.1", (ushort)port, () => GameSendMsg.SendBlessToFriend("Lily"));

        Server.Request request = WaitFor(() =>
        {
            // ProcessMsg is pumped on every poll while waiting for the server to record the
            // request.
            Game.ClientNetWork.ProcessMsg();
            return server.Received().Count > 0 ? server.Received()[0] : null;
        });

        Assert.Equal(C2S_ActionEnumEnum.C2S_GODLAMP_BLESS_REQ, request.MsgId);
        Assert.Equal("Lily", BuildMessage_bw.PbDeSerialize<C2SStructGodLampBless>(new MemoryStream(request.Body)).role_name);
        Game.ClientNetWork.SocketClose();
        server.Stop();
    }

    [Fact]
    public void FrameArrivingInPiecesIsPutTogether()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        MsgProcessMgr_bw queue = new MsgProcessMgr_bw();
        SocketNetWorkMgr_bw net = new SocketNetWorkMgr_bw(queue);
        net.SocketConnect("127.0.0.1", (ushort)((IPEndPoint)listener.LocalEndpoint).Port, null);
        NetworkStream stream = listener.AcceptTcpClient().GetStream();

        StructString body = new StructString { value = "127.0.0.1:7001" };
        byte[] frame = Server.Frame(S2C_ActionEnumEnum.S2C_GET_LOGIN_SERVER_RESP, BuildMessage_bw.PbSerialize(body).ToArray());
        byte[] empty = Server.Frame(S2C_ActionEnumEnum.S2C_PING_ALIVE, new byte[0]);
        // Only 3 bytes, then 11 more, reach the client before the check, so 14 bytes must not yet
        // produce a message.
        stream.Write(frame, 0, 3);
        Thread.Sleep(30);
        stream.Write(frame, 3, 11);
        Thread.Sleep(30);
        Assert.Null(queue.PopMessage());
        // The remaining bytes of the first frame and a whole empty-body ping frame go out in one
        // write; the client must split them into two messages in order.
        byte[] rest = new byte[frame.Length - 14 + empty.Length];
        Array.Copy(frame, 14, rest, 0, frame.Length - 14);
        Array.Copy(empty, 0, rest, frame.Length - 14, empty.Length);
        stream.Write(rest, 0, rest.Length);

        Message_bw msg = WaitFor(queue.PopMessage);
        Assert.Equal("127.0.0.1:7001", ((StructString)msg.MessageBody).value);
        Message_bw ping = WaitFor(queue.PopMessage);
        Assert.Equal(S2C_ActionEnumEnum.S2C_PING_ALIVE, ping.MessageId);
        Assert.Equal(0, ((MemoryStream)ping.MessageBody).Length);
        net.SocketClose();
        listener.Stop();
    }

    [Fact]
    public void DroppedConnectionIsReportedAsDisconnected()
    {
        Server server = new Server(new Scenario("{}"));
        int port = server.Start(0);
        // This manager gets no queue, so only the state listener is observed here.
        SocketNetWorkMgr_bw net = new SocketNetWorkMgr_bw();
        int reported = 0;
        net.RegisterNetWorkStateLister((state, ip, p) => reported = state);
        net.SocketConnect("127.0.0.1", (ushort)port, null);
        WaitUntil(net.IsConnected);

        server.Stop();
        // The poll keeps calling ProcessMsg until the listener sets a nonzero state, since 0 is
        // the value that means "nothing reported yet".
        WaitUntil(() => { net.ProcessMsg(); return reported != 0; });

        Assert.Equal(ESocketState_bw.EDISCONNECT, reported);
        Assert.False(net.IsConnected());
    }
}
