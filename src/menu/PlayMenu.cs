/*
 * Runs one level of play: it keeps a shared game object, resets it to a chosen level, steps it in
 * each Update and, in Draw, combines the rendered scene, a score/emerald/time display and three
 * overlay menus (pause, finished, settings) into its own render target. Init has to run first,
 * because it creates the game that Update and Draw use. InitGame, which resets the game to the
 * level, runs from Init only once loading has finished. The game's end, win and loss callbacks
 * open the finished menu or reload a level. The overlay buttons become pause changes, restarts, or
 * the OnFinished, OnNextLevel and OnSkipLevel events raised to the owner.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DiamondCaves.menu.menuHelper;
using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework.Input;

namespace DiamondCaves.menu
{
    /// <summary>
    /// The overlay menus sit in static fields on their own classes and are shared. This class
    /// creates them when needed and sends updates, drawing, clicks and keys to whichever one is not
    /// finished.
    /// </summary>
    class PlayMenu : dcMenu
    {
        internal static PlayMenu myPlayMenu;
        /// <summary>
        /// Created once by CreateGame and reused by every later Init, so its event subscriptions
        /// are made only once. Dispose sets it to null, so the next CreateGame builds and wires a
        /// new game.
        /// </summary>
        internal static dcXnaGame myGame;
        /// <summary>
        /// The level being played. InitGame builds its map and hands it, with its start positions,
        /// to the game's ResetGame.
        /// </summary>
        internal static dcLevel myLevel;

        /// <summary>
        /// True while play runs with no overlay. CreateGame and EndPause set it; StartPause and
        /// InitFinishMenu clear it.
        /// </summary>
        internal static bool gameRunning = false;
        TimeSpan myTimeSpan;

        /// <summary>
        /// sourceRect is the part of the rendered scene shown when no turn animation plays, and its
        /// size follows the zoom preference (see CalcSourceRect). destRect always covers the whole
        /// render target.
        /// </summary>
        Rectangle sourceRect, destRect;
        /// <summary>
        /// Used for the turn animations in single-screen play. The source is the whole rendered
        /// scene, and posRotate1, its centre, is the rotation origin.
        /// </summary>
        Rectangle sourceRectRotate1, destRectRotate1;
        Vector2 posRotate1;
        /// <summary>
        /// Split-screen versions of the rotation rectangles: index 0 is the left half of the scene
        /// and index 1 the right half. Each half turns around posRotate2.
        /// </summary>
        readonly Rectangle[] sourceRectRotate2;
        readonly Rectangle[] destRectRotate2;
        Vector2 posRotate2;

        /// <summary>
        /// Text positions for the font style. In each pair the first is the caption row and the
        /// second is the value row below it.
        /// </summary>
        Vector2 ScorePos, ScorePos2;
        Vector2 EmeraldPos, EmeraldPos2;
        Vector2 TimePos, TimePos2;

        /// <summary>
        /// Text positions for the block style (ClassicScoreText). Here a text's width is taken as
        /// its character count times ClassicFontSize.
        /// </summary>
        int ScoreX1_classic, ScoreY1_classic;
        int ScoreX2_classic, ScoreY2_classic;
        int EmeraldX1_classic, EmeraldY1_classic;
        int EmeraldX2_classic, EmeraldY2_classic;
        int TimeX1_classic, TimeY1_classic;
        int TimeX2_classic, TimeY2_classic;


        /// <summary>
        /// Level passed to Init. ReInit replays it, and myGame_OnGameEnd replaces it with nextLevel
        /// just before replaying.
        /// </summary>
        dcLevel originalLevel;
        /// <summary>
        /// Level to load when the game ends with doRestart set. The restart handlers set it to
        /// originalLevel; GotoLevel sets it to a level chosen on the finished menu.
        /// </summary>
        dcLevel nextLevel;
        dcHelper.language language;
        /// <summary>
        /// When set, the game's end callback reloads nextLevel; otherwise that callback does
        /// nothing.
        /// </summary>
        bool doRestart;

        /// <summary>
        /// Top-left corner of the finished menu inside this menu's area. It is used both to draw
        /// that menu and to turn screen clicks into menu-local ones.
        /// </summary>
        readonly int FinishX, FinishY;

        /// <summary>
        /// Last counts turned into text. Update rebuilds a string and its position only when the
        /// game's count differs from the stored one.
        /// </summary>
        int oldTime;
        string timeStr;

        int oldEmerald;
        string emeraldStr;

        int oldScore;
        string scoreStr;

        /// <summary>
        /// In edit mode the extras come from the editor values on the game base, nothing is
        /// charged, and InitGame leaves the fixed time step as it is.
        /// </summary>
        readonly bool editMode;

        /// <summary>
        /// Set when the settings overlay is opened from the pause menu, so that leaving the pause
        /// writes the preferences.
        /// </summary>
        bool settingsUnsaved;

        /// <summary>
        /// Whether the gamepads were connected when play started or resumed. Only then does a pad
        /// that drops out pause the game in Update.
        /// </summary>
        bool gamepadConnected;

        /// <summary>
        /// Raised after a won game has opened and filled in the finished menu.
        /// </summary>
        internal event EventHandler<dcEvent> OnWon;
        /// <summary>
        /// Raised when the player quits from the pause menu or the finished menu.
        /// </summary>
        internal event EventHandler<dcEvent> OnFinished;
        /// <summary>
        /// Raised when Next is chosen on the finished menu.
        /// </summary>
        internal event EventHandler<dcEvent> OnNextLevel;
        /// <summary>
        /// Raised, with the chosen level, when Skip is chosen on the finished menu.
        /// </summary>
        internal event EventHandler<dcLevelEvent> OnSkipLevel;


        /// <summary>
        /// Builds the rotation rectangles from the render size and computes the zoomed view. It
        /// then creates the pause and finished menus and hides them at once, so neither shows until
        /// play asks for it.
        /// </summary>
        internal PlayMenu(GraphicsDevice gDevice, bool editMode) :
            base(gDevice, false, true, true, false, false, TransferType.none, TransferType.none)
        {
            this.editMode = editMode;

            sourceRect = new Rectangle();
            destRect = new Rectangle(0, 0, fRenderTarget.Width, fRenderTarget.Height);

            sourceRectRotate1 = new Rectangle(0, 0, dcXnaGameBase.myGfx.RenderWidth, dcXnaGameBase.myGfx.RenderHeight);
            destRectRotate1 = new Rectangle(0, 0, dcXnaGameBase.myGfx.RenderWidth, dcXnaGameBase.myGfx.RenderHeight);
            // The origin is the centre of the full scene, so a rotated draw turns around the
            // middle of the picture.
            posRotate1 = new Vector2(dcXnaGameBase.myGfx.RenderWidth / 2, dcXnaGameBase.myGfx.RenderHeight / 2);

            sourceRectRotate2 = new Rectangle[2];
            sourceRectRotate2[0] = new Rectangle(0, 0, dcXnaGameBase.myGfx.RenderWidth / 2, dcXnaGameBase.myGfx.RenderHeight);
            // The right half starts one pixel past the midpoint. With a render width of 1280 the
            // halves start at x 0 and 641, and each is 640 wide.
            sourceRectRotate2[1] = new Rectangle(dcXnaGameBase.myGfx.RenderWidth / 2 + 1, 0, dcXnaGameBase.myGfx.RenderWidth / 2, dcXnaGameBase.myGfx.RenderHeight);

            destRectRotate2 = new Rectangle[2];
            destRectRotate2[0] = new Rectangle(0, 0, dcXnaGameBase.myGfx.RenderWidth / 2, dcXnaGameBase.myGfx.RenderHeight);
            destRectRotate2[1] = new Rectangle(dcXnaGameBase.myGfx.RenderWidth / 2 + 1, 0, dcXnaGameBase.myGfx.RenderWidth / 2, dcXnaGameBase.myGfx.RenderHeight);

            // A quarter of the width and half of the height is the centre of one half, for example
            // (320, 360) for a 1280 by 720 render.
            posRotate2 = new Vector2(dcXnaGameBase.myGfx.RenderWidth / 4, dcXnaGameBase.myGfx.RenderHeight / 2);

            // The first zoom calculation needs fRenderTarget, which the base constructor has set
            // up by this point.
            CalcSourceRect();

            InitPauseMenu();
            // InitPauseMenu leaves the menu appearing. Forcing it to finished keeps it hidden
            // until StartPause opens it.
            PlayPauseMenu.myPlayPauseMenu.Status = MenuStatus.finished;

            InitFinishMenu();
            // Same as for the pause menu: the finished menu stays hidden until StartFinish opens
            // it.
            PlayFinishedMenu.myPlayFinishedMenu.Status = MenuStatus.finished;
            // Centres the finished menu. A 1280-wide area and a 600-wide menu give FinishX = (1280
            // - 600) / 2 = 340; FinishY works the same way with the heights.
            FinishX = (fRenderRect.Width - PlayFinishedMenu.FinishWidth) / 2;
            FinishY = (fRenderRect.Height - PlayFinishedMenu.FinishHeight) / 2;
        }

        /// <summary>
        /// Prepares play of lvl. It recalculates the view, makes sure the game and its players
        /// exist for the current player count, hides every overlay, and resets the game to the
        /// level when loading has finished. It also resets the stored counts, so the display text
        /// is rebuilt.
        /// </summary>
        internal void Init(dcHelper.language language, dcLevel lvl)
        {
            CalcSourceRect();
            this.language = language;
            this.originalLevel = lvl;

            // The player count is read from the input settings at this moment, so a switch between
            // one and two players takes effect on the next Init.
            CreateGame(language, dcXnaGameBase.myInput.Is2PlayerGame ? 2 : 1);

            myLevel = lvl;

            // Must come after the line above, which makes myLevel the new level.
            dcTester.InitDistanceMap(myLevel.Map);

            // -2 makes the first Update see a change and rebuild the emerald and time strings,
            // unless the game's count is itself -2.
            oldTime = -2;
            oldEmerald = -2;
            oldScore = -2;

            // Hiding each overlay here means a restart started from the pause or finished menu
            // opens on a clear screen.
            if (PlayPauseMenu.myPlayPauseMenu != null)
            {
                PlayPauseMenu.myPlayPauseMenu.Status = MenuStatus.finished;
            }

            if (PlayFinishedMenu.myPlayFinishedMenu != null)
            {
                PlayFinishedMenu.myPlayFinishedMenu.Status = MenuStatus.finished;
            }

            if (SettingsMenu.mySettingsMenu != null)
            {
                SettingsMenu.mySettingsMenu.Status = MenuStatus.finished;
            }

            // Before loading has finished the game is not reset here. InitGame is internal so that
            // it can be run once loading is done.
            if (dcXnaGameBase.loadingFinished)
            {
                InitGame();
            }
        }

        /// <summary>
        /// Replays with the stored language and originalLevel. On a restart, myGame_OnGameEnd has
        /// just set originalLevel to nextLevel.
        /// </summary>
        internal void ReInit()
        {
            Init(this.language, this.originalLevel);
        }

        /// <summary>
        /// Builds and wires the game only on the first call. Its timer and map events drive the
        /// graphics object, and its end, win and loss events call back into this class. Players are
        /// rebuilt on every call, so a change in player count needs no new game object.
        /// </summary>
        void CreateGame(dcHelper.language language, int numPlayer)
        {
            if (myGame == null)
            {
                myGame = new dcXnaGame(dcXnaGameBase.myGfx, dcXnaGameBase.mySound, dcXnaGameBase.myInput, dcXnaGameBase.myRandom, true, false, false, language);
                myGame.OnExitCoinTimerChanged += new dcGame.SetIntEvent(dcXnaGameBase.myGfx.OnExitCoinTimerChanged);
                myGame.OnAcidTimerChanged += new dcGame.SetIntEvent(dcXnaGameBase.myGfx.OnAcidTimerChanged);
                myGame.OnMine2TimerChanged += new dcGame.SetIntEvent(dcXnaGameBase.myGfx.OnMine2TimerChanged);
                myGame.OnTeleportTimerChanged += new dcGame.SetIntEvent(dcXnaGameBase.myGfx.OnTeleportTimerChanged);
                myGame.OnRepTimerChanged += new dcGame.SetIntEventMap(dcXnaGameBase.myGfx.OnRepTimerChanged);
                myGame.OnBoxAnimTimerChanged += new dcGame.SetIntEventMap(dcXnaGameBase.myGfx.OnBoxAnimTimerChanged);
                myGame.OnYingYangTimerChanged += new dcGame.SetIntEvent(dcXnaGameBase.myGfx.OnYingYangTimerChanged);
                myGame.MyMap.OnDoLight += new dcMap.ChangeBlockBoolEvent(dcXnaGameBase.myGfx.OnDoLight);
                myGame.MyMap.OnTurnChange += new dcMap.ChangeBlockBoolEvent(dcXnaGameBase.myGfx.OnTurnChange);
                myGame.MyMap.OnCanTurn += new dcMap.SimpleBoolEvent(myGame.OnCanTurn);
                myGame.MyMap.OnLightbBlockChanged += new dcMap.ChangeBlockBoolEvent(dcXnaGameBase.myGfx.OnLightbChanged);
                myGame.MyMap.OnLightrBlockChanged += new dcMap.ChangeBlockBoolEvent(dcXnaGameBase.myGfx.OnLightrChanged);
                myGame.MyMap.OnLightyBlockChanged += new dcMap.ChangeBlockBoolEvent(dcXnaGameBase.myGfx.OnLightyChanged);
                myGame.MyMap.OnLightgBlockChanged += new dcMap.ChangeBlockBoolEvent(dcXnaGameBase.myGfx.OnLightgChanged);
                myGame.MyMap.OnRepbChanged += new dcMap.ChangeBlockBoolEvent(dcXnaGameBase.myGfx.OnRepbChanged);
                myGame.MyMap.OnReprChanged += new dcMap.ChangeBlockBoolEvent(dcXnaGameBase.myGfx.OnReprChanged);
                myGame.MyMap.OnRepyChanged += new dcMap.ChangeBlockBoolEvent(dcXnaGameBase.myGfx.OnRepyChanged);
                myGame.MyMap.OnRepgChanged += new dcMap.ChangeBlockBoolEvent(dcXnaGameBase.myGfx.OnRepgChanged);
                myGame.OnGameEnd += new dcGame.GameEndEvent(myGame_OnGameEnd);
                myGame.OnGameWon += new dcGame.GameEndEvent(myGame_OnGameWon);
                myGame.OnGameLost += new dcGame.GameEndEvent(myGame_OnGameLost);

                // The volume preference is scaled by 24 and truncated, so 0.5 gives 12.
                myGame.SetAudio(dcXnaGameBase.mySound.SoundEnabled, (int)(dcXnaGameBase.myPrefs.SoundVolume * 24.0f));
            }

            myGame.SetNumPlayer(numPlayer);
            // Each player gets the shared map and a player number starting at 1.
            myGame.MyPlayer[0] = new dcXnaPlayer(myGame.MyMap, 1);
            if (numPlayer > 1)
            {
                myGame.MyPlayer[1] = new dcXnaPlayer(myGame.MyMap, 2);
                // In two-player games each player reads the other's position through this
                // delegate.
                myGame.MyPlayer[0].GetPlayerPos = new dcPlayer.dlgGetPlayerPos(myGame.MyPlayer[1].ReturnPlayerPos);
                myGame.MyPlayer[1].GetPlayerPos = new dcPlayer.dlgGetPlayerPos(myGame.MyPlayer[0].ReturnPlayerPos);
            }

            // The screens are rebuilt to match the new player array before play starts.
            dcXnaGameBase.myGfx.CreateScreens(myGame.MyPlayer);
            gameRunning = true;
            CheckGamepadConnected();
        }

        /// <summary>
        /// Polls the first gamepad and, under the player-count test below, also the second.
        /// gamepadConnected is true only if every pad polled is still connected; Update uses it to
        /// pause when a pad drops out.
        /// </summary>
        void CheckGamepadConnected()
        {
            dcXnaGameBase.myInput.PollForGame(1);
            this.gamepadConnected = dcXnaGameBase.myInput.PlayerStillConnected(1);
            if (myGame.MyMap.numPlayer > 0)
            {
                dcXnaGameBase.myInput.PollForGame(2);
                this.gamepadConnected = this.gamepadConnected && dcXnaGameBase.myInput.PlayerStillConnected(2);
            }
        }

        /// <summary>
        /// Recomputes the zoomed view from the zoom preferences. sourceRect is ZoomOffset wider
        /// than the target, takes the display's aspect ratio and is centred in the rendered scene;
        /// a 1280-wide target, an offset of 0 and a 1920 by 1080 display give 1280 by 720. The
        /// rotation targets are centred on the render target, because their origin is the centre of
        /// their source.
        /// </summary>
        void CalcSourceRect()
        {
            int zoomOffset = dcXnaGameBase.myPrefs.ZoomOffset;
            sourceRect.Width = fRenderTarget.Width + zoomOffset;
            sourceRect.Height = (int)(sourceRect.Width / ((float)dcXnaGameBase.myGfx.GetDisplayWidth() / dcXnaGameBase.myGfx.GetDisplayHeight()));
            sourceRect.X = (dcXnaGameBase.myGfx.RenderWidth - sourceRect.Width) / 2;
            sourceRect.Y = (dcXnaGameBase.myGfx.RenderHeight - sourceRect.Height) / 2;

            // The rotation targets shrink by this factor times the offset. A ZoomMultiplier of 3.1
            // and an offset of 100 make them 100 pixels narrower.
            float zoomMultiplier = dcXnaGameBase.myPrefs.ZoomMultiplier / 3.1f;

            destRectRotate1.X = fRenderTarget.Width / 2;
            destRectRotate1.Y = fRenderTarget.Height / 2;
            destRectRotate1.Width = (int)(sourceRectRotate1.Width - zoomMultiplier * zoomOffset);
            // The height follows from the width and ScreenRatio, so the rotated picture keeps the
            // screen's proportions.
            destRectRotate1.Height = (int)(destRectRotate1.Width / dcXnaGameBase.myGfx.ScreenRatio);

            // Split-screen targets are centred at one quarter and three quarters of the target
            // width. The ratio is halved because each half is half as wide.
            destRectRotate2[0].X = fRenderTarget.Width / 4;
            destRectRotate2[0].Y = fRenderTarget.Height / 2;
            destRectRotate2[0].Width = (int)(sourceRectRotate2[0].Width - zoomMultiplier * zoomOffset);
            destRectRotate2[0].Height = (int)(destRectRotate2[0].Width / (dcXnaGameBase.myGfx.ScreenRatio / 2.0f));

            destRectRotate2[1].X = fRenderTarget.Width / 4 * 3;
            destRectRotate2[1].Y = fRenderTarget.Height / 2;
            destRectRotate2[1].Width = (int)(sourceRectRotate2[1].Width - zoomMultiplier * zoomOffset);
            destRectRotate2[1].Height = (int)(destRectRotate2[1].Width / (dcXnaGameBase.myGfx.ScreenRatio / 2.0f));
        }

        /// <summary>
        /// Lays out the score, emerald and time text from the current font sizes and scaler values,
        /// builds the level map and resets the game to it with both players' start positions. It
        /// then applies extras. Outside edit mode, the extras chosen on the level start menu are
        /// paid for first and the variable time step is turned on.
        /// </summary>
        internal void InitGame()
        {
            myTimeSpan = dcXnaGameBase.myHelper.TimeSpanFromSpeed(dcXnaGameBase.myPrefs.Speed);

            // The value row sits 45% of a big "M" height below the caption row; a measured height
            // of 60 gives 27.
            int blockHeight = (int) (dcXnaGameBase.myGfx.MeasureStringBig("M").Y * 0.45f);

            ScorePos = new Vector2(dcXnaScaler.Factor10, 0);
            ScorePos2 = new Vector2(dcXnaScaler.Factor10, blockHeight);

            ScoreX1_classic = dcXnaScaler.Factor10;
            ScoreY1_classic = dcXnaScaler.Factor10;
            ScoreX2_classic = dcXnaScaler.Factor10;
            ScoreY2_classic = dcXnaScaler.Factor10 + dcXnaScaler.Factor2 + dcXnaScaler.ClassicFontSize;

            // Right-aligns the emerald caption with a Factor10 margin. A width of 1280, a caption
            // 150 wide and a margin of 10 give x = 1120.
            EmeraldPos = new Vector2(dcXnaGameBase.width - (int)dcXnaGameBase.myGfx.MeasureString(dcXnaGameBase.myGfx.EmeraldsTxt, dcXnaGfx.FontSize.big).X - dcXnaScaler.Factor10, 0);
            EmeraldPos2 = new Vector2(0, blockHeight);

            // Block-style version of the same layout: with 8 characters of size 16 and a margin of
            // 10 on a 1280 width, x = 1280 - 128 - 10 = 1142.
            EmeraldX1_classic = dcXnaGameBase.width - dcXnaGameBase.myGfx.EmeraldsTxt.Length * dcXnaScaler.ClassicFontSize - dcXnaScaler.Factor10;
            EmeraldY1_classic = dcXnaScaler.Factor10;
            EmeraldX2_classic = dcXnaScaler.Factor10;
            EmeraldY2_classic = dcXnaScaler.Factor10 + dcXnaScaler.Factor2 + dcXnaScaler.ClassicFontSize;

            // The time caption is centred across the width.
            TimePos = new Vector2((dcXnaGameBase.width - (int)dcXnaGameBase.myGfx.MeasureString(dcXnaGameBase.myGfx.TimeTxt, dcXnaGfx.FontSize.big).X) / 2, 0);
            TimePos2 = new Vector2(0, blockHeight);

            TimeX1_classic = (dcXnaGameBase.width - dcXnaGameBase.myGfx.TimeTxt.Length * dcXnaScaler.ClassicFontSize) / 2;
            TimeY1_classic = dcXnaScaler.Factor10;
            TimeX2_classic = dcXnaScaler.Factor10;
            TimeY2_classic = dcXnaScaler.Factor10 + dcXnaScaler.Factor2 + dcXnaScaler.ClassicFontSize;

            myLevel.InitMap();
            // The map draws its random numbers from the game base's generator.
            myGame.MyMap.rnd = dcXnaGameBase.myRandom;
            // The player count is read from the same input setting as in Init, so it matches the
            // players CreateGame built.
            myGame.ResetGame(myLevel.Map, myLevel.Start1X, myLevel.Start1Y, myLevel.Start2X, myLevel.Start2Y, dcXnaGameBase.myInput.Is2PlayerGame ? 2 : 1, 48, false, 10, myLevel.YingYangCollected, dcXnaGameBase.myPrefs.FastDynamite);

            if (!editMode)
            {
                // Payment comes before PrepareExtras, which applies the same four choices from the
                // level start menu.
                PayForExtras();
                myGame.PrepareExtras(myLevel, LevelStartMenu.myLevelStartMenu.UseExtraDynamite,
                    LevelStartMenu.myLevelStartMenu.UseExtraHammer, LevelStartMenu.myLevelStartMenu.UseExtraTime,
                    LevelStartMenu.myLevelStartMenu.UseExtraForce);

                dcXnaGameBase.myGfx.SetFixedTimeStep(false);
            }
            else
            {
                // Edit mode takes its extras from the editor values and charges nothing.
                myGame.PrepareExtras(myLevel, dcXnaGameBase.edit_Extra_Dynamite, dcXnaGameBase.edit_Extra_Hammer, dcXnaGameBase.edit_Extra_Time, dcXnaGameBase.edit_Extra_Forcefield);
            }

            // The sound map is set up after ResetGame has loaded the new map.
            dcXnaGameBase.mySound.InitSoundMap();
        }

        /// <summary>
        /// Rebuilds the screens and the graphics state for the current players and map after a zoom
        /// change. While paused it also calls MoveScreen. It then recalculates the rectangles from
        /// the new zoom preferences.
        /// </summary>
        internal void ZoomChanged()
        {
            dcXnaGameBase.myGfx.CreateScreens(myGame.MyPlayer);
            dcXnaGameBase.myGfx.ResetGfx(myGame.MyPlayer, myGame.MyMap, false);
            if (myGame.Zustand == dcGame.tZustand.Pause)
            {
                dcXnaGameBase.myGfx.MoveScreen(myGame.MyPlayer, myGame.MyMap, false);
            }

            CalcSourceRect();
        }

        /// <summary>
        /// Each chosen extra costs one pending extra: with 5 pending and dynamite and time chosen,
        /// 3 are left. Progress is saved and the leaderboard updated only when the count changed.
        /// The extras used are logged even when none was chosen.
        /// </summary>
        void PayForExtras()
        {
            int oldPendingExtras = dcXnaGameBase.myProgress.myXmlCollections.pendingExtras;
            if (LevelStartMenu.myLevelStartMenu.UseExtraDynamite)
            {
                dcXnaGameBase.myProgress.myXmlCollections.pendingExtras--;
            }

            if (LevelStartMenu.myLevelStartMenu.UseExtraHammer)
            {
                dcXnaGameBase.myProgress.myXmlCollections.pendingExtras--;
            }

            if (LevelStartMenu.myLevelStartMenu.UseExtraTime)
            {
                dcXnaGameBase.myProgress.myXmlCollections.pendingExtras--;
            }

            if (LevelStartMenu.myLevelStartMenu.UseExtraForce)
            {
                dcXnaGameBase.myProgress.myXmlCollections.pendingExtras--;
            }

            if (oldPendingExtras != dcXnaGameBase.myProgress.myXmlCollections.pendingExtras)
            {
                //update levels file and notify leaderboard
                dcXnaGameBase.myProgress.Save();
                dcXnaGameBase.myLeaderboard.UpdateExtraCount();
            }

            dcXnaGameBase.myLogger.LogExtrasUsed(myLevel, LevelStartMenu.myLevelStartMenu.UseExtraDynamite, LevelStartMenu.myLevelStartMenu.UseExtraHammer, LevelStartMenu.myLevelStartMenu.UseExtraTime, LevelStartMenu.myLevelStartMenu.UseExtraForce);
        }

        /// <summary>
        /// Clears the four choices, so the next InitGame charges and grants no extras. Nothing
        /// happens if the level start menu has not been created.
        /// </summary>
        void ClearExtras()
        {
            if (LevelStartMenu.myLevelStartMenu != null)
            {
                LevelStartMenu.myLevelStartMenu.UseExtraDynamite = false;
                LevelStartMenu.myLevelStartMenu.UseExtraHammer = false;
                LevelStartMenu.myLevelStartMenu.UseExtraTime = false;
                LevelStartMenu.myLevelStartMenu.UseExtraForce = false;
            }
        }


        /// <summary>
        /// Writes the preferences only when the flag is set, then clears the flag so the next call
        /// does not write again.
        /// </summary>
        void SaveSettings()
        {
            if (settingsUnsaved)
            {
                dcXnaGameBase.myPrefs.Save();
                settingsUnsaved = false;
            }
        }

        /// <summary>
        /// Creates the shared pause menu and subscribes its handlers only on the first call. Back
        /// and the device back button both resume play. Every call sets the menu appearing.
        /// </summary>
        void InitPauseMenu()
        {
            if (PlayPauseMenu.myPlayPauseMenu == null)
            {
                PlayPauseMenu.myPlayPauseMenu = new PlayPauseMenu(dcXnaGameBase.myGfx.myGraphicsDevice);
                PlayPauseMenu.myPlayPauseMenu.OnBackClick += new EventHandler<dcEvent>(myPlayPauseMenu_OnBackClick);
                PlayPauseMenu.myPlayPauseMenu.OnBackButtonClick += new EventHandler<dcEvent>(myPlayPauseMenu_OnBackClick);
                PlayPauseMenu.myPlayPauseMenu.OnRestartClick += new EventHandler<dcEvent>(myPlayPauseMenu_OnRestartClick);
                PlayPauseMenu.myPlayPauseMenu.OnQuitClick += new EventHandler<dcEvent>(myPlayPauseMenu_OnQuitClick);
                PlayPauseMenu.myPlayPauseMenu.OnSettingsClick += new EventHandler<dcEvent>(myPlayPauseMenu_OnSettingsClick);
            }

            PlayPauseMenu.myPlayPauseMenu.Status = MenuStatus.appearing;
        }

        /// <summary>
        /// Toggles the settings overlay. If it is finished it is set up for in-game use and opened,
        /// and the preferences are marked unsaved. Otherwise it is closed and the preferences are
        /// saved at once.
        /// </summary>
        void myPlayPauseMenu_OnSettingsClick(object sender, dcEvent e)
        {
            if (SettingsMenu.mySettingsMenu == null)
            {
                // Creates the settings menu with this menu as parent and hides it at once, so the
                // check below opens it.
                dcXnaGameBase.Instance.InitSettingsMenu(this);
                SettingsMenu.mySettingsMenu.Status = MenuStatus.finished;
            }

            if (SettingsMenu.mySettingsMenu.Status == MenuStatus.finished)
            {
                SettingsMenu.mySettingsMenu.fromGame = true;
                SettingsMenu.mySettingsMenu.AppearType = TransferType.none;
                SettingsMenu.mySettingsMenu.DisappearType = TransferType.none;
                SettingsMenu.mySettingsMenu.Init();
                SettingsMenu.mySettingsMenu.Status = MenuStatus.appearing;
                this.settingsUnsaved = true;
                SettingsMenu.mySettingsMenu.Activate(this);
            }
            else
            {
                SettingsMenu.mySettingsMenu.Status = MenuStatus.disappearing;
                dcXnaGameBase.myPrefs.Save();
                this.settingsUnsaved = false;
            }
        }

        /// <summary>
        /// Records the level as lost on the leaderboard, hides the pause menu, and hands control
        /// back through OnFinished.
        /// </summary>
        void myPlayPauseMenu_OnQuitClick(object sender, dcEvent e)
        {
            dcXnaGameBase.myLeaderboard.LevelLost(myLevel, myGame.MyMap);
            PlayPauseMenu.myPlayPauseMenu.Status = MenuStatus.disappearing;
            OnFinished.Invoke(this, dcEvent.withoutTouch);
        }

        /// <summary>
        /// Records a loss, drops the chosen extras so the replay is not charged again, marks a
        /// restart of the same level, resumes and starts the fade. When the game raises its end
        /// event, myGame_OnGameEnd reloads the level.
        /// </summary>
        void myPlayPauseMenu_OnRestartClick(object sender, dcEvent e)
        {
            dcXnaGameBase.myLeaderboard.LevelLost(myLevel, myGame.MyMap);
            this.ClearExtras();
            doRestart = true;
            nextLevel = originalLevel;
            // EndPause sets the state to normal, so Ausblenden has to be set after it, or the fade
            // would be overwritten.
            EndPause();
            myGame.Zustand = dcGame.tZustand.Ausblenden;
        }

        void myPlayPauseMenu_OnBackClick(object sender, dcEvent e)
        {
            EndPause();
        }

        /// <summary>
        /// Opens the pause only when no pause menu is showing, the finished menu is not visible and
        /// the game is in its normal state. Repeated key presses or pad drop-outs therefore do not
        /// stack pauses. The fixed time step is on while paused.
        /// </summary>
        internal void StartPause()
        {
            if (PlayPauseMenu.myPlayPauseMenu == null || PlayPauseMenu.myPlayPauseMenu.Status == MenuStatus.finished)
            {
                if (PlayFinishedMenu.myPlayFinishedMenu?.Status != MenuStatus.visible)
                {
                    if (myGame.Zustand == dcGame.tZustand.normal)
                    {
                        InitPauseMenu();
                        PlayPauseMenu.myPlayPauseMenu.Activate(this);
                        myGame.Zustand = dcGame.tZustand.Pause;

                        dcXnaGameBase.myGfx.SetFixedTimeStep(true);

                        gameRunning = false;
                    }
                }
            }
        }

        /// <summary>
        /// Acts only while the pause menu is fully visible, so a resume request during its appear
        /// or disappear animation is ignored. An open settings overlay is closed and the
        /// preferences are saved. The game then returns to normal with the variable time step.
        /// </summary>
        void EndPause()
        {
            if (PlayPauseMenu.myPlayPauseMenu.Status == MenuStatus.visible)
            {
                if (SettingsMenu.mySettingsMenu?.Status == MenuStatus.visible)
                {
                    SettingsMenu.mySettingsMenu.Status = MenuStatus.finished;
                    dcXnaGameBase.myPrefs.Save();
                }

                PlayPauseMenu.myPlayPauseMenu.Status = MenuStatus.disappearing;
                myGame.Zustand = dcGame.tZustand.normal;
                SaveSettings();

                gameRunning = true;
                // Pads are checked again on resume, so a pad that was reconnected during the pause
                // counts again.
                CheckGamepadConnected();

                dcXnaGameBase.myGfx.SetFixedTimeStep(false);
            }
        }

        /// <summary>
        /// Creates the shared finished menu and subscribes its handlers on the first call only. The
        /// back button acts as Quit. Every call sets the menu appearing and stops gameRunning.
        /// </summary>
        void InitFinishMenu()
        {
            if (PlayFinishedMenu.myPlayFinishedMenu == null)
            {
                PlayFinishedMenu.myPlayFinishedMenu = new PlayFinishedMenu(dcXnaGameBase.myGfx.myGraphicsDevice, this.editMode);
                PlayFinishedMenu.myPlayFinishedMenu.OnNextClick += new EventHandler<dcEvent>(myPlayFinishedMenu_OnNextClick);
                PlayFinishedMenu.myPlayFinishedMenu.OnQuitClick += new EventHandler<dcEvent>(myPlayFinishedMenu_OnQuitClick);
                PlayFinishedMenu.myPlayFinishedMenu.OnBackButtonClick += new EventHandler<dcEvent>(myPlayFinishedMenu_OnQuitClick);
                PlayFinishedMenu.myPlayFinishedMenu.OnRestartClick += new EventHandler<dcEvent>(myPlayFinishedMenu_OnRestartClick);
                PlayFinishedMenu.myPlayFinishedMenu.OnSkipClick += new EventHandler<dcLevelEvent>(myPlayFinishedMenu_OnSkipClick);
            }

            PlayFinishedMenu.myPlayFinishedMenu.Status = MenuStatus.appearing;

            gameRunning = false;
        }

        /// <summary>
        /// Turns the fixed time step back on before the owner switches to the skipped level.
        /// </summary>
        void myPlayFinishedMenu_OnSkipClick(object sender, dcLevelEvent e)
        {
            dcXnaGameBase.myGfx.SetFixedTimeStep(true);
            OnSkipLevel(this, e);
        }

        /// <summary>
        /// Restarts the same level without a leaderboard loss entry. The chosen extras are dropped,
        /// and Ausblenden fades out until the game's end callback reloads the level.
        /// </summary>
        void myPlayFinishedMenu_OnRestartClick(object sender, dcEvent e)
        {
            this.ClearExtras();
            doRestart = true;
            nextLevel = originalLevel;
            PlayFinishedMenu.myPlayFinishedMenu.Status = MenuStatus.disappearing;
            myGame.Zustand = dcGame.tZustand.Ausblenden;
        }

        /// <summary>
        /// Turns the fixed time step back on and hides the finished menu before handing control
        /// back through OnFinished.
        /// </summary>
        void myPlayFinishedMenu_OnQuitClick(object sender, dcEvent e)
        {
            dcXnaGameBase.myGfx.SetFixedTimeStep(true);
            PlayFinishedMenu.myPlayFinishedMenu.Status = MenuStatus.disappearing;
            OnFinished.Invoke(this, dcEvent.withoutTouch);
        }

        /// <summary>
        /// Turns the fixed time step back on before the owner moves to the next level.
        /// </summary>
        void myPlayFinishedMenu_OnNextClick(object sender, dcEvent e)
        {
            dcXnaGameBase.myGfx.SetFixedTimeStep(true);
            OnNextLevel.Invoke(this, dcEvent.withoutTouch);
        }

        /// <summary>
        /// Opens the finished menu only if it is not already showing, so a second end event does
        /// not restart its appear animation.
        /// </summary>
        void StartFinish()
        {
            if (PlayFinishedMenu.myPlayFinishedMenu == null || PlayFinishedMenu.myPlayFinishedMenu.Status == MenuStatus.finished)
            {
                InitFinishMenu();
                PlayFinishedMenu.myPlayFinishedMenu.Activate(this);
            }
        }

        /// <summary>
        /// Lets the owner switch to another level from the finished menu. The game fades out, and
        /// the end callback makes newLevel the new originalLevel and reloads it.
        /// </summary>
        internal void GotoLevel(dcLevel newLevel)
        {
            nextLevel = newLevel;
            doRestart = true;
            PlayFinishedMenu.myPlayFinishedMenu.Status = MenuStatus.disappearing;
            myGame.Zustand = dcGame.tZustand.Ausblenden;
        }

        /// <summary>
        /// Per frame, in order: update the open overlays, take pause or resume input, step the
        /// game, refresh the text strings, then run the base update.
        /// </summary>
        internal override void Update(bool background)
        {
            UpdateMenu1(PlayPauseMenu.myPlayPauseMenu);
            UpdateMenu1(PlayFinishedMenu.myPlayFinishedMenu);
            UpdateMenu1(SettingsMenu.mySettingsMenu);

            // Pause keys are ignored while the finished menu is showing.
            if (PlayFinishedMenu.myPlayFinishedMenu == null || PlayFinishedMenu.myPlayFinishedMenu.Status == MenuStatus.finished)
            {
                if (myGame.Zustand == dcGame.tZustand.Pause)
                {
                    // While paused, P, Escape, touch back or gamepad back resume play. These keys
                    // are read through the menu key check.
                    if (dcXnaGameBase.myInput.KeyReleasedMenu(Keys.P) || dcXnaGameBase.myInput.KeyReleasedMenu(Keys.Escape) || dcXnaGameBase.myInput.BackTouchPressed() || dcXnaGameBase.myInput.BackGamePadPressed())
                    {
                        EndPause();
                    }
                }
                else if (myGame.Zustand == dcGame.tZustand.normal)
                {
                    // During play the same keys pause, read through the game key check. A gamepad
                    // that was connected at start or resume and has now dropped out also pauses.
                    if (dcXnaGameBase.myInput.KeyReleasedGame(Keys.P) || dcXnaGameBase.myInput.KeyReleasedGame(Keys.Escape) || dcXnaGameBase.myInput.BackTouchPressed() || dcXnaGameBase.myInput.BackGamePadPressed() || (this.gamepadConnected && !dcXnaGameBase.myInput.PlayerStillConnected(1)) || (this.gamepadConnected && dcXnaGameBase.myInput.Is2PlayerGame && !dcXnaGameBase.myInput.PlayerStillConnected(2)))
                    {
                        StartPause();
                    }
                }
            }

            // The game is stepped on every Update, also while paused; what a step does depends on
            // the game's own state.
            myGame.GameLoop();

            // With mobile timing, a second step runs in the same Update when Count8 is 1, 3 or 6,
            // so those frames move the game on twice.
            if (dcXnaGameBase.mySystemSettings.MobileTiming)
            {
                if (myGame.Count8 == 1 || myGame.Count8 == 3 || myGame.Count8 == 6)
                {
                    myGame.GameLoop();
                }
            }

            // The score text is refreshed here. Its position does not depend on the text, so
            // nothing else is recomputed.
            if (this.oldScore != myGame.MyMap.Score)
            {
                scoreStr = myGame.MyMap.Score.ToString();
            }

            if (this.oldEmerald != myGame.MyMap.Emeralds)
            {
                oldEmerald = myGame.MyMap.Emeralds;
                emeraldStr = myGame.MyMap.Emeralds.ToString();

                // The emerald value is right-aligned. With a width of 1280, a margin of 10 and
                // "42" at block size 16, x = 1280 - 10 - 32 = 1238.
                EmeraldX2_classic = dcXnaGameBase.width - dcXnaScaler.Factor10 - emeraldStr.Length * dcXnaScaler.ClassicFontSize;
                EmeraldPos2.X = dcXnaGameBase.width - dcXnaScaler.Factor10 - (int)dcXnaGameBase.myGfx.MeasureString(emeraldStr, dcXnaGfx.FontSize.big).X;
            }

            if (this.oldTime != myGame.MyMap.Time)
            {
                oldTime = myGame.MyMap.Time;
                timeStr = dcXnaGameBase.myHelper.FormatTime(myGame.MyMap.Time);

                // The time value is centred. A width of 1280 and a measured text width of 100 give
                // x = 590.
                TimeX2_classic = (dcXnaGameBase.width - timeStr.Length * dcXnaScaler.ClassicFontSize) / 2;
                TimePos2.X = (dcXnaGameBase.width - (int)dcXnaGameBase.myGfx.MeasureString(timeStr, dcXnaGfx.FontSize.big).X) / 2;
            }

            base.Update(background);
        }
        /// <summary>
        /// Updates a menu only if it exists and is not finished.
        /// </summary>
        void UpdateMenu1(dcMenu menu)
        {
            if (menu != null && menu.Status != MenuStatus.finished)
            {
                menu.Update(false);
            }
        }

        /// <summary>
        /// Renders the scene, then draws it into this menu's target: rotated during turn states,
        /// cropped to the zoomed view otherwise. It then draws the text, the item counts and the
        /// open overlays in one shared sprite batch.
        /// </summary>
        internal override void Draw(bool background, bool doHighlight)
        {
            // Each overlay renders first, so its Texture is ready when DrawMenu2 places it below.
            DrawMenu1(PlayPauseMenu.myPlayPauseMenu);
            DrawMenu1(PlayFinishedMenu.myPlayFinishedMenu);
            DrawMenu1(SettingsMenu.mySettingsMenu);

            // Renders both players' views of the map and returns the scene texture used by every
            // draw below.
            Texture2D current = dcXnaGameBase.myGfx.DrawAll(myGame.MyPlayer, myGame.MyMap, myGame.Count8);

            // Set after DrawAll, so everything below lands in this menu's target.
            graphicsDevice.SetRenderTarget(fRenderTarget);

            // In the fade and end states the target is cleared to the current fade colour, and the
            // scene is drawn on top of it.
            switch (myGame.Zustand)
            {
                case dcGame.tZustand.Gewonnen:
                case dcGame.tZustand.Verloren:
                case dcGame.tZustand.WhiteIn:
                case dcGame.tZustand.WhiteOnly:
                case dcGame.tZustand.WhiteOut:
                case dcGame.tZustand.BlackDelay:
                    graphicsDevice.Clear(dcXnaGameBase.myGfx.GetCurrentFadeWhiteColor());
                    break;
            }

            dcXnaGameBase.spriteBatch.Begin();

            switch (myGame.Zustand)
            {
                // The angle grows with how far WhichColor has moved past GetMaxNormWhichColor. A
                // difference of 16 gives -16 / 64 × π = -π/4.
                case dcGame.tZustand.StartTurnLeft:
                    {
                        float myCurrentFloat = -((dcXnaGameBase.myGfx.WhichColor - dcXnaGameBase.myGfx.GetMaxNormWhichColor()) / 64f) * (float)Math.PI;

                        if (myGame.SingleMode)
                        {
                            dcXnaGameBase.spriteBatch.Draw(current, destRectRotate1, sourceRectRotate1, Color.White, myCurrentFloat, posRotate1, SpriteEffects.None, 0);
                        }
                        else
                        {
                            dcXnaGameBase.spriteBatch.Draw(current, destRectRotate2[0], sourceRectRotate2[0], Color.White, myCurrentFloat, posRotate2, SpriteEffects.None, 0);
                            dcXnaGameBase.spriteBatch.Draw(current, destRectRotate2[1], sourceRectRotate2[1], Color.White, myCurrentFloat, posRotate2, SpriteEffects.None, 0);
                        }

                        break;
                    }

                // Same as StartTurnLeft, with the sign reversed.
                case dcGame.tZustand.StartTurnRight:
                    {
                        float myCurrentFloat = ((dcXnaGameBase.myGfx.WhichColor - dcXnaGameBase.myGfx.GetMaxNormWhichColor()) / 64f) * (float)Math.PI;

                        if (myGame.SingleMode)
                        {
                            dcXnaGameBase.spriteBatch.Draw(current, destRectRotate1, sourceRectRotate1, Color.White, myCurrentFloat, posRotate1, SpriteEffects.None, 0);
                        }
                        else
                        {
                            dcXnaGameBase.spriteBatch.Draw(current, destRectRotate2[0], sourceRectRotate2[0], Color.White, myCurrentFloat, posRotate2, SpriteEffects.None, 0);
                            dcXnaGameBase.spriteBatch.Draw(current, destRectRotate2[1], sourceRectRotate2[1], Color.White, myCurrentFloat, posRotate2, SpriteEffects.None, 0);
                        }

                        break;
                    }

                // Divides by 32 instead of 64, so the same count turns twice as far; a difference
                // of 16 gives -π/2.
                case dcGame.tZustand.StartTurn180:
                    {
                        float myCurrentFloat = -((dcXnaGameBase.myGfx.WhichColor - dcXnaGameBase.myGfx.GetMaxNormWhichColor()) / 32f) * (float)Math.PI;

                        if (myGame.SingleMode)
                        {
                            dcXnaGameBase.spriteBatch.Draw(current, destRectRotate1, sourceRectRotate1, Color.White, myCurrentFloat, posRotate1, SpriteEffects.None, 0);
                        }
                        else
                        {
                            dcXnaGameBase.spriteBatch.Draw(current, destRectRotate2[0], sourceRectRotate2[0], Color.White, myCurrentFloat, posRotate2, SpriteEffects.None, 0);
                            dcXnaGameBase.spriteBatch.Draw(current, destRectRotate2[1], sourceRectRotate2[1], Color.White, myCurrentFloat, posRotate2, SpriteEffects.None, 0);
                        }

                        break;
                    }

                // Ends the turn. When WhichColor equals GetMaxWhichColor the angle is +π/4, and
                // when it is 16 below the maximum the angle is 0.
                case dcGame.tZustand.StopTurnLeft:
                    {
                        float myCurrentFloat = -((dcXnaGameBase.myGfx.GetMaxWhichColor() - dcXnaGameBase.myGfx.WhichColor) / 64f - 0.25f) * (float)Math.PI;

                        if (myGame.SingleMode)
                        {
                            dcXnaGameBase.spriteBatch.Draw(current, destRectRotate1, sourceRectRotate1, Color.White, myCurrentFloat, posRotate1, SpriteEffects.None, 0);
                        }
                        else
                        {
                            dcXnaGameBase.spriteBatch.Draw(current, destRectRotate2[0], sourceRectRotate2[0], Color.White, myCurrentFloat, posRotate2, SpriteEffects.None, 0);
                            dcXnaGameBase.spriteBatch.Draw(current, destRectRotate2[1], sourceRectRotate2[1], Color.White, myCurrentFloat, posRotate2, SpriteEffects.None, 0);
                        }

                        break;
                    }

                // Same as StopTurnLeft, with the sign reversed.
                case dcGame.tZustand.StopTurnRight:
                    {
                        float myCurrentFloat = ((dcXnaGameBase.myGfx.GetMaxWhichColor() - dcXnaGameBase.myGfx.WhichColor) / 64f - 0.25f) * (float)Math.PI;

                        if (myGame.SingleMode)
                        {
                            dcXnaGameBase.spriteBatch.Draw(current, destRectRotate1, sourceRectRotate1, Color.White, myCurrentFloat, posRotate1, SpriteEffects.None, 0);
                        }
                        else
                        {
                            dcXnaGameBase.spriteBatch.Draw(current, destRectRotate2[0], sourceRectRotate2[0], Color.White, myCurrentFloat, posRotate2, SpriteEffects.None, 0);
                            dcXnaGameBase.spriteBatch.Draw(current, destRectRotate2[1], sourceRectRotate2[1], Color.White, myCurrentFloat, posRotate2, SpriteEffects.None, 0);
                        }

                        break;
                    }

                // When WhichColor equals the maximum the angle is +π/2, and when it is 16 below
                // the maximum the angle is 0.
                case dcGame.tZustand.StopTurn180:
                    {
                        float myCurrentFloat = -((dcXnaGameBase.myGfx.GetMaxWhichColor() - dcXnaGameBase.myGfx.WhichColor) / 32f - 0.5f) * (float)Math.PI;

                        if (myGame.SingleMode)
                        {
                            dcXnaGameBase.spriteBatch.Draw(current, destRectRotate1, sourceRectRotate1, Color.White, myCurrentFloat, posRotate1, SpriteEffects.None, 0);
                        }
                        else
                        {
                            dcXnaGameBase.spriteBatch.Draw(current, destRectRotate2[0], sourceRectRotate2[0], Color.White, myCurrentFloat, posRotate2, SpriteEffects.None, 0);
                            dcXnaGameBase.spriteBatch.Draw(current, destRectRotate2[1], sourceRectRotate2[1], Color.White, myCurrentFloat, posRotate2, SpriteEffects.None, 0);
                        }

                        break;
                    }

                // Without a turn, the zoomed sourceRect is stretched over the whole target.
                default:
                    {
                        dcXnaGameBase.spriteBatch.Draw(current, destRect, sourceRect, Color.White);
                        break;
                    }
            }
            dcXnaGameBase.spriteBatch.End();


            // Tracks whether the second batch is open. The text and the overlays share one Begin
            // and one End through this flag.
            bool batchStarted = false;

            // The text and item counts are drawn unless the finished menu is visible or
            // disappearing.
            if (PlayFinishedMenu.myPlayFinishedMenu == null || PlayFinishedMenu.myPlayFinishedMenu.Status == MenuStatus.finished || PlayFinishedMenu.myPlayFinishedMenu.Status == MenuStatus.appearing)
            {
                Color fillColor, fillColor2, fillColor3, fillColor4, fillColor5, fillColor6;

                if (PlayFinishedMenu.myPlayFinishedMenu?.Status == MenuStatus.appearing)
                {
                    // While the finished menu appears, the text colours follow its StatusCounter
                    // through the fade tables.
                    fillColor = StatusColorsWhite[PlayFinishedMenu.myPlayFinishedMenu.StatusCounter];
                    fillColor2 = StatusColorsWhite2[PlayFinishedMenu.myPlayFinishedMenu.StatusCounter];
                    fillColor3 = StatusColorsYellow[PlayFinishedMenu.myPlayFinishedMenu.StatusCounter];
                    fillColor4 = StatusColorsYellow2[PlayFinishedMenu.myPlayFinishedMenu.StatusCounter];
                    fillColor5 = StatusColorsGreen[PlayFinishedMenu.myPlayFinishedMenu.StatusCounter];
                    fillColor6 = StatusColorsGreen2[PlayFinishedMenu.myPlayFinishedMenu.StatusCounter];
                }
                else
                {
                    if (myGame.Zustand == dcGame.tZustand.WhiteIn || myGame.Zustand == dcGame.tZustand.WhiteOut
                        || myGame.Zustand == dcGame.tZustand.WhiteOnly || myGame.Zustand == dcGame.tZustand.Einblenden
                        || myGame.Zustand == dcGame.tZustand.Ausblenden || myGame.Zustand == dcGame.tZustand.Gewonnen
                        || myGame.Zustand == dcGame.tZustand.Verloren || myGame.Zustand == dcGame.tZustand.BlackDelay)
                    {
                        // In fade and end states the alpha comes from fWhichColor × 8, so 16 gives
                        // 128.
                        fillColor = new Color(255, 255, 255, dcXnaGameBase.myGfx.fWhichColor * 8);
                        fillColor2 = new Color(180, 180, 180, dcXnaGameBase.myGfx.fWhichColor * 8);
                        fillColor3 = new Color(255, 255, 220, dcXnaGameBase.myGfx.fWhichColor * 8);
                        fillColor4 = new Color(180, 180, 145, dcXnaGameBase.myGfx.fWhichColor * 8);
                        fillColor5 = new Color(220, 255, 220, dcXnaGameBase.myGfx.fWhichColor * 8);
                        fillColor6 = new Color(145, 180, 145, dcXnaGameBase.myGfx.fWhichColor * 8);
                    }
                    else
                    {
                        fillColor = StatusColorWhiteFull;
                        fillColor2 = StatusColorWhite2Full;
                        fillColor3 = StatusColorYellowFull;
                        fillColor4 = StatusColorYellow2Full;
                        fillColor5 = StatusColorGreenFull;
                        fillColor6 = StatusColorGreen2Full;
                    }
                }

                // The fade blend state lets the alpha in these colours fade the text.
                dcXnaGameBase.spriteBatch.Begin(SpriteSortMode.Deferred, dcXnaGameBase.fadeBlendState);
                batchStarted = true;

                // The block style draws everything in fillColor. The font style pairs a darker
                // caption with a lighter value for each field.
                if (dcXnaGameBase.myPrefs.ClassicScoreText)
                {
                    dcXnaGameBase.myGfx.DrawTextBlocks(dcXnaGameBase.myGfx.ScoreTxt, ScoreX1_classic, ScoreY1_classic, true, dcXnaScaler.ClassicFontSize, fillColor);
                    dcXnaGameBase.myGfx.DrawTextBlocks(scoreStr, ScoreX2_classic, ScoreY2_classic, false, dcXnaScaler.ClassicFontSize, fillColor);

                    dcXnaGameBase.myGfx.DrawTextBlocks(dcXnaGameBase.myGfx.EmeraldsTxt, EmeraldX1_classic, EmeraldY1_classic, true, dcXnaScaler.ClassicFontSize, fillColor);
                    dcXnaGameBase.myGfx.DrawTextBlocks(emeraldStr, EmeraldX2_classic, EmeraldY2_classic, false, dcXnaScaler.ClassicFontSize, fillColor);

                    dcXnaGameBase.myGfx.DrawTextBlocks(dcXnaGameBase.myGfx.TimeTxt, TimeX1_classic, TimeY1_classic, true, dcXnaScaler.ClassicFontSize, fillColor);
                    dcXnaGameBase.myGfx.DrawTextBlocks(timeStr, TimeX2_classic, TimeY2_classic, false, dcXnaScaler.ClassicFontSize, fillColor);
                }
                else
                {
                    dcXnaGameBase.spriteBatch.DrawString(dcXnaGameBase.myGfx.fFontBig, dcXnaGameBase.myGfx.ScoreTxt, ScorePos, fillColor4);
                    dcXnaGameBase.spriteBatch.DrawString(dcXnaGameBase.myGfx.fFontBig, scoreStr, ScorePos2, fillColor3);

                    dcXnaGameBase.spriteBatch.DrawString(dcXnaGameBase.myGfx.fFontBig, dcXnaGameBase.myGfx.EmeraldsTxt, EmeraldPos, fillColor6);
                    dcXnaGameBase.spriteBatch.DrawString(dcXnaGameBase.myGfx.fFontBig, emeraldStr, EmeraldPos2, fillColor5);

                    dcXnaGameBase.spriteBatch.DrawString(dcXnaGameBase.myGfx.fFontBig, dcXnaGameBase.myGfx.TimeTxt, TimePos, fillColor2);
                    dcXnaGameBase.spriteBatch.DrawString(dcXnaGameBase.myGfx.fFontBig, timeStr, TimePos2, fillColor);
                }

                // One player uses the single-screen item positions. Otherwise both players are
                // drawn with their own per-player positions.
                if (myGame.MyPlayer.Length == 1)
                {
                    dcXnaGameBase.myGfx.DrawItems(myGame.MyPlayer[0], fillColor, false, 0);

                    if (myGame.MyPlayer[0].DynamitDraw)
                    {
                        if (dcXnaGameBase.myPrefs.ClassicScoreText)
                        {
                            dcXnaGameBase.myGfx.DrawTextBlocks(myGame.MyPlayer[0].PlayerDynamite.ToString(), (int)dcXnaGameBase.myGfx.DynamiteTxt1.X, (int)dcXnaGameBase.myGfx.DynamiteTxt1.Y, false, dcXnaScaler.ClassicFontSize, fillColor);
                        }
                        else
                        {
                            dcXnaGameBase.myGfx.DrawTextOutline(myGame.MyPlayer[0].PlayerDynamite.ToString(), dcXnaGameBase.myGfx.DynamiteTxt1, fillColor, dcXnaGfx.FontSize.small);
                        }
                    }

                    if (myGame.MyPlayer[0].HammerDraw)
                    {
                        if (dcXnaGameBase.myPrefs.ClassicScoreText)
                        {
                            dcXnaGameBase.myGfx.DrawTextBlocks(myGame.MyPlayer[0].PlayHammer.ToString(), (int)dcXnaGameBase.myGfx.HammerTxt1.X, (int)dcXnaGameBase.myGfx.HammerTxt1.Y, false, dcXnaScaler.ClassicFontSize, fillColor);
                        }
                        else
                        {
                            dcXnaGameBase.myGfx.DrawTextOutline(myGame.MyPlayer[0].PlayHammer.ToString(), dcXnaGameBase.myGfx.HammerTxt1, fillColor, dcXnaGfx.FontSize.small);
                        }
                    }

                    // The white key count is drawn only below 9999.
                    if (myGame.MyPlayer[0].PlayerWhiteKeyDraw && myGame.MyPlayer[0].PlayerWhiteKey < 9999)
                    {
                        if (dcXnaGameBase.myPrefs.ClassicScoreText)
                        {
                            dcXnaGameBase.myGfx.DrawTextBlocks(myGame.MyPlayer[0].PlayerWhiteKey.ToString(), (int)dcXnaGameBase.myGfx.KeyWhiteTxt1.X, (int)dcXnaGameBase.myGfx.KeyWhiteTxt1.Y, false, dcXnaScaler.ClassicFontSize, fillColor);
                        }
                        else
                        {
                            dcXnaGameBase.myGfx.DrawTextOutline(myGame.MyPlayer[0].PlayerWhiteKey.ToString(), dcXnaGameBase.myGfx.KeyWhiteTxt1, fillColor, dcXnaGfx.FontSize.small);
                        }
                    }
                    dcXnaGameBase.myGfx.DrawAdditionalStuff(myGame.MyPlayer[0]);
                }
                else
                {
                    for (int i = 0; i <= 1; i++)
                    {
                        dcXnaGameBase.myGfx.DrawItems(myGame.MyPlayer[i], fillColor, true, i);

                        if (myGame.MyPlayer[i].DynamitDraw)
                        {
                            if (dcXnaGameBase.myPrefs.ClassicScoreText)
                            {
                                dcXnaGameBase.myGfx.DrawTextBlocks(myGame.MyPlayer[i].PlayerDynamite.ToString(), (int)dcXnaGameBase.myGfx.DynamiteTxt2[i].X, (int)dcXnaGameBase.myGfx.DynamiteTxt2[i].Y, false, dcXnaScaler.ClassicFontSize, fillColor);
                            }
                            else
                            {
                                dcXnaGameBase.myGfx.DrawTextOutline(myGame.MyPlayer[i].PlayerDynamite.ToString(), dcXnaGameBase.myGfx.DynamiteTxt2[i], fillColor, dcXnaGfx.FontSize.small);
                            }
                        }

                        if (myGame.MyPlayer[i].HammerDraw)
                        {
                            if (dcXnaGameBase.myPrefs.ClassicScoreText)
                            {
                                dcXnaGameBase.myGfx.DrawTextBlocks(myGame.MyPlayer[i].PlayHammer.ToString(), (int)dcXnaGameBase.myGfx.HammerTxt2[i].X, (int)dcXnaGameBase.myGfx.HammerTxt2[i].Y, false, dcXnaScaler.ClassicFontSize, fillColor);
                            }
                            else
                            {
                                dcXnaGameBase.myGfx.DrawTextOutline(myGame.MyPlayer[i].PlayHammer.ToString(), dcXnaGameBase.myGfx.HammerTxt2[i], fillColor, dcXnaGfx.FontSize.small);
                            }
                        }

                        if (myGame.MyPlayer[i].PlayerWhiteKeyDraw && myGame.MyPlayer[i].PlayerWhiteKey < 9999)
                        {
                            if (dcXnaGameBase.myPrefs.ClassicScoreText)
                            {
                                dcXnaGameBase.myGfx.DrawTextBlocks(myGame.MyPlayer[i].PlayerWhiteKey.ToString(), (int)dcXnaGameBase.myGfx.KeyWhiteTxt2[i].X, (int)dcXnaGameBase.myGfx.KeyWhiteTxt2[i].Y, false, dcXnaScaler.ClassicFontSize, fillColor);
                            }
                            else
                            {
                                dcXnaGameBase.myGfx.DrawTextOutline(myGame.MyPlayer[i].PlayerWhiteKey.ToString(), dcXnaGameBase.myGfx.KeyWhiteTxt2[i], fillColor, dcXnaGfx.FontSize.small);
                            }
                        }
                        dcXnaGameBase.myGfx.DrawAdditionalStuff(myGame.MyPlayer[i]);
                    }
                }
            }

            // The pause menu is placed at its own LeftOffset and the settings overlay at half the
            // pause menu width. Click uses the same offsets.
            DrawMenu2(PlayPauseMenu.myPlayPauseMenu, PlayPauseMenu.myPlayPauseMenu.LeftOffset, 0, ref batchStarted);
            DrawMenu2(PlayFinishedMenu.myPlayFinishedMenu, FinishX, FinishY, ref batchStarted);
            DrawMenu2(SettingsMenu.mySettingsMenu, PlayPauseMenu.menuWidthDiv2int, 0, ref batchStarted);

            // End is called only if the text or an overlay opened the batch.
            if (batchStarted)
            {
                dcXnaGameBase.spriteBatch.End();
            }
        }

        /// <summary>
        /// Lets a menu render its own texture if it exists and is not finished.
        /// </summary>
        void DrawMenu1(dcMenu menu)
        {
            if (menu != null && menu.Status != MenuStatus.finished)
            {
                menu.Draw(false, dcXnaGameBase.doKeyboardMenu);
            }
        }

        /// <summary>
        /// Places a menu's texture at (x, y) with a fade tint and opens the shared batch if nobody
        /// has yet. A disappearing menu uses StatusColorsWhite[StatusCounter]. An appearing one
        /// reads the table backwards, so a counter of 0 gives index 15, which means the table has
        /// to hold at least 16 entries.
        /// </summary>
        void DrawMenu2(dcMenu menu, int x, int y, ref bool batchStarted)
        {
            if (menu != null && menu.Status != MenuStatus.finished)
            {
                Color myColor;

                if (menu.Status == MenuStatus.disappearing)
                {
                    myColor = StatusColorsWhite[menu.StatusCounter];
                }
                else if (menu.Status == MenuStatus.appearing)
                {
                    myColor = StatusColorsWhite[15 - menu.StatusCounter];
                }
                else
                {
                    myColor = Color.White;
                }

                if (!batchStarted)
                {
                    dcXnaGameBase.spriteBatch.Begin(SpriteSortMode.Deferred, dcXnaGameBase.fadeBlendState);
                    batchStarted = true;
                }

                dcXnaGameBase.spriteBatch.Draw(menu.Texture, new Rectangle(x, y, menu.Texture.Width, menu.Texture.Height), myColor);
            }
        }

        protected override void DrawMenuBefore(bool background)
        {
        }

        protected override void DrawMenuAfter(bool background)
        {
        }

        /// <summary>
        /// StartFinish runs first so the finished menu exists before RefreshWon fills it. OnWon is
        /// raised last.
        /// </summary>
        void myGame_OnGameWon()
        {
            StartFinish();
            PlayFinishedMenu.myPlayFinishedMenu.RefreshWon(myGame, myLevel);
            OnWon(this, dcEvent.withoutTouch);
        }

        /// <summary>
        /// Opens the finished menu and shows the loss; no event is raised.
        /// </summary>
        void myGame_OnGameLost()
        {
            StartFinish();
            PlayFinishedMenu.myPlayFinishedMenu.RefreshLost(myGame, myLevel);
        }

        /// <summary>
        /// Runs only when a restart or a level change was asked for. The level is reloaded, and
        /// Einblenden starts the fade-in after ReInit has reset the game.
        /// </summary>
        void myGame_OnGameEnd()
        {
            if (doRestart)
            {
                originalLevel = nextLevel;
                ReInit();
                myGame.Zustand = dcGame.tZustand.Einblenden;
            }
        }

        /// <summary>
        /// Every id counts as handled; this menu itself has no controls.
        /// </summary>
        internal override bool ClickId(int id, object tag)
        {
            return true;
        }

        /// <summary>
        /// Passes the click on with each menu's drawing offset taken off, so each menu gets its own
        /// local coordinates.
        /// </summary>
        internal override void Click(int x, int y)
        {
            Click1(x, y, PlayPauseMenu.myPlayPauseMenu, PlayPauseMenu.myPlayPauseMenu.LeftOffset, 0);
            Click1(x, y, PlayFinishedMenu.myPlayFinishedMenu, FinishX, FinishY);

            if (SettingsMenu.mySettingsMenu?.Status == MenuStatus.visible)
            {
                Click1(x, y, SettingsMenu.mySettingsMenu, PlayPauseMenu.menuWidthDiv2int, 0);
                // Recomputed after each settings click, so any change to the zoom preferences
                // shows at once.
                CalcSourceRect();
            }
        }

        /// <summary>
        /// Only a fully visible menu receives clicks.
        /// </summary>
        internal void Click1(int x, int y, dcMenu menu, int dx, int dy)
        {
            if (menu?.Status == MenuStatus.visible)
            {
                menu.Click(x - dx, y - dy);
            }
        }

        internal override void Drag(int x, int y, int deltax, int deltay)
        {
        }

        internal override void DragEnd(int x, int y, int deltax, int deltay)
        {
        }

        internal override void Scroll(int x, int y, int delta)
        {
        }

        /// <summary>
        /// Up and down reach the settings overlay or the pause menu, and only while the game is
        /// paused.
        /// </summary>
        internal override void KeyMenuUp()
        {
            if (myGame.Zustand == dcGame.tZustand.Pause)
            {
                if (SettingsMenu.mySettingsMenu?.Status == MenuStatus.visible)
                {
                    SettingsMenu.mySettingsMenu.KeyMenuUp();
                }
                else
                {
                    PlayPauseMenu.myPlayPauseMenu.KeyMenuUp();
                }
            }
        }

        internal override void KeyMenuDown()
        {
            if (myGame.Zustand == dcGame.tZustand.Pause)
            {
                if (SettingsMenu.mySettingsMenu?.Status == MenuStatus.visible)
                {
                    SettingsMenu.mySettingsMenu.KeyMenuDown();
                }
                else
                {
                    PlayPauseMenu.myPlayPauseMenu.KeyMenuDown();
                }
            }
        }

        /// <summary>
        /// Left and right go to the settings overlay if it is visible, otherwise to the finished
        /// menu while it shows. The pause menu gets none.
        /// </summary>
        internal override void KeyMenuLeft()
        {
            if (SettingsMenu.mySettingsMenu?.Status == MenuStatus.visible)
            {
                SettingsMenu.mySettingsMenu.KeyMenuLeft();
            }
            else if (PlayFinishedMenu.myPlayFinishedMenu.Status != MenuStatus.finished)
            {
                PlayFinishedMenu.myPlayFinishedMenu.KeyMenuLeft();
            }
        }

        internal override void KeyMenuRight()
        {
            if (SettingsMenu.mySettingsMenu?.Status == MenuStatus.visible)
            {
                SettingsMenu.mySettingsMenu.KeyMenuRight();
            }
            else if (PlayFinishedMenu.myPlayFinishedMenu.Status != MenuStatus.finished)
            {
                PlayFinishedMenu.myPlayFinishedMenu.KeyMenuRight();
            }
        }

        /// <summary>
        /// The finished-menu check is separate from the pause branch, so when the game is paused
        /// and the finished menu is not finished, both menus receive the select.
        /// </summary>
        internal override void KeyMenuSelect()
        {
            if (myGame.Zustand == dcGame.tZustand.Pause)
            {
                if (SettingsMenu.mySettingsMenu?.Status == MenuStatus.visible)
                {
                    SettingsMenu.mySettingsMenu.KeyMenuSelect();
                }
                else
                {
                    PlayPauseMenu.myPlayPauseMenu.KeyMenuSelect();
                }
            }

            if (PlayFinishedMenu.myPlayFinishedMenu.Status != MenuStatus.finished)
            {
                PlayFinishedMenu.myPlayFinishedMenu.KeyMenuSelect();
            }
        }

        /// <summary>
        /// Only clears the focused control.
        /// </summary>
        internal override void Activate(dcMenu parentMenu)
        {
            ActiveControl = null;
        }

        /// <summary>
        /// Clears the static game and level along with this instance's levels, so the next PlayMenu
        /// builds a new game with its own subscriptions.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PlayMenu.myGame = null;
                PlayMenu.myLevel = null;
                this.originalLevel = null;
                this.nextLevel = null;
            }

            base.Dispose(disposing);
        }
    }
}
