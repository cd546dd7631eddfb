using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace dc5Droid.Tests
{
    /// <summary>
    /// The renderer with a real graphics device (Xvfb) and the Content folder the program ships.
    /// </summary>
    public class GfxTests
    {
        static readonly BlockingCollection<Action> fWork = StartDeviceThread();
        static Game fGame;
        static GraphicsDeviceManager fGdm;

        static BlockingCollection<Action> StartDeviceThread()
        {
            BlockingCollection<Action> work = new BlockingCollection<Action>();
            Thread thread = new Thread(() =>
            {
                foreach (Action a in work.GetConsumingEnumerable())
                    a();
            });
            thread.IsBackground = true;
            thread.Start();
            return work;
        }

        /// <summary>
        /// MonoGame binds all drawing to the thread that first used it, so the run's one device
        /// lives on a thread of its own and tests hand their work to it.
        /// </summary>
        internal static T OnDevice<T>(Func<Game, GraphicsDeviceManager, T> work)
        {
            TaskCompletionSource<T> done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            fWork.Add(() =>
            {
                try
                {
                    if (fGame == null)
                    {
                        fGame = new Game();
                        fGdm = new GraphicsDeviceManager(fGame);
                        ((IGraphicsDeviceManager)fGdm).CreateDevice();
                    }
                    done.SetResult(work(fGame, fGdm));
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// The phone renderer as dc5Android makes it, its content loaded as dcXnaGameBase loads it.
        /// </summary>
        static dcGfxPhone LoadedGfx(Game game, GraphicsDeviceManager gdm)
        {
            // RemakeButtonRects reads the touch areas.
            dcXnaGameBase.myInput ??= new dcXnaInput(true, false, false, true);
            dcGfxPhone gfx = new dcGfxPhone(new SpriteBatch(game.GraphicsDevice), game.GraphicsDevice, gdm, false);
            gfx.LoadContent(new ContentManager(game.Services, Path.Combine(AppContext.BaseDirectory, "Content")));
            return gfx;
        }

        [Fact]
        public void PhoneGfxLoadsTheContentOfEveryTier()
        {
            OnDevice((game, gdm) =>
            {
                dcGfxPhone gfx = LoadedGfx(game, gdm);
                Assert.Equal(new Point(2048, 1024), new Point(gfx.TileTexture.Width, gfx.TileTexture.Height));
                Assert.Equal(new Point(512, 545), new Point(gfx.PlayerTexture.Width, gfx.PlayerTexture.Height));
                Assert.True(gfx.MeasureString("12345", dcXnaGfx.FontSize.big).X > gfx.MeasureString("1", dcXnaGfx.FontSize.big).X);

                // Each tier's sheet and fonts load, and the sheet holds every part cut from it.
                foreach (Point screen in new[] { new Point(800, 480), new Point(1280, 720), new Point(1920, 1080), new Point(2560, 1440), new Point(2560, 1600) })
                {
                    dcXnaScaler.Init(screen.X, screen.Y);
                    gfx.NewScreenResolution(false);
                    foreach (FieldInfo f in typeof(dcXnaGfx).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                    {
                        if (f.GetValue(gfx) is dcXnaGfx.TexturePart part)
                            Assert.True(part.texture.Bounds.Contains(part.rect), dcXnaScaler.TextureName + " " + f.Name);
                    }
                }
                dcXnaScaler.Init(game.GraphicsDevice.DisplayMode.Width, game.GraphicsDevice.DisplayMode.Height);
                return true;
            });
        }

        [Fact]
        public void DrawAllShowsAWallAndLeavesAnEmptyCellBlack()
        {
            OnDevice((game, gdm) =>
            {
                dcGfxPhone gfx = LoadedGfx(game, gdm);
                dcTester.Init();
                dcXnaRandom rnd = new dcXnaRandom(1);
                dcMap lvl = new dcMap(rnd, null, 7, 5);
                for (int y = 0; y < 5; y++)
                {
                    for (int x = 0; x < 7; x++)
                        lvl.Map.fMap[x, y] = x == 0 || y == 0 || x == 6 || y == 4 ? dcConsts.Wall : dcConsts.Empty;
                }
                // Set up as PlayMenu.CreateGame does.
                dcXnaGame play = new dcXnaGame(gfx, null, new dcXnaInput(false, false, false, false), rnd, true, false, false, dcHelper.language.english);
                play.OnExitCoinTimerChanged += gfx.OnExitCoinTimerChanged;
                play.OnAcidTimerChanged += gfx.OnAcidTimerChanged;
                play.OnMine2TimerChanged += gfx.OnMine2TimerChanged;
                play.OnTeleportTimerChanged += gfx.OnTeleportTimerChanged;
                play.OnRepTimerChanged += gfx.OnRepTimerChanged;
                play.OnBoxAnimTimerChanged += gfx.OnBoxAnimTimerChanged;
                play.OnYingYangTimerChanged += gfx.OnYingYangTimerChanged;
                play.MyMap.OnDoLight += gfx.OnDoLight;
                play.MyMap.OnTurnChange += gfx.OnTurnChange;
                play.MyMap.OnCanTurn += play.OnCanTurn;
                play.MyMap.OnLightbBlockChanged += gfx.OnLightbChanged;
                play.MyMap.OnLightrBlockChanged += gfx.OnLightrChanged;
                play.MyMap.OnLightyBlockChanged += gfx.OnLightyChanged;
                play.MyMap.OnLightgBlockChanged += gfx.OnLightgChanged;
                play.MyMap.OnRepbChanged += gfx.OnRepbChanged;
                play.MyMap.OnReprChanged += gfx.OnReprChanged;
                play.MyMap.OnRepyChanged += gfx.OnRepyChanged;
                play.MyMap.OnRepgChanged += gfx.OnRepgChanged;
                play.SetNumPlayer(1);
                play.MyPlayer[0] = new dcXnaPlayer(play.MyMap, 1);
                gfx.CreateScreens(play.MyPlayer);
                play.ResetGame(lvl, 3, 2, -1, -1, 1, 48, false, 10, false, false);
                dcXnaPlayer p = play.MyPlayer[0];

                Color[] Draw()
                {
                    Texture2D board = gfx.DrawAll(play.MyPlayer, play.MyMap, play.Count8);
                    game.GraphicsDevice.SetRenderTarget(null);
                    Assert.Equal(new Point(gfx.RenderWidth, gfx.RenderHeight), new Point(board.Width, board.Height));
                    Color[] pixels = new Color[board.Width * board.Height];
                    board.GetData(pixels);
                    return pixels;
                }
                int At(int x, int y) => (p.ScreenSizeYmin + (y * 16 - p.vy) * 2 + 16) * gfx.RenderWidth + p.ScreenSizeXmin + (x * 16 - p.vx) * 2 + 16;

                // Faded out, the board lets the background through.
                Assert.Equal(0, Draw()[At(0, 0)].A);

                for (int i = 0; i < 100 && play.Zustand != dcGame.tZustand.normal; i++)
                    play.GameLoop();
                Color[] shown = Draw();
                Assert.Equal(Color.Black, shown[At(1, 1)]);
                Assert.NotEqual(shown[At(1, 1)], shown[At(0, 0)]);
                return true;
            });
        }
    }
}
