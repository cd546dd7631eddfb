/*
 * Builds tiny hand-drawn maps, sets up a dcXnaGame wired to a phone renderer the way the play
 * screen sets it up, and steps GameLoop frame by frame on the game's thread. The tests check
 * winning, dying under a boulder, running out of time, pausing and drawing. Input comes from
 * HeldKeys, so a test steers the player by adding keys to its set. NewGame must run before Start
 * or Run, since both step the game it creates; Start then also waits for the fade-in to end.
 */
using System.Collections.Generic;
using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace dc5Droid.Tests
{
    /// <summary>
    /// The game loop driven as the play screen drives it, on small levels, with a phone renderer
    /// of its own on the running program's device.
    /// </summary>
    [Collection(nameof(RunningGame))]
    public class GameTests
    {
        /// <summary>
        /// Input whose game keys a test holds down.
        /// </summary>
        class HeldKeys : dcXnaInput
        {
            /// <summary>
            /// Keys a test holds; each stays pressed until the test removes it.
            /// </summary>
            internal readonly HashSet<dcInput.dcKeys> Down = new HashSet<dcInput.dcKeys>();
            internal HeldKeys() : base(false, false, false, false) { }
            /// <summary>
            /// Reports a game key as pressed for as long as it is in Down; the game gets no other
            /// input.
            /// </summary>
            internal override bool KeyPressedGame(dcKeys key) { return Down.Contains(key); }
        }

        /// <summary>
        /// Static because xUnit makes a new class instance for each test, so the renderer and its
        /// content are loaded once and shared by all tests of the class.
        /// </summary>
        static dcGfxPhone fGfx;
        readonly RunningGame fRunning;
        readonly HeldKeys keys = new HeldKeys();
        /// <summary>
        /// Replaced by every NewGame call; Run and the tests step and read this instance.
        /// </summary>
        dcXnaGame game;
        /// <summary>
        /// Counted by the OnGameWon and OnGameLost handlers attached in NewGame.
        /// </summary>
        int won, lost;

        public GameTests(RunningGame running)
        {
            fRunning = running;
        }

        /// <summary>
        /// '#' steel, '.' empty, 'e' emerald, 'o' boulder, 'x' closed exit, 'P' the player's start.
        /// The game is set up as PlayMenu.CreateGame and InitGame do, still fading in; on the
        /// game's thread.
        /// </summary>
        void NewGame(int time, params string[] rows)
        {
            // ??= loads the renderer only on the first call; later games reuse it.
            dcXnaGfx gfx = fGfx ??= GfxTests.LoadedGfx();
            // A fixed seed keeps each run of a map the same from frame to frame.
            dcXnaRandom rnd = new dcXnaRandom(1);
            // Width comes from the first row and height from the row count, so all rows must have
            // the same length; a longer row would index past the map's width.
            dcMap lvl = new dcMap(rnd, null, rows[0].Length, rows.Length);
            int sx = 0, sy = 0;
            for (int y = 0; y < rows.Length; y++)
            {
                for (int x = 0; x < rows[y].Length; x++)
                {
                    char c = rows[y][x];
                    // Turns each character into a tile code; 'P', '.' and any other character fall
                    // through to the same default, so the player's cell starts like an empty one
                    // and the player is placed by ResetGame at sx, sy.
                    lvl.Map.fMap[x, y] = c switch { '#' => (short)21400, 'e' => (short)590, 'o' => (short)0, 'x' => (short)2601, _ => (short)20000 };
                    // If there are several 'P's, the last one scanned decides the start.
                    if (c == 'P')
                    {
                        sx = x;
                        sy = y;
                    }
                }
            }
            // One emerald is needed and it is worth 3 points, which is the score the win test
            // expects after taking the single 'e'.
            lvl.Emeralds = 1;
            lvl.EmeraldScore = 3;
            lvl.Time = time;

            // Each timer and map event below is hooked to the renderer or the game, so animations,
            // lights and turns update while GameLoop runs.
            game = new dcXnaGame(gfx, null, keys, rnd, true, false, false, dcHelper.language.english);
            game.OnExitCoinTimerChanged += gfx.OnExitCoinTimerChanged;
            game.OnAcidTimerChanged += gfx.OnAcidTimerChanged;
            game.OnMine2TimerChanged += gfx.OnMine2TimerChanged;
            game.OnTeleportTimerChanged += gfx.OnTeleportTimerChanged;
            game.OnRepTimerChanged += gfx.OnRepTimerChanged;
            game.OnBoxAnimTimerChanged += gfx.OnBoxAnimTimerChanged;
            game.OnYingYangTimerChanged += gfx.OnYingYangTimerChanged;
            game.MyMap.OnDoLight += gfx.OnDoLight;
            game.MyMap.OnTurnChange += gfx.OnTurnChange;
            game.MyMap.OnCanTurn += game.OnCanTurn;
            game.MyMap.OnLightbBlockChanged += gfx.OnLightbChanged;
            game.MyMap.OnLightrBlockChanged += gfx.OnLightrChanged;
            game.MyMap.OnLightyBlockChanged += gfx.OnLightyChanged;
            game.MyMap.OnLightgBlockChanged += gfx.OnLightgChanged;
            game.MyMap.OnRepbChanged += gfx.OnRepbChanged;
            game.MyMap.OnReprChanged += gfx.OnReprChanged;
            game.MyMap.OnRepyChanged += gfx.OnRepyChanged;
            game.MyMap.OnRepgChanged += gfx.OnRepgChanged;
            // Only counts the events, so a test can tell whether and how often the game was won or
            // lost.
            game.OnGameWon += () => won++;
            game.OnGameLost += () => lost++;
            // Sets up a single player, made on this map before the renderer builds its screens for
            // it.
            game.SetNumPlayer(1);
            game.MyPlayer[0] = new dcXnaPlayer(game.MyMap, 1);
            gfx.CreateScreens(game.MyPlayer);
            // Loads the built map and puts the player at the 'P' cell found above.
            game.ResetGame(lvl, sx, sy, -1, -1, 1, 48, false, 10, false, false);
            game.PrepareExtras(null, false, false, false, false);
        }

        /// <summary>
        /// The game set up and faded in.
        /// </summary>
        void Start(int time, params string[] rows)
        {
            // Waits up to 100 frames for the fade-in to end; the assertion fails if the game never
            // reaches the normal state.
            NewGame(time, rows);
            Assert.True(Run(() => game.Zustand == dcGame.tZustand.normal, 100));
        }

        /// <summary>
        /// Frames until the condition holds; false when it never did.
        /// </summary>
        bool Run(System.Func<bool> until, int maxFrames)
        {
            // Checks before each frame, so a condition that is already true costs no frame; with
            // maxFrames 40 there are at most 40 GameLoop calls and 41 checks, and the last check
            // is the result.
            for (int i = 0; i < maxFrames; i++)
            {
                if (until())
                    return true;
                game.GameLoop();
            }
            return until();
        }

        [Fact]
        public void PlayerTakesGemThenExitOpensAndEnteringItWins()
        {
            fRunning.Run(() =>
            {
                // The player starts at (1,1), the emerald is at (2,1) and the exit at (3,1);
                // holding Right1 walks the player over both.
                Start(100, "#####", "#Pex#", "#####");
                keys.Down.Add(dcInput.dcKeys.Right1);

                // Collecting the emerald leaves 0 still needed and gives its 3 points.
                Assert.True(Run(() => game.MyMap.Emeralds == 0, 40));
                Assert.Equal(3, game.MyMap.Score);
                // The exit cell at (3,1), set to 2601 when the map was built, has to change to
                // 2600 before the player can enter it.
                Assert.True(Run(() => game.MyMap.Map.fMap[3, 1] == 2600, 20));
                Assert.True(Run(() => won == 1, 40));
                Assert.Equal(dcGame.tZustand.Gewonnen, game.Zustand);
                Assert.Equal(0, lost);
            });
        }

        [Fact]
        public void FallingBoulderKillsThePlayerAndLosesTheLevel()
        {
            fRunning.Run(() =>
            {
                // The boulder at (2,1) stands above the player at (2,3) with an empty cell between
                // them, so it falls with no key held.
                Start(100, "#####", "#.o.#", "#...#", "#.P.#", "#####");

                Assert.True(Run(() => lost == 1, 200));
                Assert.False(game.MyPlayer[0].PlayAlive);
                Assert.Equal(dcGame.tZustand.Verloren, game.Zustand);
            });
        }

        [Fact]
        public void TimeRunningOutLosesTheLevel()
        {
            fRunning.Run(() =>
            {
                // With a time of 2 the level must still be going after 90 frames and lost within
                // the next 80, with the time counted down to 0.
                Start(2, "#####", "#.P.#", "#####");

                Assert.False(Run(() => lost > 0, 90));
                Assert.True(Run(() => lost == 1, 80));
                Assert.Equal(0, game.MyMap.Time);
                Assert.False(game.MyPlayer[0].PlayAlive);
            });
        }

        [Fact]
        public void PauseFreezesTheMapAndPlayGoesOnAfterIt()
        {
            fRunning.Run(() =>
            {
                Start(100, "#####", "#.o.#", "#...#", "#.P.#", "#####");
                // Pause is set straight after the fade-in, before any play frame has run.
                game.Zustand = dcGame.tZustand.Pause;
                // Cloned because fMap is the live array; comparing with the array itself would
                // always match.
                short[,] before = (short[,])game.MyMap.Map.fMap.Clone();
                int count8 = game.Count8, time = game.MyMap.Time;

                // A condition that is never true makes Run step exactly 100 frames.
                Run(() => false, 100);
                Assert.Equal(before, game.MyMap.Map.fMap);
                Assert.Equal(count8, game.Count8);
                Assert.Equal(time, game.MyMap.Time);

                game.Zustand = dcGame.tZustand.normal;
                // Sixteen frames after resuming, the boulder has fallen far enough that the map
                // differs from the snapshot.
                Run(() => false, 16);
                Assert.NotEqual(before, game.MyMap.Map.fMap);
            });
        }

        [Fact]
        public void DrawAllShowsAWallAndLeavesAnEmptyCellBlack()
        {
            fRunning.Run(() =>
            {
                // NewGame without Start, so the first draw below happens while the game is still
                // fading in.
                NewGame(100, "#######", "#.....#", "#..P..#", "#.....#", "#######");
                dcXnaPlayer p = game.MyPlayer[0];

                Color[] Draw()
                {
                    // DrawAll renders into its own target; the device's target is reset to null
                    // before the pixels are read back with GetData.
                    Texture2D board = fGfx.DrawAll(game.MyPlayer, game.MyMap, game.Count8);
                    dcXnaGameBase.Instance.GraphicsDevice.SetRenderTarget(null);
                    Assert.Equal(new Point(fGfx.RenderWidth, fGfx.RenderHeight), new Point(board.Width, board.Height));
                    Color[] pixels = new Color[board.Width * board.Height];
                    board.GetData(pixels);
                    return pixels;
                }
                // Gives the pixel index at the middle of a cell: the cell's 16-unit offset minus
                // the view offset, doubled, plus 16, plus the screen's corner; for x = 1, vx = 0
                // and ScreenSizeXmin = 0 the column is 16 × 2 + 16 = 48.
                int At(int x, int y) => (p.ScreenSizeYmin + (y * 16 - p.vy) * 2 + 16) * fGfx.RenderWidth + p.ScreenSizeXmin + (x * 16 - p.vx) * 2 + 16;

                // Faded out, the board lets the background through.
                Assert.Equal(0, Draw()[At(0, 0)].A);

                // Only after the fade-in has ended is the board drawn opaque.
                Assert.True(Run(() => game.Zustand == dcGame.tZustand.normal, 100));
                Color[] shown = Draw();
                // The empty cell (1,1) is black, and the wall at (0,0) must look different from
                // it.
                Assert.Equal(Color.Black, shown[At(1, 1)]);
                Assert.NotEqual(shown[At(1, 1)], shown[At(0, 0)]);
            });
        }
    }
}
