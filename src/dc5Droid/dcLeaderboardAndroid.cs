using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using DiamondCaves.gameEngine;

namespace dc5Droid
{
    /// <summary>
    /// The leaderboard on Android: each command goes to the score server as an HTTP GET on a
    /// worker thread, and its reply goes to the command's handler. The server's base URL is the
    /// environment variable DC5_LEADERBOARD_SERVER, else dcXnaLeaderboardWeb.server.
    /// </summary>
    internal class dcLeaderboardAndroid : dcXnaLeaderboardWeb
    {
        private static readonly HttpClient myHttpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private readonly string fServer;

        internal dcLeaderboardAndroid()
        {
            currentOs = dcLeaderboard.OsType.Android;
            string url = Environment.GetEnvironmentVariable("DC5_LEADERBOARD_SERVER");
            fServer = string.IsNullOrWhiteSpace(url) ? server : url.TrimEnd('/') + "/";
        }

        /// <summary>
        /// Handlers send further commands from worker threads, so the command list is locked.
        /// </summary>
        protected override void CallCommand(string command, CommandCompletedDelegate completed, object userToken)
        {
            int commandId;
            lock (commandList)
            {
                base.CallCommand(command, completed, userToken);
                commandId = id;
            }
            string url = fServer + command;
            Task.Run(() => Send(commandId, url));
        }

        /// <summary>
        /// A failed request reaches the handler as a null reader with the error's text.
        /// </summary>
        private async Task Send(int commandId, string url)
        {
            StreamReader reader = null;
            string error = null;
            try
            {
                byte[] body = await myHttpClient.GetByteArrayAsync(url);
                reader = new StreamReader(new MemoryStream(body));
            }
            catch (Exception e)
            {
                error = e.Message;
            }

            CommandData data;
            lock (commandList)
            {
                data = commandList[commandId];
                commandList.Remove(commandId);
            }
            using (reader)
            {
                data.completed(reader, data.userToken, error);
            }
        }
    }
}
