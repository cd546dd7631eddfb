// Stand-in for the game's leaderboard server (the real one cannot be had here): starts ScoreServer
// on 127.0.0.1 at the port given on the command line and serves until it is ended.
using System;
using System.Threading;

namespace LeaderboardServer
{
    internal static class Program
    {
        static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port) || port < 1 || port > 65535)
            {
                Console.Error.WriteLine("usage: LeaderboardServer <port>");
                return 2;
            }

            using (ScoreServer server = new ScoreServer(port))
            {
                server.Start();
                Console.WriteLine("leaderboard stand-in listening on " + server.BaseUrl);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
