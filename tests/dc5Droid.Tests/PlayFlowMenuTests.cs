using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Content.Res;
using DiamondCaves.gameEngine;
using DiamondCaves.menu;
using Microsoft.Xna.Framework;
using Xunit;

namespace dc5Droid.Tests
{
    /// <summary>
    /// The play flow's menus in the running program: dc5Android started as Program.cs starts it,
    /// each test clicking its way through the menus on the game's own thread, so every click
    /// goes where dcXnaGameBase wired it.
    /// </summary>
    [Collection(nameof(PlayFlowMenuTests))]
    public class PlayFlowMenuTests
    {
        /// <summary>
        /// The test classes of the running program share one (a process runs one game); its
        /// statics are the program's, so they run apart from all other tests.
        /// </summary>
        [CollectionDefinition(nameof(PlayFlowMenuTests), DisableParallelization = true)]
        public class ProgramCollection : ICollectionFixture<RunningGame>
        {
        }

        private readonly RunningGame fGame;

        public PlayFlowMenuTests(RunningGame game)
        {
            fGame = game;
        }

        /// <summary>
        /// Sets the extras held, as synced plus pending.
        /// </summary>
        private static void SetExtras(int count)
        {
            dcXnaGameBase.myProgress.myXmlCollections.Extras = count;
            dcXnaGameBase.myProgress.myXmlCollections.pendingExtras = 0;
        }

        /// <summary>
        /// Main menu Play (MainMenu's click_play_single, 3), the first collection, then the level
        /// (LevelgroupMenu's level ids are 100 + the index); ends on the level's start page.
        /// </summary>
        private static dcLevel OpenLevel(int index)
        {
            MainMenu.myMainMenu.ClickId(3, null);
            CollectionListMenu.myCollectionListMenu.KeyMenuSelect();
            LevelgroupMenu.myLevelgroupMenu.ClickId(100 + index, null);
            Assert.Same(LevelStartMenu.myLevelStartMenu, dcXnaGameBase.myCurrentMenu);
            return LevelgroupMenu.myLevelgroupMenu.SelectedLevel;
        }

        [Fact]
        public void PlayStartsTheLevelWithTheExtrasChosenAndPaidFor()
        {
            fGame.Run(() =>
            {
                SetExtras(2);
                dcLevel level = OpenLevel(0);
                LevelStartMenu start = LevelStartMenu.myLevelStartMenu;
                start.ClickId(LevelStartMenu.click_dynamite + 2, null);
                start.ClickId(LevelStartMenu.click_dynamite, null);
                // Both extras held are taken, so the force field cannot be.
                start.ClickId(LevelStartMenu.click_dynamite + 3, null);
                Assert.False(start.UseExtraForce);

                start.ClickId(LevelStartMenu.click_play, null);

                Assert.Same(PlayMenu.myPlayMenu, dcXnaGameBase.myCurrentMenu);
                Assert.Same(level, PlayMenu.myLevel);
                Assert.Equal(0, dcXnaGameBase.ExtraCount);
                Assert.Equal(level.Time + level.Time / 2, PlayMenu.myGame.MyMap.Time);
                Assert.False(PlayMenu.myGame.MyPlayer[0].PlayShield);
            });
        }

        [Fact]
        public void NextAfterAWinOpensTheNextLevelsStartPage()
        {
            fGame.Run(() =>
            {
                dcLevel level = OpenLevel(0);
                LevelStartMenu.myLevelStartMenu.ClickId(LevelStartMenu.click_play, null);
                // What PlayMenu does when its game reports the win.
                PlayFinishedMenu.myPlayFinishedMenu.RefreshWon(PlayMenu.myGame, PlayMenu.myLevel);
                Assert.True(level.Won > 0);

                PlayFinishedMenu.myPlayFinishedMenu.ClickId(PlayFinishedMenu.click_next, null);

                Assert.Same(LevelStartMenu.myLevelStartMenu, dcXnaGameBase.myCurrentMenu);
                Assert.Same(level.Owner.Level(1), LevelgroupMenu.myLevelgroupMenu.SelectedLevel);
            });
        }

