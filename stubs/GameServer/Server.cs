// Stands in for the game's login, gate and logic servers: listens on 127.0.0.1, speaks the client's
// framing (SocketNetWorkMgr_bw: size, message id, data type as big-endian int32, then the protobuf body)
// and answers each request with the replies its Scenario lists. No game rules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    public class Server
    {
        /// <summary>A request as received: its message id and body bytes.</summary>
        public class Request
        {
            public int MsgId;
            public byte[] Body;
        }

        private readonly Scenario _scenario;
        private readonly List<Request> _received = new List<Request>();
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        private TcpListener _listener;
        private bool _stopped;

        /// <summary>Called with a line for each request and reply (null: quiet).</summary>
        public Action<string> Log;

        public Server(Scenario scenario)
        {
            _scenario = scenario;
        }

        /// <summary>Starts listening on 127.0.0.1:port (0: a free port) and returns the port.</summary>
        public int Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Thread accept = new Thread(Accept);
            accept.IsBackground = true;
            accept.Start();
            return ((IPEndPoint)_listener.LocalEndpoint).Port;
        }

        /// <summary>Stops listening and drops every client connection.</summary>
        public void Stop()
        {
            _listener.Stop();
            lock (_clients)
            {
                _stopped = true;
                foreach (TcpClient client in _clients)
                {
                    client.Close();
                }
                _clients.Clear();
            }
        }

        /// <summary>The requests received so far, in order.</summary>
        public List<Request> Received()
        {
            lock (_received)
            {
                return new List<Request>(_received);
            }
        }

        /// <summary>One frame of the wire: size, message id, data type 0, body.</summary>
        public static byte[] Frame(int msgId, byte[] body)
        {
            byte[] frame = new byte[12 + body.Length];
            WriteInt(frame, 0, body.Length);
            WriteInt(frame, 4, msgId);
            WriteInt(frame, 8, 0);
            Array.Copy(body, 0, frame, 12, body.Length);
            return frame;
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    lock (_clients)
                    {
                        if (_stopped)
                        {
                            client.Close();
                            return;
                        }
                        _clients.Add(client);
                    }
                    Thread serve = new Thread(() => Serve(client));
                    serve.IsBackground = true;
                    serve.Start();
                }
            }
            catch (Exception)
            {
                // listener stopped
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] head = new byte[12];
                while (ReadFull(stream, head))
                {
                    byte[] body = new byte[ReadInt(head, 0)];
                    if (!ReadFull(stream, body))
                    {
                        break;
                    }
                    Request request = new Request { MsgId = ReadInt(head, 4), Body = body };
                    lock (_received)
                    {
                        _received.Add(request);
                    }
                    List<Scenario.Reply> replies = _scenario.RepliesTo(request.MsgId);
                    Say("request " + request.MsgId + " (" + body.Length + " bytes), " + replies.Count + " replies");
                    foreach (Scenario.Reply reply in replies)
                    {
                        byte[] frame = Frame(reply.MsgId, reply.Body);
                        stream.Write(frame, 0, frame.Length);
                        Say("  reply " + reply.MsgId + " (" + reply.Body.Length + " bytes)");
                    }
                }
            }
            catch (Exception)
            {
                // client gone or server stopped
            }
            client.Close();
            lock (_clients)
            {
                _clients.Remove(client);
            }
        }

        private void Say(string line)
        {
            if (Log != null)
            {
                Log(line);
            }
        }

        private static bool ReadFull(Stream stream, byte[] data)
        {
            int read = 0;
            while (read < data.Length)
            {
                int n = stream.Read(data, read, data.Length - read);
                if (n <= 0)
                {
                    return false;
                }
                read += n;
            }
            return true;
        }

        private static int ReadInt(byte[] data, int offset)
        {
            return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
        }

        private static void WriteInt(byte[] data, int offset, int value)
        {
            data[offset] = (byte)(value >> 24);
            data[offset + 1] = (byte)(value >> 16);
            data[offset + 2] = (byte)(value >> 8);
            data[offset + 3] = (byte)value;
        }
    }
}
