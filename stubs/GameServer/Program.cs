// Console entry of the stand-in for the game's servers: dotnet run --project stubs/GameServer -- <scenario.json> <port>
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: GameServer <scenario.json> <port>");
                return 2;
            }
            Server server = new Server(Scenario.Load(args[0]));
            server.Log = Console.WriteLine;
            int port = server.Start(int.Parse(args[1]));
            Console.WriteLine("GameServer stand-in listening on 127.0.0.1:" + port);
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
