/*
 * Runs the game's leaderboard client against a local ScoreServer started on a free loopback port.
 * xUnit makes a new class instance for each test, so each test gets its own server from the
 * constructor, and Dispose stops it. Each client call answers through a handler delegate, so Reply
 * hooks the handler, makes the call and blocks until the reply comes or ten seconds pass. Steps
 * that touch the game's progress or extras run on the game's thread through RunningGame.Run. The
 * tests cover new users and logins, extras syncing, level scores with their list and rank, name
 * changes and an unreachable server.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using DiamondCaves.gameEngine;
using LeaderboardServer;
using Xunit;

namespace dc5Droid.Tests
{
    /// <summary>
    /// The game's leaderboard client (dcLeaderboardAndroid) against the server stand-in, started
    /// fresh for each test and reached through DC5_LEADERBOARD_SERVER.
    /// </summary>
    [Collection(nameof(RunningGame))]
    public class LeaderboardTests : IDisposable
    {
        /// <summary>
        /// The collection that every score in these tests is submitted to and queried for.
        /// </summary>
        private static readonly Guid starter = new Guid(dcLeaderboard.regGrp_starter);
        private readonly ScoreServer fServer;
        private readonly dcLeaderboardAndroid fBoard;
        private readonly RunningGame fGame;

        /// <summary>
        /// The server is started before the client is made, because NewClient takes the server's
        /// URL, with the leaderboard path added.
        /// </summary>
        public LeaderboardTests(RunningGame game)
        {
            fGame = game;
            fServer = new ScoreServer(FreePort());
            fServer.Start();
            fBoard = NewClient(fServer.BaseUrl + "php/leaderboard/");
        }

        public void Dispose()
        {
            // Stops this test's server so its port is released; the client is left as it is.
            fServer.Dispose();
        }

        /// <summary>
        /// Port 0 lets the system choose a free port; the listener is stopped at once so the
        /// server, or in the unreachable test nothing at all, can use that port.
        /// </summary>
        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// A client as dc5Android makes it, on the running program's prefs, logger and md5.
        /// </summary>
        private static dcLeaderboardAndroid NewClient(string url)
        {
            // Set just before the constructor so the new client uses this URL; the variable
            // belongs to the whole process, so the last NewClient call decides it for every client
            // made after it.
            Environment.SetEnvironmentVariable("DC5_LEADERBOARD_SERVER", url);
            return new dcLeaderboardAndroid();
        }

        /// <summary>
        /// Hooks the handler, makes the call and waits for the reply that the handler gets.
        /// </summary>
        private static T Reply<T>(Action<Action<T>> hook, Action call)
        {
            // RunContinuationsAsynchronously keeps the waiting code from running inline on the
            // thread that delivers the reply, and TrySetResult ignores a second reply instead of
            // throwing.
            TaskCompletionSource<T> reply = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            hook(e => reply.TrySetResult(e));
            call();
            // After ten seconds with no reply the test fails with "no reply"; otherwise Result
            // returns at once.
            Assert.True(reply.Task.Wait(TimeSpan.FromSeconds(10)), "no reply");
            return reply.Task.Result;
        }

        private dcLeaderboard.LeaderboardUserEventArgs NewUser()
        {
            // The handler is assigned, not added, so each Reply replaces whatever handler an
            // earlier call left on the client.
            return Reply<dcLeaderboard.LeaderboardUserEventArgs>(h => fBoard.OnNewUser = (s, e) => h(e), fBoard.NewUser);
        }

        private dcLeaderboard.LeaderboardUserEventArgs Login()
        {
            return Reply<dcLeaderboard.LeaderboardUserEventArgs>(h => fBoard.OnAuthenticated = (s, e) => h(e), fBoard.AuthenticateGuid);
        }

        private dcLeaderboard.LeaderboardRankEventArgs SetScore(int levelId, int score)
        {
            // Submits the given score for a level of the starter collection's group 0.
            return Reply<dcLeaderboard.LeaderboardRankEventArgs>(h => fBoard.OnScoreSubmited = (s, e) => h(e),
                () => fBoard.SetScoreLvl(starter, 0, levelId, score, false, false, false, score, true));
        }

        [Fact]
        public void NewUserIsAuthenticatedByItsGuid()
        {
            dcLeaderboard.LeaderboardUserEventArgs created = NewUser();
            Assert.Equal(dcLeaderboard.LeaderboardError.ok, created.error);
            // After NewUser the client holds the new user's id, which must be positive.
            int userId = fBoard.GetUserId();
            Assert.True(userId > 0);
            // The user guid is an 'a' followed by 32 lowercase hex digits.
            Assert.Matches("^a[0-9a-f]{32}$", fBoard.GetUserGuid());

            dcLeaderboard.LeaderboardUserEventArgs login = Login();
            Assert.Equal(dcLeaderboard.LeaderboardError.ok, login.error);
            Assert.Equal(created.newName, login.newName);
            Assert.Equal(userId, fBoard.GetUserId());

            // A first run holds 5 extras; the login's extras sync (OnGetExtras -> SyncExtras, as
            // dcXnaGameBase wires it) keeps them.
            fGame.Run(() => RunningGame.SetExtras(5));
            // The server's extras count is fetched and then handed to SyncExtras on the game's
            // thread; the local count must stay 5.
            dcLeaderboard.LeaderboardExtrasEventArgs extras = Reply<dcLeaderboard.LeaderboardExtrasEventArgs>(
                h => fBoard.OnGetExtras = (s, e) => h(e), fBoard.GetExtraCount);
            Assert.True(fGame.Run(() => fBoard.SyncExtras(extras)));
            Assert.Equal(5, fGame.Run(() => dcXnaGameBase.myProgress.myXmlCollections.Extras));

            // A newly made guid of the same format that the server has never seen must be refused
            // with IDnotFound.
            fBoard.SetUserGuid("a" + Guid.NewGuid().ToString("N"));
            Assert.Equal(dcLeaderboard.LeaderboardError.IDnotFound, Login().error);
        }

        /// <summary>
        /// The game's extras against the server's, each reply handed on as dcXnaGameBase's
        /// OnSetExtras and OnGetExtras handlers do.
        /// </summary>
        [Fact]
        public void ConfirmedExtrasChangesStayInTheCount()
        {
            NewUser();
            // Trace: 5 extras locally with -5 pending; UpdateExtraCount uploads the change, and
            // SyncPendingExtras on its reply leaves 5 − 5 = 0 both locally and on the server.
            dcLeaderboard.LeaderboardExtrasDeltaEventArgs skip = Reply<dcLeaderboard.LeaderboardExtrasDeltaEventArgs>(
                h => fBoard.OnSetExtras = (s, e) => h(e), () => fGame.Run(() =>
                {
                    RunningGame.SetExtras(5);
                    dcXnaGameBase.myProgress.myXmlCollections.pendingExtras = -5;
                    fBoard.UpdateExtraCount();
                }));
            // -1 stands for a failed sync, so a failure cannot be mistaken for a count.
            Assert.Equal(0, fGame.Run(() => fBoard.SyncPendingExtras(skip) ? dcXnaGameBase.ExtraCount : -1));
            Assert.Equal(0, ServerExtras());

            // An achievement earned offline, then the login's sync and its upload.
            fGame.Run(() => dcXnaGameBase.myProgress.myXmlCollections.pendingExtras = 1);
            // The login's fetch of the server count, which is 0 here after the skip above.
            dcLeaderboard.LeaderboardExtrasEventArgs login = Reply<dcLeaderboard.LeaderboardExtrasEventArgs>(
                h => fBoard.OnGetExtras = (s, e) => h(e), fBoard.GetExtraCount);
            // Polls the shared submitExtrasRunning flag with no time limit, so the test hangs if
            // the flag never clears.
            while (dcLeaderboard.submitExtrasRunning)
            {
                Thread.Sleep(10);
            }
            // Set inside the call that Reply makes, so it holds the synced count once Reply
            // returns.
            int synced = -1;
            // SyncExtras on the login reply counts the pending 1 into the local count and starts
            // its upload; OnSetExtras catches that upload's reply, so local and server should both
            // end at 1.
            dcLeaderboard.LeaderboardExtrasDeltaEventArgs upload = Reply<dcLeaderboard.LeaderboardExtrasDeltaEventArgs>(
                h => fBoard.OnSetExtras = (s, e) => h(e), () => synced = fGame.Run(() => fBoard.SyncExtras(login) ? dcXnaGameBase.ExtraCount : -1));
            Assert.Equal(1, synced);
            Assert.Equal(1, fGame.Run(() => fBoard.SyncPendingExtras(upload) ? dcXnaGameBase.ExtraCount : -1));
            Assert.Equal(1, ServerExtras());
        }

        /// <summary>
        /// Reads the server's current extras count for the current user and fails if the server
        /// reports an error.
        /// </summary>
        private int ServerExtras()
        {
            dcLeaderboard.LeaderboardExtrasEventArgs extras = Reply<dcLeaderboard.LeaderboardExtrasEventArgs>(
                h => fBoard.OnGetExtras = (s, e) => h(e), fBoard.GetExtraCount);
            Assert.Equal(dcLeaderboard.LeaderboardError.ok, extras.error);
            return extras.extras;
        }

        [Fact]
        public void LevelScoreComesBackInTheLevelsListAndRank()
        {
            NewUser();
            // Kept before the second NewUser switches the client to another user.
            int first = fBoard.GetUserId();
            dcLeaderboard.LeaderboardRankEventArgs submitted = SetScore(3, 500);
            Assert.Equal(dcLeaderboard.LeaderboardError.ok, submitted.error);
            Assert.Equal(0, submitted.rankLvl);
            Assert.Equal(3, submitted.levelIndex);

            // A second user posts a higher score for the same level, so the list below holds two
            // entries.
            NewUser();
            int second = fBoard.GetUserId();
            Assert.Equal(0, SetScore(3, 700).rankLvl);

            dcLeaderboard.LeaderboardScoreListEventArgs list = Reply<dcLeaderboard.LeaderboardScoreListEventArgs>(
                h => fBoard.OnGetScoreList = (s, e) => h(e), () => fBoard.GetScoreLvlList(starter, 0, 3, 1, 10, true, true));
            Assert.Equal(dcLeaderboard.LeaderboardError.ok, list.error);
            Assert.Equal(2, list.count);
            // The list is in descending score order: the second user's 700 comes before the first
            // user's 500.
            Assert.Equal(new[] { second, first }, list.scores.ConvertAll(x => x.UserID));
            Assert.Equal(new[] { 700, 500 }, list.scores.ConvertAll(x => x.Score));

            // Switches the client back to the first user, whose own rank and score on level 3 are
            // then asked for.
            fBoard.SetUserId(first);
            dcLeaderboard.LeaderboardScoreRankEventArgs rank = Reply<dcLeaderboard.LeaderboardScoreRankEventArgs>(
                h => fBoard.OnGetScoreRank = (s, e) => h(e), () => fBoard.GetScoreLvl(starter, 0, 3, true));
            Assert.Equal(dcLeaderboard.LeaderboardError.ok, rank.error);
            Assert.Equal(1, rank.rankLvl);
            Assert.Equal(500, rank.score);

            // Level 4 has no score from this user, so the answer is NoScoreFound rather than a
            // zero score.
            dcLeaderboard.LeaderboardScoreRankEventArgs none = Reply<dcLeaderboard.LeaderboardScoreRankEventArgs>(
                h => fBoard.OnGetScoreRank = (s, e) => h(e), () => fBoard.GetScoreLvl(starter, 0, 4, true));
            Assert.Equal(dcLeaderboard.LeaderboardError.NoScoreFound, none.error);
        }

        [Fact]
        public void NameChangeShowsInTheNextLogin()
        {
            NewUser();
            dcLeaderboard.LeaderboardUserEventArgs changed = Reply<dcLeaderboard.LeaderboardUserEventArgs>(
                h => fBoard.OnUserInfoChanged = (s, e) => h(e), () => fBoard.SetName("Digger", 5));
            Assert.Equal(dcLeaderboard.LeaderboardError.ok, changed.error);

            dcLeaderboard.LeaderboardUserEventArgs login = Login();
            Assert.Equal("Digger", login.newName);
            Assert.Equal(5, login.newIcon);

            // A second user asking for the same name in another letter case gets AlreadyExists, so
            // names clash regardless of case.
            NewUser();
            dcLeaderboard.LeaderboardUserEventArgs taken = Reply<dcLeaderboard.LeaderboardUserEventArgs>(
                h => fBoard.OnUserInfoChanged = (s, e) => h(e), () => fBoard.SetName("digger", 2));
            Assert.Equal(dcLeaderboard.LeaderboardError.AlreadyExists, taken.error);
        }

        [Fact]
        public void UnreachableServerReportsCouldNotConnect()
        {
            // A fresh free port with nothing listening on it, so this client's call cannot
            // connect; the test's own server keeps running and is stopped by Dispose as usual.
            dcLeaderboardAndroid board = NewClient("http://127.0.0.1:" + FreePort() + "/");
            dcLeaderboard.LeaderboardUserEventArgs created = Reply<dcLeaderboard.LeaderboardUserEventArgs>(
                h => board.OnNewUser = (s, e) => h(e), board.NewUser);
            Assert.Equal(dcLeaderboard.LeaderboardError.CouldNotConnect, created.error);
        }
    }
}