        [Fact]
        public void SkipTakesFiveExtrasAndMarksTheLevelSkippedOnlyWhenThereAreFive()
        {
            fGame.Run(() =>
            {
                SetExtras(4);
                dcLevel level = OpenLevel(3);
                LevelStartMenu.myLevelStartMenu.ClickId(LevelStartMenu.click_skip, null);
                Assert.Same(SkipMenu.mySkipMenu, dcXnaGameBase.myCurrentMenu);

                SkipMenu.mySkipMenu.ClickId(SkipMenu.click_skip, null);
                Assert.False(level.Skipped);
                Assert.Equal(4, dcXnaGameBase.ExtraCount);
                Assert.Same(SkipMenu.mySkipMenu, dcXnaGameBase.myCurrentMenu);

                SetExtras(7);
                SkipMenu.mySkipMenu.RefreshExtras();
                SkipMenu.mySkipMenu.ClickId(SkipMenu.click_skip, null);
                Assert.True(level.Skipped);
                Assert.Equal(2, dcXnaGameBase.ExtraCount);
                Assert.Same(LevelgroupMenu.myLevelgroupMenu, dcXnaGameBase.myCurrentMenu);
            });
        }

        [Fact]
        public void InfoShowsTheStatisticsProgressHolds()
        {
            fGame.Run(() =>
            {
                Collections stats = dcXnaGameBase.myProgress.myXmlCollections;
                stats.Score = 12345;
                stats.SecondsPlayed = 3725;
                stats.EmeraldCollected = 3;
                stats.RubyCollected = 0;
                stats.DiamondCollected = 4;
                stats.PearlCollected = 0;
                stats.CrystalCollected = 0;
                stats.DynamiteUsed = 9;

                // MainMenu's click_info
                MainMenu.myMainMenu.ClickId(0, null);

                Assert.Same(InfoMenu.myInfoMenu, dcXnaGameBase.myCurrentMenu);
                string[] lines = InfoMenu.myInfoMenu.statistic.Select(l => l.Text).ToArray();
                Assert.Contains(lines, l => l.EndsWith(": 12345"));
                Assert.Contains(lines, l => l.EndsWith(": 1:02:05"));
                Assert.Contains(lines, l => l.EndsWith(": 7"));
                Assert.Contains(lines, l => l.EndsWith(": 9"));
            });
        }

        /// <summary>
        /// The program running on a thread of its own, its data in a fresh folder and its
        /// leaderboard pointed at a closed port of this machine. Run hands work to the game's
        /// thread between two frames and waits for it.
        /// </summary>
        public sealed class RunningGame : IDisposable
        {
            private readonly ConcurrentQueue<Action> fWork = new ConcurrentQueue<Action>();
            private readonly Thread fThread;
            private readonly string fDir;
            private dc5Android fGame;

            public RunningGame()
            {
                fDir = Directory.CreateTempSubdirectory("dc5-playflow").FullName;
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", fDir);
                Environment.SetEnvironmentVariable("DC5_LEADERBOARD_SERVER", "http://127.0.0.1:9/");

                ManualResetEventSlim made = new ManualResetEventSlim();
                fThread = new Thread(() =>
                {
                    fGame = new dc5Android(new AssetManager());
                    fGame.Components.Add(new Pump(fGame, fWork));
                    made.Set();
                    fGame.Run();
                });
                fThread.IsBackground = true;
                fThread.Start();
                made.Wait();

                // The loader thread swaps the logo for the main menu.
                Stopwatch watch = Stopwatch.StartNew();
                while (!Run(() => dcXnaGameBase.loadingFinished && dcXnaGameBase.myCurrentMenu == MainMenu.myMainMenu))
                {
                    Assert.True(watch.Elapsed < TimeSpan.FromSeconds(60), "the main menu did not appear");
                    Thread.Sleep(50);
                }
            }

            internal T Run<T>(Func<T> work)
            {
                TaskCompletionSource<T> done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
                fWork.Enqueue(() =>
                {
                    try
                    {
                        done.SetResult(work());
                    }
                    catch (Exception e)
                    {
                        done.SetException(e);
                    }
                });
                Assert.True(((IAsyncResult)done.Task).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30)), "the game's thread did not answer");
                return done.Task.GetAwaiter().GetResult();
            }

            internal void Run(Action work)
            {
                Run(() =>
                {
                    work();
                    return true;
                });
            }

            public void Dispose()
            {
                fWork.Enqueue(() => fGame.Exit());
                fThread.Join(TimeSpan.FromSeconds(10));
                try
                {
                    Directory.Delete(fDir, true);
                }
                catch (IOException)
                {
                    // A leaderboard reply may still be saving the progress there.
                }
            }

            /// <summary>
            /// Runs the queued work in the game's Update, before the menus update.
            /// </summary>
            private class Pump : GameComponent
            {
                private readonly ConcurrentQueue<Action> fWork;

                internal Pump(Game game, ConcurrentQueue<Action> work)
                    : base(game)
                {
                    fWork = work;
                }

                public override void Update(GameTime gameTime)
                {
                    while (fWork.TryDequeue(out Action work))
                    {
                        work();
                    }
                }
            }
        }
    }
}
