/*
 * Sets up the Android build of the game on top of dcXnaGameBase: the constructor keeps the asset
 * manager and configures a full-screen, landscape-only graphics device, and LoadContent fills the
 * base class's service fields with Android or phone implementations. Preferences and progress load
 * first, collections are then read from the assets and handed to progress, and touch layout and
 * safe areas are derived before the base LoadContent runs. Update and Draw only defer to the base
 * class; quitting kills the process.
 */
using System;
using Android.Content.Res;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DiamondCaves.gameEngine;
using System.Collections.Generic;

namespace dc5Droid
{
    internal class dc5Android : dcXnaGameBase
    {
        readonly AssetManager myAssetManager;

        public dc5Android(AssetManager assetManager)
        {
            Instance = this;
            myAssetManager = assetManager;
            graphics = new GraphicsDeviceManager(this);
#pragma warning disable CS0618 // Typ oder Element ist veraltet.
            // Only the two landscape orientations are allowed, so the device never rotates into
            // portrait.
            graphics.SupportedOrientations = DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight;
#pragma warning restore CS0618 // Typ oder Element ist veraltet.
            Content.RootDirectory = "Content";

            graphics.IsFullScreen = true;
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void LoadContent()
        {
            myHelper = new dcHelperAndroid();
            myLeaderboard = new dcLeaderboardAndroid();
            myTransactions = new dcTransactionsPhone();
            spriteBatch = new SpriteBatch(GraphicsDevice);
            myPrefs = new dcPrefsAndroid();
            myPrefs.Load();
            myPrefs.FastExit = true;
            myLocalizer = new dcLocalizerAndroid();
            myGfx = new dcGfxPhone(spriteBatch, GraphicsDevice, graphics, false);
            mySound = new dcXnaSoundEffect(1);
            myMusic = new dcXnaMusic();
            myInput = new dcXnaInput(true, false, false, true);
            dcHashItem.md5 = new dcMd5Android();
            mySystemSettings = new dcSystemSettingsPhone();
            myLogger = new dcLoggerPhone();
            myLogger.Init();
            myProgress = new dcProgressAndroid("progress.xml");
            myProgress.Load();
            if (mySystemSettings.BuyLevelgroups)
            {
                // The cast holds because myProgress was just created as dcProgressAndroid.
                myTransactions.OnCollectionChecked += ((dcProgressAndroid)myProgress).SaveTransactionState;
            }
            // Collections are read through the asset manager passed to the constructor.
            myCollections = dcCollectionAndroid.GetCollections(true, myAssetManager);
            myOwnCollections = new List<dcCollection>();
            myWorkshopCollections = new List<dcCollection>();
            myProgress.Init(myCollections);
            // Uses the preferences loaded earlier; a TouchCrossPosX of 70 passes true, 30 passes
            // false.
            myInput.InitTouchArea(myPrefs.TouchCrossPosX > 50);
            // Half the size difference, one margin per side: a 2400-wide display with a 2200-wide
            // viewport gives 100.
            mySystemSettings.SafeAreaHorizontal = Math.Abs(GraphicsDevice.DisplayMode.Width - GraphicsDevice.Viewport.Width) / 2;
            mySystemSettings.SafeAreaVertical = Math.Abs(GraphicsDevice.DisplayMode.Height - GraphicsDevice.Viewport.Height) / 2;

            base.LoadContent();
        }

        protected override void UnloadContent()
        {
        }

        protected override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
        }

        protected override void DoQuit()
        {
            // Kills the app's own process by its process id.
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
        }
    }
}
