using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using DiamondCaves.gameEngine;
using DiamondCaves.menu;
using Microsoft.Xna.Framework;
using Xunit;

namespace dc5Droid.Tests
{
    /// <summary>
    /// The program started as Program.cs starts it, running on a thread of its own with its data in
    /// a fresh folder and its leaderboard pointed at a closed port of this machine. A process holds
    /// one game and one graphics device, so every test of the device, content, sounds or the game's
    /// statics runs in this collection, one at a time, its device work handed to the game's thread.
    /// </summary>
    public sealed class RunningGame : IDisposable
    {
        [CollectionDefinition(nameof(RunningGame), DisableParallelization = true)]
        public class Tests : ICollectionFixture<RunningGame>
        {
        }

        private readonly ConcurrentQueue<Action> fWork = new ConcurrentQueue<Action>();
        private readonly Thread fThread;
        private readonly string fDir;
        private dc5Android fGame;

        /// <summary>
        /// Whether the main menu was current and visible within a minute of the start.
        /// </summary>
        internal readonly bool MainMenuShown;

        public RunningGame()
        {
            fDir = Directory.CreateTempSubdirectory("dc5-tests").FullName;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", fDir);
            Environment.SetEnvironmentVariable("DC5_LEADERBOARD_SERVER", "http://127.0.0.1:9/");

            ManualResetEventSlim made = new ManualResetEventSlim();
            fThread = new Thread(() =>
            {
                fGame = Program.NewGame();
                fGame.Components.Add(new Pump(fGame, fWork));
                made.Set();
                fGame.Run();
            });
            fThread.IsBackground = true;
            fThread.Start();
            made.Wait();

            // The loader thread swaps the logo for the main menu, which then fades in.
            Stopwatch watch = Stopwatch.StartNew();
            while (!MainMenuShown && watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                Thread.Sleep(50);
                MainMenuShown = Run(() => dcXnaGameBase.loadingFinished && dcXnaGameBase.myCurrentMenu == MainMenu.myMainMenu
                    && MainMenu.myMainMenu.Status == dcMenu.MenuStatus.visible);
            }
        }

        /// <summary>
        /// Runs the work on the game's thread between two frames and waits for it.
        /// </summary>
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

        /// <summary>
        /// Main menu Play (MainMenu's click_play_single, 3) and the one collection; on the game's
        /// thread.
        /// </summary>
        internal static void OpenCollection()
        {
            MainMenu.myMainMenu.ClickId(3, null);
            CollectionListMenu.myCollectionListMenu.KeyMenuSelect();
            Assert.Same(LevelgroupMenu.myLevelgroupMenu, dcXnaGameBase.myCurrentMenu);
        }

        /// <summary>
        /// Sets the extras held, as synced plus pending.
        /// </summary>
        internal static void SetExtras(int count)
        {
            dcXnaGameBase.myProgress.myXmlCollections.Extras = count;
            dcXnaGameBase.myProgress.myXmlCollections.pendingExtras = 0;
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
