/*
 * Abstract game host that keeps the shared services, collection lists and menu state in static
 * fields and runs a two-slot menu system: myCurrentMenu is the menu being shown or sliding in,
 * myPreviousMenu the one sliding out. LoadContent measures the display, subscribes input events
 * that are forwarded to the current menu, and starts a helper thread that builds the blend state,
 * loads graphics and audio, creates the main menu and wires leaderboard and purchase callbacks.
 * Navigation handlers create each menu once, set its slide directions and call ActivateMenu.
 * Update and Draw stay idle until fadeBlendState exists, then advance both menus and draw their
 * textures with fade alphas.
 */
using System.Collections.Generic;
using System;
using System.Collections.Concurrent;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using DiamondCaves.menu;
using DiamondCaves.menu.menuHelper;

namespace DiamondCaves.gameEngine
{
    internal abstract class dcXnaGameBase : Game
    {
        internal const int version1 = 5;
        internal const int version2 = 0;
        /// <summary>
        /// version3 is also used as a value elsewhere in this class: it is passed as an argument to
        /// every GetScoreFullList and GetScoreLvlList request and as the sleep length between
        /// retries in GetCollectionByGuid, so changing it changes those calls too.
        /// </summary>
        internal const int version3 = 10;
        /// <summary>
        /// Link opened through myHelper.CallUrl by both the main menu and the info menu link
        /// buttons; both handlers read this one constant.
        /// </summary>
        internal const string facebook_url = "https://www.facebook.com/examplegamepage";

        /// <summary>
        /// Cache from collection ID to collection, filled by GetCollectionByGuid after a linear
        /// search over the two collection lists finds a match; this class only adds to it with
        /// TryAdd and never removes entries.
        /// </summary>
        internal static ConcurrentDictionary<Guid,dcCollection> myColDic=new ConcurrentDictionary<Guid, dcCollection>();

        /// <summary>
        /// Read by the doKeyboardMenu setter to flip IsMouseVisible, so it must be assigned before
        /// keyboard mode can change while the window is fullscreen.
        /// </summary>
        internal static dcXnaGameBase Instance = null;
        internal static GraphicsDeviceManager graphics;
        internal static SpriteBatch spriteBatch;
        /// <summary>
        /// myCollections and myWorkshopCollections are walked in that order by
        /// InitCollectionListMenu, GetProgressList and GetCollectionByGuid, and both are handed to
        /// the leaderboard after authentication; they must be non-null before the collection list
        /// menu or those callbacks run.
        /// </summary>
        internal static List<dcCollection> myCollections = null;
        internal static List<dcCollection> myWorkshopCollections = null;
        internal static List<dcCollection> myOwnCollections = null;
        /// <summary>
        /// The service fields from here down are dereferenced without null checks from LoadContent
        /// onward, so they must be assigned before the framework calls LoadContent; myRandom is the
        /// one exception, created in LoadContent2 when still null.
        /// </summary>
        internal static dcProgress myProgress = null;
        internal static dcXnaGfx myGfx = null;
        internal static dcXnaSound mySound = null;
        internal static dcMusic myMusic = null;
        internal static dcXnaInput myInput = null;
        internal static dcXnaPrefs myPrefs = null;
        internal static dcHelper myHelper = null;
        internal static dcLeaderboard myLeaderboard = null;
        internal static dcTransactions myTransactions = null;
        internal static dcLogger myLogger = null;
        internal static dcLocalizer myLocalizer = null;
        internal static dcXnaSystemSettings mySystemSettings;
        internal static dcXnaRandom myRandom;

        internal static bool forceWindow = false;
        /// <summary>
        /// forceResetStats and logErrors are passed into the MainMenu constructor each time the
        /// main menu is rebuilt; logErrors additionally decides whether LogText writes anything.
        /// </summary>
        internal static bool forceResetStats = false;
        internal static bool logErrors = false;

        /// <summary>
        /// When non-null, the game boots straight into PlayMenu for this level: the logo menu, main
        /// menu, leaderboard callbacks and login are skipped, the frame loop uses a variable time
        /// step, and finishing the level quits the game.
        /// </summary>
        protected dcLevel directLvl;

        /// <summary>
        /// ActivateMenu moves the current menu into myPreviousMenu; Update keeps updating the
        /// previous menu until its Status reaches finished, then drops it, and Draw renders it
        /// underneath the current one during the transition.
        /// </summary>
        internal static dcMenu myCurrentMenu = null;
        internal static dcMenu myPreviousMenu = null;

        internal static bool isKeyboardPresent = false;
        internal static bool isMousePresent = false;
        internal static bool isTouchPresent = false;
        /// <summary>
        /// Switching on keyboard navigation hides the mouse cursor in fullscreen and switching it
        /// off shows it again; the setter does nothing when the value is unchanged, so repeated
        /// clicks don't touch IsMouseVisible. Draw passes the flag to the current menu, presumably
        /// to show a keyboard highlight.
        /// </summary>
        internal static bool doKeyboardMenu
        {
            get
            {
                return _doKeyboardMenu;
            }
            set
            {
                if(value != _doKeyboardMenu)
                {
                    _doKeyboardMenu = value;
                    if (graphics.IsFullScreen)
                    {
                        Instance.IsMouseVisible = !value;
                    }
                }
            }
        }
        /// <summary>
        /// Backing store for doKeyboardMenu; it starts false, so the first select key press only
        /// turns keyboard mode on.
        /// </summary>
        private static bool _doKeyboardMenu = false;
        /// <summary>
        /// Set by the helper thread as the last step of LoadContent2; until then Draw takes the
        /// short path that renders only the current (logo) menu without logo overlay or previous
        /// menu.
        /// </summary>
        internal static bool loadingFinished = false;

        /// <summary>
        /// Last activation state seen by Update; Update compares it with Game.IsActive each frame
        /// and calls the lost or back handler once per change, and those handlers write it back.
        /// </summary>
        internal static bool isActive;
        /// <summary>
        /// Remembers whether music was playing when the window was deactivated, so reactivation
        /// only fades music back in if it had been playing, and then clears the flag.
        /// </summary>
        internal static bool wasPlaying = false;

        internal static bool edit_Extra_Dynamite = false;
        internal static bool edit_Extra_Hammer = false;
        internal static bool edit_Extra_Time = false;
        internal static bool edit_Extra_Forcefield = false;

        /// <summary>
        /// Besides being the blend state for the final sprite pass, a non-null value is the signal
        /// that the helper thread has got past LoadContent1; Update and Draw skip all menu work
        /// while it is null.
        /// </summary>
        internal static BlendState fadeBlendState;

        /// <summary>
        /// Display size and its halves and quarters, set in LoadContent from myGfx and again in
        /// NewScreenResolution from the preferences; integer division truncates, e.g. width 1366
        /// gives widthDiv2 683 and widthDiv4 341.
        /// </summary>
        internal static int width;
        internal static int widthDiv2;
        internal static int widthDiv4;
        internal static int height;
        internal static int heightDiv2;
        internal static int heightDiv4;

        /// <summary>
        /// isActive starts true, so if the window is already inactive on the first Update the lost
        /// handler runs once and pauses music.
        /// </summary>
        internal dcXnaGameBase()
        {
            directLvl = null;
            isActive = true;
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Writes only when logErrors is true; myLogger is then dereferenced without a check, so it
        /// must exist whenever logging is enabled.
        /// </summary>
        internal static void LogText(String txt)
        {
            if (logErrors == true)
            {
                myLogger.LogText(txt);
            }
        }

        protected override void LoadContent()
        {
            base.LoadContent();
            // Dimensions are taken from the graphics service here and later overwritten from
            // preferences by NewScreenResolution.
            dcXnaGameBase.width = myGfx.GetDisplayWidth();
            dcXnaGameBase.widthDiv2 = dcXnaGameBase.width / 2;
            dcXnaGameBase.widthDiv4 = dcXnaGameBase.width / 4;

            dcXnaGameBase.height = myGfx.GetDisplayHeight();
            dcXnaGameBase.heightDiv2 = dcXnaGameBase.height / 2;
            dcXnaGameBase.heightDiv4 = dcXnaGameBase.height / 4;

            // myInput.Init runs before the subscriptions below; each input event is routed to a
            // handler that forwards it to whatever myCurrentMenu is at the time the event fires.
            myInput.Init();
            myInput.OnMouseClick += new dcXnaInput.MouseClick(myInputMouse_OnMouseClick);
            myInput.OnMouseScroll += new dcXnaInput.MouseScroll(myInputMouse_OnMouseScroll);
            myInput.OnMouseDrag += new dcXnaInput.MouseDrag(MyInputMouse_OnMouseDrag);
            myInput.OnMouseDragEnd += new dcXnaInput.MouseDrag(MyInputMouse_OnMouseDragEnd);
            myInput.OnTouchPressedMenu += new dcXnaInput.TouchPressed(myInputTouch_OnTouchPressedMenu);
            myInput.OnTouchMovedMenu += new dcXnaInput.TouchMoved(myInputTouch_OnTouchMovedMenu);
            myInput.OnTouchDrag += new dcXnaInput.TouchDrag(myInputTouch_OnTouchDrag);
            myInput.OnTouchDragEnd += new dcXnaInput.TouchDrag(myInputTouch_OnTouchDragEnd);
            myInput.OnKeyMenuUp += new dcXnaInput.KeyMenuEvent(MyInput_OnKeyMenuUp);
            myInput.OnKeyMenuDown += new dcXnaInput.KeyMenuEvent(MyInput_OnKeyMenuDown);
            myInput.OnKeyMenuLeft += new dcXnaInput.KeyMenuEvent(MyInput_OnKeyMenuLeft);
            myInput.OnKeyMenuRight += new dcXnaInput.KeyMenuEvent(MyInput_OnKeyMenuRight);
            myInput.OnKeyMenuSelect += new dcXnaInput.KeyMenuEvent(MyInput_OnKeyMenuSelect);
            myInput.OnBackButton += new dcInput.BackButtonPressed(myInput_OnBackButton);

            // Without a direct level the logo menu becomes the current menu and a fixed time step
            // is used; the logo's content is loaded here on the calling thread before the helper
            // thread starts building the main menu.
            if (directLvl == null)
            {
                myGfx.SetFixedTimeStep(true);
                myCurrentMenu = new dpLogo(GraphicsDevice);
                ((dpLogo)myCurrentMenu).LoadContent(base.Content);
            }
            else
            {
                // A direct level uses a variable time step, the same setting InitPlayMenu applies
                // before normal play.
                myGfx.SetFixedTimeStep(false);
            }

            // Zoom offsets are calculated after the display size is known and before the helper
            // thread starts loading graphics.
            myPrefs.CalcZoomOffsetDiv();

            // Remaining loading continues on a helper thread so the logo menu can be updated and
            // drawn meanwhile; Update and Draw wait for fadeBlendState before touching menus.
            StartContentThread();
        }


        /// <summary>
        /// The first select press while in pointer mode only enables keyboard mode and does not
        /// trigger the highlighted item; later presses are forwarded to the current menu.
        /// </summary>
        private void MyInput_OnKeyMenuSelect()
        {
            if (doKeyboardMenu == true)
            {
                myCurrentMenu?.KeyMenuSelect();
            }
            else
            {
                doKeyboardMenu = true;
            }
        }

        /// <summary>
        /// Direction keys are ignored until keyboard mode is on, and a mouse click or touch press
        /// turns it off again, so only select can start keyboard navigation.
        /// </summary>
        private void MyInput_OnKeyMenuUp()
        {
            if (doKeyboardMenu == true)
            {
                myCurrentMenu?.KeyMenuUp();
            }
        }

        private void MyInput_OnKeyMenuRight()
        {
            if (doKeyboardMenu == true)
            {
                myCurrentMenu?.KeyMenuRight();
            }
        }

        private void MyInput_OnKeyMenuLeft()
        {
            if (doKeyboardMenu == true)
            {
                myCurrentMenu?.KeyMenuLeft();
            }
        }

        private void MyInput_OnKeyMenuDown()
        {
            if (doKeyboardMenu == true)
            {
                myCurrentMenu?.KeyMenuDown();
            }
        }

        /// <summary>
        /// The hardware back button is forwarded regardless of keyboard mode; each menu raises its
        /// own OnBackButtonClick, which the handlers below map to a navigation step.
        /// </summary>
        private void myInput_OnBackButton()
        {
            myCurrentMenu?.FireBackButton();
        }

        /// <summary>
        /// Mouse wheel input goes to the current menu together with the pointer position.
        /// </summary>
        private void myInputMouse_OnMouseScroll(int x, int y, int delta)
        {
            myCurrentMenu?.Scroll(x, y, delta);
        }

        /// <summary>
        /// Any click leaves keyboard mode, which in fullscreen makes the cursor visible again,
        /// before the click is delivered.
        /// </summary>
        private void myInputMouse_OnMouseClick(int x, int y)
        {
            doKeyboardMenu = false;
            myCurrentMenu?.Click(x, y);
        }
        /// <summary>
        /// Mouse drags arrive as start and end points and are converted to start plus offset; a
        /// drag from (10,20) to (40,5) becomes Drag(10, 20, 30, -15). The drag end uses the same
        /// conversion.
        /// </summary>
        private void MyInputMouse_OnMouseDrag(int x1, int y1, int x2, int y2)
        {
            myCurrentMenu?.Drag(x1, y1, x2 - x1, y2 - y1);
        }
        private void MyInputMouse_OnMouseDragEnd(int x1, int y1, int x2, int y2)
        {
            myCurrentMenu?.DragEnd(x1, y1, x2 - x1, y2 - y1);
        }
        /// <summary>
        /// A touch press is handled like a mouse click: keyboard mode is cleared and the point is
        /// delivered as a click; the touch id is not used.
        /// </summary>
        private void myInputTouch_OnTouchPressedMenu(int x, int y, int id)
        {
            doKeyboardMenu = false;
            myCurrentMenu?.Click(x, y);
        }
        /// <summary>
        /// Touch movement scrolls every menu except the play menu, which takes its touch input
        /// through another path.
        /// </summary>
        private void myInputTouch_OnTouchMovedMenu(int x, int y, int id, int delta)
        {
            if (myCurrentMenu != PlayMenu.myPlayMenu)
                myCurrentMenu?.Scroll(x, y, delta);
        }

        /// <summary>
        /// Touch drag events already carry deltas and are passed through unchanged, again skipping
        /// the play menu.
        /// </summary>
        private void myInputTouch_OnTouchDrag(int x, int y, int deltax, int deltay)
        {
            if (myCurrentMenu != PlayMenu.myPlayMenu)
                myCurrentMenu.Drag(x, y, deltax, deltay);
        }

        private void myInputTouch_OnTouchDragEnd(int x, int y, int deltax, int deltay)
        {
            if (myCurrentMenu != PlayMenu.myPlayMenu)
                myCurrentMenu.DragEnd(x, y, deltax, deltay);
        }


        /// <summary>
        /// The thread runs ThreadMethod; nothing waits for it here, and progress is signalled
        /// through fadeBlendState and loadingFinished.
        /// </summary>
        private void StartContentThread()
        {
            myHelper.StartThread(ThreadMethod);
        }

        /// <summary>
        /// Order matters: LoadContent1 makes fadeBlendState non-null so Update and Draw start
        /// working, the main menu is built before LoadContent2 wires callbacks that refresh it, and
        /// LoadContent2 finally swaps from the logo to the main menu.
        /// </summary>
        private void ThreadMethod()
        {
            LoadContent1();
            //on load menu -->load done by logo first!
            if (directLvl == null)
            {
                // Built with first = true; NewScreenResolution later rebuilds it with false.
                InitMainMenu(true);
            }
            LoadContent2();
        }

        /// <summary>
        /// Creating the blend state is tried up to four times: count goes 0 to 3 on failures with a
        /// short sleep between tries, and success sets count to 5 to leave the loop. If every try
        /// fails the exception below stops the helper thread.
        /// </summary>
        private void LoadContent1()
        {
            int count = 0;
            while (count < 4)
            {
                try
                {
                    CreateBlendState();
                    // Setting 5 rather than 4 just ends the loop; any value of 4 or more would do.
                    count = 5;
                }
                catch
                {
                    fadeBlendState = null;
                    count++;
                    myHelper.Sleep(5);
                    LogText("CreateBlendState failed");
                }
            }
            // fadeBlendState is reset to null in each failed try, so null here means all four
            // tries failed.
            if (fadeBlendState == null)
                throw new Exception("Could not create BlendState");
            myGfx.LoadContent(base.Content);
            // Graphics content is loaded only after the blend state exists, and the colour
            // selector of the graphics service is reset to its first entry.
            myGfx.fWhichColor = 0;
        }

        /// <summary>
        /// Plain non-premultiplied alpha blending for both colour and alpha: result = source ×
        /// sourceAlpha + destination × (1 − sourceAlpha). Draw relies on this when it fades a menu
        /// texture by drawing it with Color(255, 255, 255, a); with a = 128 a white pixel over
        /// black comes out about half grey.
        /// </summary>
        private void CreateBlendState()
        {
            fadeBlendState = new BlendState
            {
                AlphaSourceBlend = Blend.SourceAlpha,
                ColorSourceBlend = Blend.SourceAlpha,
                AlphaDestinationBlend = Blend.InverseSourceAlpha,
                ColorDestinationBlend = Blend.InverseSourceAlpha,
                AlphaBlendFunction = BlendFunction.Add,
                ColorBlendFunction = BlendFunction.Add
            };
        }

        /// <summary>
        /// Second loading stage, run on the helper thread after the main menu exists. It loads
        /// audio, wires device and service callbacks, and either hands over from logo to main menu
        /// or starts the direct edit level, then sets loadingFinished.
        /// </summary>
        private void LoadContent2()
        {
            mySound.LoadContent(base.Content);
            // Sound is switched off entirely when the saved volume is 0, and the volume is applied
            // either way.
            mySound.SoundEnabled = myPrefs.SoundVolume > 0;
            mySound.SetGameVolume(myPrefs.SoundVolume);
            myMusic.LoadContent(base.Content, myPrefs.MusicVolume);
            if (myRandom == null)
            {
                myRandom = new dcXnaRandom();
            }

            // dcTester.Init runs only once per process, guarded by its initFinished flag.
            if (dcTester.initFinished == false)
            {
                dcTester.Init();
            }
            // The device-lost handler is subscribed here, after audio is loaded, because it
            // queries and fades myMusic.
            GraphicsDevice.DeviceLost += new EventHandler<EventArgs>(GraphicsDevice_DeviceLost);

            // Leaderboard and transaction callbacks are wired only in normal menu mode; in direct
            // level mode none of them are assigned and no login happens.
            if (directLvl == null)
            {
                myLeaderboard.OnAuthenticated = Authenticated;
                myLeaderboard.OnGetScoreRank = GetScoreRank;
                myLeaderboard.OnGetScoreList = GetScoreList;
                myLeaderboard.OnNewUser = NewUser;
                myLeaderboard.OnScoreSubmited = ScoreSubmitted;
                myLeaderboard.OnUserInfoChanged = UserInfoChanged;
                myLeaderboard.OnEmailPwChanged = MailPwChanged;
                myLeaderboard.OnGetProgressList = GetProgressList;
                myLeaderboard.OnGetScoreAll = GetScoreAll;
                myLeaderboard.OnGetExtras = GetExtras;
                myLeaderboard.OnSetExtras = SetExtras;
                myLeaderboard.OnLogCompleted = LogCompleted;
                myLeaderboard.OnGetFriendsList = GetFriendsList;
                myLeaderboard.OnGetFriendsOfferList = GetFriendsOfferList;
                myLeaderboard.OnGetFriendOfferCount = GetFriendOfferCount;
                myLeaderboard.OnChangeFriendName = ChangeFriendName;
                myLeaderboard.OnRemoveFriend = RemoveFriend;
                myLeaderboard.OnSearchFriends = SearchFriends;
                myTransactions.OnExtrasBought = ExtrasBought;
                myTransactions.OnCollectionBought = CollectionBought;
                myTransactions.OnGetInfo = TransactionInfo;
                // Purchase status is checked right after the callbacks are assigned, so results
                // can reach the transaction handlers.
                myTransactions.CheckCollectionsBought();

                // Init is called before the wait loop so the leaderboard can start while the logo
                // is still showing; Login happens only after the menu swap.
                myLeaderboard.Init();
                //wait for mainmenu to be loaded
                int count = 51;
                while(myCurrentMenu.Status != dcMenu.MenuStatus.visible &&  count>0)
                {
                    myHelper.Sleep(200);
                    count--;
                }

                // Same steps as ActivateMenu except that Activate is not called on the main menu.
                myPreviousMenu = myCurrentMenu;
                myPreviousMenu.Status = dcMenu.MenuStatus.disappearing;
                myCurrentMenu = MainMenu.myMainMenu;
                myCurrentMenu.Status = dcMenu.MenuStatus.appearing;
                // Login results arrive through the Authenticated and NewUser callbacks, which
                // refresh the main menu's connection display.
                myLeaderboard.Login();
            }
            else
            {
                InitEditGame();
            }
            // From the next frame on, Draw uses the full path with previous menu, logo overlay and
            // fades.
            loadingFinished = true;
        }

        /// <summary>
        /// Also called by Update with null arguments when the window loses focus, so it must not
        /// use sender or e. It pauses a running game, records whether music was playing and fades
        /// it out.
        /// </summary>
        protected void GraphicsDevice_DeviceLost(object sender, EventArgs e)
        {
            isActive = false;
            if ((PlayMenu.myPlayMenu != null) && (myCurrentMenu == PlayMenu.myPlayMenu))
            {
                PlayMenu.myPlayMenu.StartPause();
            }
            wasPlaying = myMusic.IsPlaying();
            if (wasPlaying)
            {
                myMusic.FadeOut();
            }
        }

        /// <summary>
        /// Called by Update when the window regains focus. It restores the back buffer size from
        /// preferences, re-enters fullscreen if needed, and fades music back in only if the lost
        /// handler found it playing.
        /// </summary>
        protected void GraphicsDevice_DeviceIsBack(object sender, EventArgs e)
        {
            isActive = true;
            graphics.PreferredBackBufferWidth = myPrefs.ScreenWidth;
            graphics.PreferredBackBufferHeight = myPrefs.ScreenHeight;
            // The two toggles leave IsFullScreen as it was while passing once through windowed
            // mode, which re-applies fullscreen at the preferred size set above.
            if (graphics.IsFullScreen)
            {
                graphics.ToggleFullScreen();
                graphics.ToggleFullScreen();
            }
            if (wasPlaying)
            {
                wasPlaying = false;
                myMusic.FadeIn();
            }
        }

        /// <summary>
        /// directly goes to edit mode
        /// </summary>
        protected void InitEditGame()
        {
            // The play menu is created with its second argument true in this mode, and the level
            // is started with English regardless of the saved language.
            PlayMenu.myPlayMenu = new PlayMenu(GraphicsDevice, true);
            // Finishing the level quits the game; the no-op handler is also subscribed to
            // OnFinished and to OnWon and OnNextLevel, so those events have a subscriber but cause
            // nothing.
            PlayMenu.myPlayMenu.OnFinished += new EventHandler<dcEvent>(myPlayMenu_OnFinishedTerminate);
            PlayMenu.myPlayMenu.Init(dcHelper.language.english, directLvl);
            PlayMenu.myPlayMenu.OnWon += new EventHandler<dcEvent>(dcXnaGameBase_OnNothing);
            PlayMenu.myPlayMenu.OnNextLevel += new EventHandler<dcEvent>(dcXnaGameBase_OnNothing);
            PlayMenu.myPlayMenu.OnFinished += new EventHandler<dcEvent>(dcXnaGameBase_OnNothing);
            // InitGame runs before the play menu becomes current, so its first Update already sees
            // a started game.
            PlayMenu.myPlayMenu.InitGame();
            myCurrentMenu = PlayMenu.myPlayMenu;
            myCurrentMenu.Status = dcMenu.MenuStatus.appearing;
        }

        /// <summary>
        /// Empty handler used to give the direct-level play menu subscribers for events that should
        /// have no effect there.
        /// </summary>
        private void dcXnaGameBase_OnNothing(object sender, dcEvent e)
        {
            //do nothing
        }

        /// <summary>
        /// StartMusic and StopMusic only fade when the music volume preference is above 0, so a
        /// muted game never starts playback through them.
        /// </summary>
        private void StartMusic()
        {
            if (myPrefs.MusicVolume > 0)
            {
                myMusic.FadeIn();
            }
        }

        private void StopMusic()
        {
            if (myPrefs.MusicVolume > 0)
            {
                myMusic.FadeOut();
            }
        }

        /// <summary>
        /// Music is asked to fade out and stop before the platform-specific DoQuit runs.
        /// </summary>
        private void Quit()
        {
            myMusic.FadeOutStop();
            DoQuit();
        }

        /// <summary>
        /// Implemented by each platform's concrete game class to end the program.
        /// </summary>
        protected abstract void DoQuit();

        /// <summary>
        /// Applies screen preferences to the graphics device, recomputes the size fields and
        /// scaler, then disposes and nulls every cached menu so the Init methods rebuild them at
        /// the new size with fresh event subscriptions. It finishes by rebuilding the main and
        /// settings menus.
        /// </summary>
        private void NewScreenResolution()
        {
            graphics.PreferredBackBufferWidth = myPrefs.ScreenWidth;
            graphics.PreferredBackBufferHeight = myPrefs.ScreenHeight;
            graphics.IsFullScreen = myPrefs.FullScreen;
            // VSync is only assigned when it differs from the current value, before ApplyChanges
            // commits all the settings at once.
            if (graphics.SynchronizeWithVerticalRetrace != myPrefs.VSync)
            {
                graphics.SynchronizeWithVerticalRetrace = myPrefs.VSync;
            }
            // ApplyChanges must come before the size fields and scaler are updated, because the
            // menus rebuilt below read them.
            graphics.ApplyChanges();

            dcXnaGameBase.width = myPrefs.ScreenWidth;
            dcXnaGameBase.widthDiv2 = dcXnaGameBase.width / 2;
            dcXnaGameBase.widthDiv4 = dcXnaGameBase.width / 4;

            dcXnaGameBase.height = myPrefs.ScreenHeight;
            dcXnaGameBase.heightDiv2 = dcXnaGameBase.height / 2;
            dcXnaGameBase.heightDiv4 = dcXnaGameBase.height / 4;

            // The scaler is re-initialised with the new size before any menu is recreated.
            dcXnaScaler.Init(myPrefs.ScreenWidth, myPrefs.ScreenHeight);

            myGfx.NewScreenResolution(myPrefs.ShowTitleSafeArea);
            // Each menu singleton is disposed and set to null; the null is what makes its Init
            // method construct a new instance and reattach handlers, since handlers are only
            // subscribed on construction.
            BuyExtrasMenu.myBuyExtrasMenu?.Dispose();
            BuyExtrasMenu.myBuyExtrasMenu = null;
            BuyCollectionMenu.myBuyCollectionMenu?.Dispose();
            BuyCollectionMenu.myBuyCollectionMenu = null;
            SkipMenu.mySkipMenu?.Dispose();
            SkipMenu.mySkipMenu = null;
            HighscoreLevelMenu.myHighscoreLevelMenu?.Dispose();
            HighscoreLevelMenu.myHighscoreLevelMenu = null;
            CollectionListMenu.myCollectionListMenu?.Dispose();
            CollectionListMenu.myCollectionListMenu = null;
            FriendsDetailMenu.myFriendsDetailMenu?.Dispose();
            FriendsDetailMenu.myFriendsDetailMenu = null;
            FriendsInviteMenu.myFriendsInviteMenu?.Dispose();
            FriendsInviteMenu.myFriendsInviteMenu = null;
            FriendsMenu.myFriendsMenu?.Dispose();
            FriendsMenu.myFriendsMenu = null;
            FriendsOfferMenu.myFriendsOfferMenu?.Dispose();
            FriendsOfferMenu.myFriendsOfferMenu = null;
            HelpMenu.myHelpMenu?.Dispose();
            HelpMenu.myHelpMenu = null;
            HighscoreCollectionMenu.myHighscoreCollectionMenu?.Dispose();
            HighscoreCollectionMenu.myHighscoreCollectionMenu = null;
            InfoMenu.myInfoMenu?.Dispose();
            InfoMenu.myInfoMenu = null;
            LevelgroupMenu.myLevelgroupMenu?.Dispose();
            LevelgroupMenu.myLevelgroupMenu = null;
            LevelStartMenu.myLevelStartMenu?.Dispose();
            LevelStartMenu.myLevelStartMenu = null;
            PlayFinishedMenu.myPlayFinishedMenu?.Dispose();
            PlayFinishedMenu.myPlayFinishedMenu = null;
            PlayMenu.myPlayMenu?.Dispose();
            PlayMenu.myPlayMenu = null;
            PlayPauseMenu.myPlayPauseMenu?.Dispose();
            PlayPauseMenu.myPlayPauseMenu = null;
            SettingsMailMenu.mySettingsMailMenu?.Dispose();
            SettingsMailMenu.mySettingsMailMenu = null;
            SettingsScreenMenu.mySettingsScreenMenu?.Dispose();
            SettingsScreenMenu.mySettingsScreenMenu = null;
            SettingsControlMenu.mySettingsControlMenu?.Dispose();
            SettingsControlMenu.mySettingsControlMenu = null;
            SettingsMenu.mySettingsMenu?.Dispose();
            SettingsMenu.mySettingsMenu = null;
            MainMenu.myMainMenu?.Dispose();
            MainMenu.myMainMenu = null;


            // A fresh main menu (first = false) and settings menu are built; the settings menu
            // gets the new main menu as prevMenu so its back button leads there. The main menu is
            // told the settings menu was active before it, without becoming current here.
            InitMainMenu(false);
            InitSettingsMenu(MainMenu.myMainMenu);
            MainMenu.myMainMenu.Activate(SettingsMenu.mySettingsMenu);
            MainMenu.myMainMenu.RefreshConnect();
            // Forces a collection so the disposed menus are reclaimed right away.
            GC.Collect();
        }


        /// <summary>
        /// The outgoing menu is captured before myCurrentMenu is replaced, and Activate receives it
        /// so the new menu knows where it came from. Only one previous slot exists: if a transition
        /// is still running, the menu that was sliding out is dropped from Update and Draw at once.
        /// </summary>
        private void ActivateMenu(dcMenu menu)
        {
            myPreviousMenu = myCurrentMenu;
            myPreviousMenu.Status = dcMenu.MenuStatus.disappearing;
            myCurrentMenu = menu;
            myCurrentMenu.Status = dcMenu.MenuStatus.appearing;
            myCurrentMenu.Activate(myPreviousMenu);
        }

        /// <summary>
        /// Replaces MainMenu.myMainMenu unconditionally with a new instance, subscribes its buttons
        /// and marks it appearing; it does not make it current.
        /// </summary>
        private void InitMainMenu(bool first)
        {
            MainMenu.myMainMenu = new MainMenu(GraphicsDevice, first, forceResetStats, logErrors);
            MainMenu.myMainMenu.OnPlaySingleClick += new EventHandler<dcEvent>(MainMenu_PlaySingleClick);
            MainMenu.myMainMenu.OnPlayTeamClick += new EventHandler<dcEvent>(MainMenu_PlayTeamClick);
            MainMenu.myMainMenu.OnSettingsClick += new EventHandler<dcEvent>(MainMenu_SettingsClick);
            MainMenu.myMainMenu.OnInfoClick += new EventHandler<dcEvent>(MainMenu_InfoClick);
            MainMenu.myMainMenu.OnFacebookClick += new EventHandler<dcEvent>(MainMenu_FacebookClick);
            MainMenu.myMainMenu.OnQuitClick += new EventHandler<dcEvent>(myMainMenu_OnQuitClick);
            MainMenu.myMainMenu.OnBackButtonClick += new EventHandler<dcEvent>(myMainMenu_OnBackButtonClick);
            MainMenu.myMainMenu.OnFriendsClick += new EventHandler<dcEvent>(myMainMenu_OnFriendsClick);
            MainMenu.myMainMenu.Status = dcMenu.MenuStatus.appearing;
        }
        /// <summary>
        /// The back button first closes an open message and only quits when no message is visible.
        /// </summary>
        private void myMainMenu_OnBackButtonClick(object sender, dcEvent e)
        {
            if (MainMenu.myMainMenu.MessageVisible == true)
            {
                MainMenu.myMainMenu.HideMessage();
            }
            else
            {
                Quit();
            }
        }

        private void MainMenu_PlaySingleClick(object sender, EventArgs e)
        {
            // Is2PlayerGame must be set before InitCollectionListMenu, which picks the collections
            // to fetch scores for by matching team mode against it.
            myInput.Is2PlayerGame = false;
            InitCollectionListMenu();

            MainMenu.myMainMenu.DisappearType = dcMenu.TransferType.up;
            CollectionListMenu.myCollectionListMenu.AppearType = dcMenu.TransferType.down;

            ActivateMenu(CollectionListMenu.myCollectionListMenu);
        }

        private void MainMenu_PlayTeamClick(object sender, EventArgs e)
        {
            // Same flow as single play, but only team-mode collections get score requests.
            myInput.Is2PlayerGame = true;
            InitCollectionListMenu();

            MainMenu.myMainMenu.DisappearType = dcMenu.TransferType.up;
            CollectionListMenu.myCollectionListMenu.AppearType = dcMenu.TransferType.down;

            ActivateMenu(CollectionListMenu.myCollectionListMenu);
        }

        private void MainMenu_SettingsClick(object sender, EventArgs e)
        {
            // fromGame is cleared before and after ActivateMenu, so the settings menu's back
            // button saves preferences and returns to the main menu instead of going to the pause
            // menu.
            InitSettingsMenu(MainMenu.myMainMenu);

            MainMenu.myMainMenu.DisappearType = dcMenu.TransferType.left;
            MainMenu.myMainMenu.AppearType = dcMenu.TransferType.left;
            SettingsMenu.mySettingsMenu.fromGame = false;
            ActivateMenu(SettingsMenu.mySettingsMenu);
            SettingsMenu.mySettingsMenu.fromGame = false;
            SettingsMenu.mySettingsMenu.Init();
        }

        private void MainMenu_InfoClick(object sender, EventArgs e)
        {
            // The info menu is refreshed with current statistics inside InitInfoMenu before it
            // slides in from the right.
            InitInfoMenu();

            MainMenu.myMainMenu.DisappearType = dcMenu.TransferType.right;
            MainMenu.myMainMenu.AppearType = dcMenu.TransferType.right;

            ActivateMenu(InfoMenu.myInfoMenu);
        }

        private void MainMenu_FacebookClick(object sender, EventArgs e)
        {
            dcXnaGameBase.myHelper.CallUrl(facebook_url);
        }

        private void myMainMenu_OnFriendsClick(object sender, dcEvent e)
        {
            // InitFriendsMenu also requests the friends list and offer count; results arrive later
            // through GetFriendsList and GetFriendOfferCount.
            InitFriendsMenu();

            MainMenu.myMainMenu.DisappearType = dcMenu.TransferType.up;
            MainMenu.myMainMenu.AppearType = dcMenu.TransferType.up;

            ActivateMenu(FriendsMenu.myFriendsMenu);
        }

        private void myMainMenu_OnQuitClick(object sender, dcEvent e)
        {
            Quit();
        }

        /// <summary>
        /// Creates the info menu once with its handlers; later calls reuse it. Both the on-screen
        /// back button and the hardware back button lead to the main menu.
        /// </summary>
        private void InitInfoMenu()
        {
            if (InfoMenu.myInfoMenu == null)
            {
                InfoMenu.myInfoMenu = new InfoMenu(GraphicsDevice);
                InfoMenu.myInfoMenu.OnBackClick += new EventHandler<dcEvent>(InfoMenu_OnBackClick);
                InfoMenu.myInfoMenu.OnBackButtonClick += new EventHandler<dcEvent>(InfoMenu_OnBackClick);
                InfoMenu.myInfoMenu.OnFacebookClick += new EventHandler<dcEvent>(InfoMenu_OnFacebookClick);
            }
            InfoMenu.myInfoMenu.Status = dcMenu.MenuStatus.appearing;
            InfoMenu.myInfoMenu.UpdateStatitic();
        }

        private void InfoMenu_OnFacebookClick(object sender, dcEvent e)
        {
            dcXnaGameBase.myHelper.CallUrl(facebook_url);
        }

        private void InfoMenu_OnBackClick(object sender, dcEvent e)
        {
            ActivateMenu(MainMenu.myMainMenu);
        }

        /// <summary>
        /// Creates the collection list menu once, then for every collection whose TeamMode equals
        /// Is2PlayerGame requests the summary score and the score list, pausing 1 ms between
        /// collections. With three single-player and two team collections, a single-player start
        /// sends six requests. RefreshCollections runs last.
        /// </summary>
        private void InitCollectionListMenu()
        {
            if (CollectionListMenu.myCollectionListMenu == null)
            {
                CollectionListMenu.myCollectionListMenu = new CollectionListMenu(GraphicsDevice);
                CollectionListMenu.myCollectionListMenu.OnBackClick += new EventHandler<dcEvent>(CollectionListMenu_OnBackClick);
                CollectionListMenu.myCollectionListMenu.OnBackButtonClick += new EventHandler<dcEvent>(CollectionListMenu_OnBackClick);
                CollectionListMenu.myCollectionListMenu.OnCollectionClick += new EventHandler<dcEvent>(CollectionListMenu_OnCollectionClick);
                CollectionListMenu.myCollectionListMenu.OnHighscoreClick += new EventHandler<dcEvent>(myCollectionListMenu_OnHighscoreClick);
                CollectionListMenu.myCollectionListMenu.OnHelpClick += new EventHandler<dcEvent>(myCollectionListMenu_OnHelpClick);
            }
            CollectionListMenu.myCollectionListMenu.Status = dcMenu.MenuStatus.appearing;

            // The condition is true exactly when TeamMode and Is2PlayerGame are equal; the same
            // filter is repeated for the workshop list below.
            foreach (dcCollection c in myCollections)
            {
                if (((myInput.Is2PlayerGame == true) &&
                    (c.MainGroup.TeamMode == true)) ||
                    ((myInput.Is2PlayerGame == false) &&
                    (c.MainGroup.TeamMode == false)))
                {
                    dcXnaGameBase.myLeaderboard.GetScoreFull(c.ID, true);
                    dcXnaGameBase.myLeaderboard.GetScoreFullList(c.ID, 1, version3, false, true);
                    myHelper.Sleep(1);
                }
            }

            foreach (dcCollection c in myWorkshopCollections)
            {
                if (((myInput.Is2PlayerGame == true) &&
                    (c.MainGroup.TeamMode == true)) ||
                    ((myInput.Is2PlayerGame == false) &&
                    (c.MainGroup.TeamMode == false)))
                {
                    dcXnaGameBase.myLeaderboard.GetScoreFull(c.ID, true);
                    dcXnaGameBase.myLeaderboard.GetScoreFullList(c.ID, 1, version3, false, true);
                    myHelper.Sleep(1);
                }
            }
            // Refresh happens after the requests are sent; scores arriving later update single
            // rows through GetScoreRank and GetScoreList.
            CollectionListMenu.myCollectionListMenu.RefreshCollections();
        }


        /// <summary>
        /// Reverses the forward slide: the main menu reappears from above and the list leaves
        /// downward.
        /// </summary>
        private void CollectionListMenu_OnBackClick(object sender, dcEvent e)
        {
            MainMenu.myMainMenu.AppearType = dcMenu.TransferType.up;
            CollectionListMenu.myCollectionListMenu.DisappearType = dcMenu.TransferType.down;
            ActivateMenu(MainMenu.myMainMenu);
        }

        private void myCollectionListMenu_OnHighscoreClick(object sender, dcEvent e)
        {
            // prevMenu is set to the list menu so the highscore back button returns there, and the
            // highscores are filled for the selected collection before the switch; both menus
            // switch without sliding.
            InitHighscoreCollectionMenu(CollectionListMenu.myCollectionListMenu);
            HighscoreCollectionMenu.myHighscoreCollectionMenu.RefreshCollection(
                CollectionListMenu.myCollectionListMenu.SelectedCollection);
            CollectionListMenu.myCollectionListMenu.DisappearType = dcMenu.TransferType.none;
            CollectionListMenu.myCollectionListMenu.AppearType = dcMenu.TransferType.none;
            ActivateMenu(HighscoreCollectionMenu.myHighscoreCollectionMenu);
        }

        private void CollectionListMenu_OnCollectionClick(object sender, dcEvent e)
        {
            // InitLevelgroupMenu reads SelectedCollection from the list menu, so the list must
            // have a selection when this event fires.
            InitLevelgroupMenu();

            CollectionListMenu.myCollectionListMenu.DisappearType = dcMenu.TransferType.up;
            LevelgroupMenu.myLevelgroupMenu.AppearType = dcMenu.TransferType.down;

            ActivateMenu(LevelgroupMenu.myLevelgroupMenu);
        }

        private void myCollectionListMenu_OnHelpClick(object sender, dcEvent e)
        {
            // Slide types are set before InitHelpMenu records the list as prevMenu; the help
            // menu's own back handler returns to it.
            CollectionListMenu.myCollectionListMenu.DisappearType = dcMenu.TransferType.right;
            CollectionListMenu.myCollectionListMenu.AppearType = dcMenu.TransferType.right;
            InitHelpMenu(CollectionListMenu.myCollectionListMenu);

            ActivateMenu(HelpMenu.myHelpMenu);
        }

        /// <summary>
        /// Creates the level group menu once, requests scores for the collection selected in the
        /// list menu, assigns that collection, and tells the leaderboard that play on it started.
        /// The back handler calls StopPlaying for the same collection, so the two calls pair up.
        /// </summary>
        private void InitLevelgroupMenu()
        {
            if (LevelgroupMenu.myLevelgroupMenu == null)
            {
                LevelgroupMenu.myLevelgroupMenu = new LevelgroupMenu(GraphicsDevice);
                LevelgroupMenu.myLevelgroupMenu.OnBackClick += new EventHandler<dcEvent>(myLevelgroupMenu_OnBackClick);
                LevelgroupMenu.myLevelgroupMenu.OnBackButtonClick += new EventHandler<dcEvent>(myLevelgroupMenu_OnBackClick);
                LevelgroupMenu.myLevelgroupMenu.OnLevelClick += new EventHandler<dcEvent>(myLevelgroupMenu_OnLevelClick);
                LevelgroupMenu.myLevelgroupMenu.OnHighscoreClick += new EventHandler<dcEvent>(myLevelgroupMenu_OnHighscoreClick);
                LevelgroupMenu.myLevelgroupMenu.OnBuyClick += new EventHandler<dcEvent>(myLevelgroupMenu_OnBuyClick);
                LevelgroupMenu.myLevelgroupMenu.OnBuyGroupClick += new EventHandler<dcEvent>(MyLevelgroupMenu_OnBuyGroupClick);
            }
            myLeaderboard.GetScoreFull(CollectionListMenu.myCollectionListMenu.SelectedCollection.ID, true);
            myLeaderboard.GetScoreFullList(CollectionListMenu.myCollectionListMenu.SelectedCollection.ID, 1, version3, false, true);

            LevelgroupMenu.myLevelgroupMenu.Collection = CollectionListMenu.myCollectionListMenu.SelectedCollection;

            LevelgroupMenu.myLevelgroupMenu.Status = dcMenu.MenuStatus.appearing;
            // StartPlaying is called on every entry, including returns to this menu through
            // InitLevelgroupMenu only; returns via ActivateMenu from deeper menus don't call it
            // again.
            myLeaderboard.StartPlaying(CollectionListMenu.myCollectionListMenu.SelectedCollection);
        }

        private void MyLevelgroupMenu_OnBuyGroupClick(object sender, dcEvent e)
        {
            // The collection purchase menu gets the level group menu as prevMenu and its
            // collection as the item to buy; all four slide types are none, so the switch is
            // immediate.
            InitBuyCollectionMenu(LevelgroupMenu.myLevelgroupMenu, true, false, false, LevelgroupMenu.myLevelgroupMenu.Collection);

            LevelgroupMenu.myLevelgroupMenu.DisappearType = dcMenu.TransferType.none;
            LevelgroupMenu.myLevelgroupMenu.AppearType = dcMenu.TransferType.none;
            BuyCollectionMenu.myBuyCollectionMenu.AppearType = dcMenu.TransferType.none;
            BuyCollectionMenu.myBuyCollectionMenu.DisappearType = dcMenu.TransferType.none;
            ActivateMenu(BuyCollectionMenu.myBuyCollectionMenu);
        }

        private void myLevelgroupMenu_OnBackClick(object sender, dcEvent e)
        {
            CollectionListMenu.myCollectionListMenu.AppearType = dcMenu.TransferType.up;
            LevelgroupMenu.myLevelgroupMenu.DisappearType = dcMenu.TransferType.down;
            ActivateMenu(CollectionListMenu.myCollectionListMenu);
            // StopPlaying runs after the switch, using the list's still-selected collection,
            // matching the StartPlaying in InitLevelgroupMenu.
            myLeaderboard.StopPlaying(CollectionListMenu.myCollectionListMenu.SelectedCollection);
        }

        private void myLevelgroupMenu_OnLevelClick(object sender, dcEvent e)
        {
            // InitLevelStartMenu reads SelectedLevel from the level group menu, so a level must be
            // selected when this fires.
            InitLevelStartMenu();
            LevelgroupMenu.myLevelgroupMenu.DisappearType = dcMenu.TransferType.up;
            LevelStartMenu.myLevelStartMenu.AppearType = dcMenu.TransferType.down;
            ActivateMenu(LevelStartMenu.myLevelStartMenu);
        }

        private void myLevelgroupMenu_OnHighscoreClick(object sender, dcEvent e)
        {
            // Uses the level group's collection, not the list's selection, for the highscore page,
            // and returns to the level group menu.
            InitHighscoreCollectionMenu(LevelgroupMenu.myLevelgroupMenu);
            HighscoreCollectionMenu.myHighscoreCollectionMenu.RefreshCollection(
                LevelgroupMenu.myLevelgroupMenu.Collection);

            LevelgroupMenu.myLevelgroupMenu.DisappearType = dcMenu.TransferType.none;
            LevelgroupMenu.myLevelgroupMenu.AppearType = dcMenu.TransferType.none;
            ActivateMenu(HighscoreCollectionMenu.myHighscoreCollectionMenu);
        }

        private void myLevelgroupMenu_OnBuyClick(object sender, dcEvent e)
        {
            // Opens the extras shop with the level group menu as return target and logo display
            // on, without slide animation.
            InitBuyExtrasMenu(LevelgroupMenu.myLevelgroupMenu, true, false, false);

            LevelgroupMenu.myLevelgroupMenu.DisappearType = dcMenu.TransferType.none;
            LevelgroupMenu.myLevelgroupMenu.AppearType = dcMenu.TransferType.none;
            BuyExtrasMenu.myBuyExtrasMenu.AppearType = dcMenu.TransferType.none;
            BuyExtrasMenu.myBuyExtrasMenu.DisappearType = dcMenu.TransferType.none;
            ActivateMenu(BuyExtrasMenu.myBuyExtrasMenu);
        }

        /// <summary>
        /// Creates the level start menu once, then on each call requests the selected level's score
        /// and score list and hands the level to the menu before marking it appearing.
        /// </summary>
        private void InitLevelStartMenu()
        {
            if (LevelStartMenu.myLevelStartMenu == null)
            {
                LevelStartMenu.myLevelStartMenu = new LevelStartMenu(GraphicsDevice);
                LevelStartMenu.myLevelStartMenu.OnBackClick += new EventHandler<dcEvent>(myLevelStartMenu_OnBackClick);
                LevelStartMenu.myLevelStartMenu.OnBackButtonClick += new EventHandler<dcEvent>(myLevelStartMenu_OnBackClick);
                LevelStartMenu.myLevelStartMenu.OnPlayClick += new EventHandler<dcEvent>(myLevelStartMenu_OnPlayClick);
                LevelStartMenu.myLevelStartMenu.OnRegGrpClick += new EventHandler<dcEvent>(myLevelStartMenu_OnRegClick);
                LevelStartMenu.myLevelStartMenu.OnBuyExtrasClick += new EventHandler<dcEvent>(myLevelStartMenu_OnBuyExtrasClick);
                LevelStartMenu.myLevelStartMenu.OnHelpClick += new EventHandler<dcEvent>(myLevelStartMenu_OnHelpClick);
                LevelStartMenu.myLevelStartMenu.OnSkipClick += new EventHandler<dcLevelEvent>(myLevelStartMenu_OnSkipClick);
                LevelStartMenu.myLevelStartMenu.OnHighscoreClick += new EventHandler<dcEvent>(myLevelStartMenu_OnHighscoreClick);
            }
            myLeaderboard.GetScoreLvl(LevelgroupMenu.myLevelgroupMenu.SelectedLevel, true);
            myLeaderboard.GetScoreLvlList(LevelgroupMenu.myLevelgroupMenu.SelectedLevel, 1, version3, false, true);

            LevelStartMenu.myLevelStartMenu.SetLevel(LevelgroupMenu.myLevelgroupMenu.SelectedLevel);
            LevelStartMenu.myLevelStartMenu.Status = dcMenu.MenuStatus.appearing;
        }

        private void myLevelStartMenu_OnHighscoreClick(object sender, dcEvent e)
        {
            // The level highscore page returns to the level start menu and shows the level
            // selected in the level group menu.
            InitHighscoreLevelMenu(LevelStartMenu.myLevelStartMenu);
            HighscoreLevelMenu.myHighscoreLevelMenu.RefreshLevel(LevelgroupMenu.myLevelgroupMenu.SelectedLevel);

            LevelStartMenu.myLevelStartMenu.DisappearType = dcMenu.TransferType.none;
            LevelStartMenu.myLevelStartMenu.AppearType = dcMenu.TransferType.none;
            ActivateMenu(HighscoreLevelMenu.myHighscoreLevelMenu);
        }

        private void myLevelStartMenu_OnHelpClick(object sender, dcEvent e)
        {
            LevelStartMenu.myLevelStartMenu.DisappearType = dcMenu.TransferType.right;
            LevelStartMenu.myLevelStartMenu.AppearType = dcMenu.TransferType.right;
            InitHelpMenu(LevelStartMenu.myLevelStartMenu);

            ActivateMenu(HelpMenu.myHelpMenu);
        }

        /// <summary>
        /// InitPlayMenu stops the music, prepares the game with the selected level and switches the
        /// timing mode; the play menu then appears without slide.
        /// </summary>
        private void myLevelStartMenu_OnPlayClick(object sender, dcEvent e)
        {
            InitPlayMenu();

            LevelStartMenu.myLevelStartMenu.DisappearType = dcMenu.TransferType.none;
            LevelStartMenu.myLevelStartMenu.AppearType = dcMenu.TransferType.none;
            ActivateMenu(PlayMenu.myPlayMenu);
        }

        /// <summary>
        /// Data of the level group menu is refreshed after the switch, so changes made while
        /// playing or buying show up.
        /// </summary>
        private void myLevelStartMenu_OnBackClick(object sender, dcEvent e)
        {
            LevelgroupMenu.myLevelgroupMenu.AppearType = dcMenu.TransferType.up;
            LevelStartMenu.myLevelStartMenu.DisappearType = dcMenu.TransferType.down;
            ActivateMenu(LevelgroupMenu.myLevelgroupMenu);
            LevelgroupMenu.myLevelgroupMenu.RefreshData();
        }

        private void myLevelStartMenu_OnBuyExtrasClick(object sender, dcEvent e)
        {
            LevelStartMenu.myLevelStartMenu.DisappearType = dcMenu.TransferType.right;
            LevelStartMenu.myLevelStartMenu.AppearType = dcMenu.TransferType.right;
            // The extras shop returns to the level start menu when closed.
            InitBuyExtrasMenu(LevelStartMenu.myLevelStartMenu, true, false, false);

            ActivateMenu(BuyExtrasMenu.myBuyExtrasMenu);
        }

        /// <summary>
        /// Although raised by the level start menu, the purchase menu is given the level group menu
        /// as prevMenu, so closing it returns to the level group. The level start menu is reloaded
        /// with the selected level and the group data refreshed right after the switch.
        /// </summary>
        private void myLevelStartMenu_OnRegClick(object sender, dcEvent e)
        {
            InitBuyCollectionMenu(LevelgroupMenu.myLevelgroupMenu, true, false, false, LevelgroupMenu.myLevelgroupMenu.Collection);

            LevelgroupMenu.myLevelgroupMenu.DisappearType = dcMenu.TransferType.none;
            LevelgroupMenu.myLevelgroupMenu.AppearType = dcMenu.TransferType.none;
            BuyCollectionMenu.myBuyCollectionMenu.AppearType = dcMenu.TransferType.none;
            BuyCollectionMenu.myBuyCollectionMenu.DisappearType = dcMenu.TransferType.none;
            ActivateMenu(BuyCollectionMenu.myBuyCollectionMenu);
            LevelStartMenu.myLevelStartMenu.SetLevel(LevelgroupMenu.myLevelgroupMenu.SelectedLevel);
            LevelgroupMenu.myLevelgroupMenu.RefreshData();
        }

        private void myLevelStartMenu_OnSkipClick(object sender, dcLevelEvent e)
        {
            LevelStartMenu.myLevelStartMenu.DisappearType = dcMenu.TransferType.left;
            LevelStartMenu.myLevelStartMenu.AppearType = dcMenu.TransferType.left;
            // The level to skip comes from the event, and the skip menu records the level start
            // menu as its return target with logo display on.
            InitSkipMenu(LevelStartMenu.myLevelStartMenu, e.level, true, false, false);

            ActivateMenu(SkipMenu.mySkipMenu);
        }


        /// <summary>
        /// Creates the collection highscore menu once and records where its back button should
        /// return; the caller fills it with RefreshCollection.
        /// </summary>
        private void InitHighscoreCollectionMenu(dcMenu prevMenu)
        {
            if (HighscoreCollectionMenu.myHighscoreCollectionMenu == null)
            {
                HighscoreCollectionMenu.myHighscoreCollectionMenu = new HighscoreCollectionMenu(GraphicsDevice);
                HighscoreCollectionMenu.myHighscoreCollectionMenu.OnBackClick += new EventHandler<dcEvent>(myHighscoreCollectionMenu_OnBackClick);
                HighscoreCollectionMenu.myHighscoreCollectionMenu.OnBackButtonClick += new EventHandler<dcEvent>(myHighscoreCollectionMenu_OnBackClick);
            }
            HighscoreCollectionMenu.myHighscoreCollectionMenu.prevMenu = prevMenu;
        }

        private void myHighscoreCollectionMenu_OnBackClick(object sender, dcEvent e)
        {
            ActivateMenu(HighscoreCollectionMenu.myHighscoreCollectionMenu.prevMenu);
        }


        /// <summary>
        /// Same pattern as the collection highscore menu, for a single level.
        /// </summary>
        private void InitHighscoreLevelMenu(dcMenu prevMenu)
        {
            if (HighscoreLevelMenu.myHighscoreLevelMenu == null)
            {
                HighscoreLevelMenu.myHighscoreLevelMenu = new HighscoreLevelMenu(GraphicsDevice);
                HighscoreLevelMenu.myHighscoreLevelMenu.OnBackClick += new EventHandler<dcEvent>(myHighscoreLevelMenu_OnBackClick);
                HighscoreLevelMenu.myHighscoreLevelMenu.OnBackButtonClick += new EventHandler<dcEvent>(myHighscoreLevelMenu_OnBackClick);
            }
            HighscoreLevelMenu.myHighscoreLevelMenu.prevMenu = prevMenu;
        }

        private void myHighscoreLevelMenu_OnBackClick(object sender, dcEvent e)
        {
            ActivateMenu(HighscoreLevelMenu.myHighscoreLevelMenu.prevMenu);
        }


        /// <summary>
        /// Creates the settings menu once, records prevMenu and calls Init on every call.
        /// InitPlayMenu passes null, in which case the non-game back path only saves and finishes
        /// without switching menus.
        /// </summary>
        internal void InitSettingsMenu(dcMenu prevMenu)
        {
            if (SettingsMenu.mySettingsMenu == null)
            {
                SettingsMenu.mySettingsMenu = new SettingsMenu(GraphicsDevice);
                SettingsMenu.mySettingsMenu.OnBackClick += new EventHandler<dcEvent>(mySettingsMenu_OnBackClick);
                SettingsMenu.mySettingsMenu.OnBackButtonClick += new EventHandler<dcEvent>(mySettingsMenu_OnBackClick);
                SettingsMenu.mySettingsMenu.OnNewMailClick += new EventHandler<dcEvent>(mySettingsMenu_OnNewMailClick);
                SettingsMenu.mySettingsMenu.OnEditMailClick += new EventHandler<dcEvent>(mySettingsMenu_OnEditMailClick);
                SettingsMenu.mySettingsMenu.OnEditPwClick += new EventHandler<dcEvent>(mySettingsMenu_OnEditPwClick);
                SettingsMenu.mySettingsMenu.OnScreenmodeClick += new EventHandler<dcEvent>(mySettingsMenu_OnScreenmodeClick);
                SettingsMenu.mySettingsMenu.OnControlsClick += new EventHandler<dcEvent>(mySettingsMenu_OnControlsClick);
            }
            SettingsMenu.mySettingsMenu.prevMenu = prevMenu;
            SettingsMenu.mySettingsMenu.Init();
        }

        private void mySettingsMenu_OnBackClick(object sender, dcEvent e)
        {
            // When opened from a running game the back action is delegated to the pause menu's
            // ClickId with id 3, so the pause menu handles the return; preferences are not saved
            // on this path.
            if (SettingsMenu.mySettingsMenu.fromGame == true)
            {
                PlayPauseMenu.myPlayPauseMenu.ClickId(3, null);
            }
            else
            {
                SettingsMenu.mySettingsMenu.DisappearType = dcMenu.TransferType.right;
                SettingsMenu.mySettingsMenu.AppearType = dcMenu.TransferType.right;

                //save new settings
                myPrefs.Save();
                if (SettingsMenu.mySettingsMenu.prevMenu != null)
                {
                    ActivateMenu(SettingsMenu.mySettingsMenu.prevMenu);
                }
                SettingsMenu.mySettingsMenu.Finish();
            }
        }

        private void mySettingsMenu_OnNewMailClick(object sender, dcEvent e)
        {
            // Mail, password, screen and control sub-pages only open when the settings menu was
            // not opened from a game; from a game these clicks are ignored.
            if (SettingsMenu.mySettingsMenu.fromGame == false)
            {
                SettingsMenu.mySettingsMenu.DisappearType = dcMenu.TransferType.left;
                SettingsMenu.mySettingsMenu.AppearType = dcMenu.TransferType.left;

                InitSettingsMailMenu(SettingsMailMenu.SettingsMailMode.newMail);

                ActivateMenu(SettingsMailMenu.mySettingsMailMenu);
            }
        }

        private void mySettingsMenu_OnEditMailClick(object sender, dcEvent e)
        {
            if (SettingsMenu.mySettingsMenu.fromGame == false)
            {
                SettingsMenu.mySettingsMenu.DisappearType = dcMenu.TransferType.left;
                SettingsMenu.mySettingsMenu.AppearType = dcMenu.TransferType.left;

                InitSettingsMailMenu(SettingsMailMenu.SettingsMailMode.editMail);

                ActivateMenu(SettingsMailMenu.mySettingsMailMenu);
            }
        }

        private void mySettingsMenu_OnEditPwClick(object sender, dcEvent e)
        {
            if (SettingsMenu.mySettingsMenu.fromGame == false)
            {
                SettingsMenu.mySettingsMenu.DisappearType = dcMenu.TransferType.left;
                SettingsMenu.mySettingsMenu.AppearType = dcMenu.TransferType.left;

                InitSettingsMailMenu(SettingsMailMenu.SettingsMailMode.editPw);

                ActivateMenu(SettingsMailMenu.mySettingsMailMenu);
            }
        }

        /// <summary>
        /// Screen and control pages slide vertically, mail pages horizontally; each of their back
        /// handlers returns to the settings menu.
        /// </summary>
        private void mySettingsMenu_OnScreenmodeClick(object sender, dcEvent e)
        {
            if (SettingsMenu.mySettingsMenu.fromGame == false)
            {
                SettingsMenu.mySettingsMenu.DisappearType = dcMenu.TransferType.up;
                SettingsMenu.mySettingsMenu.AppearType = dcMenu.TransferType.up;
                InitSettingsScreenMenu();

                ActivateMenu(SettingsScreenMenu.mySettingsScreenMenu);
            }
        }
        private void mySettingsMenu_OnControlsClick(object sender, dcEvent e)
        {
            if (SettingsMenu.mySettingsMenu.fromGame == false)
            {
                SettingsMenu.mySettingsMenu.DisappearType = dcMenu.TransferType.up;
                SettingsMenu.mySettingsMenu.AppearType = dcMenu.TransferType.up;
                InitSettingsControlMenu();

                ActivateMenu(SettingsControlMenu.mySettingsControlMenu);
            }
        }

        /// <summary>
        /// Creates the screen settings menu once; Apply, Cancel and the back button are all wired,
        /// Apply running NewScreenResolution first.
        /// </summary>
        private void InitSettingsScreenMenu()
        {
            if (SettingsScreenMenu.mySettingsScreenMenu == null)
            {
                SettingsScreenMenu.mySettingsScreenMenu = new SettingsScreenMenu(GraphicsDevice);
                SettingsScreenMenu.mySettingsScreenMenu.OnApplyClick += new EventHandler<dcEvent>(mySettingsScreenMenu_OnApplyClick);
                SettingsScreenMenu.mySettingsScreenMenu.OnBackButtonClick += new EventHandler<dcEvent>(mySettingsScreenMenu_OnBackClick);
                SettingsScreenMenu.mySettingsScreenMenu.OnCancelClick += new EventHandler<dcEvent>(mySettingsScreenMenu_OnBackClick);
            }
        }

        private void mySettingsScreenMenu_OnBackClick(object sender, dcEvent e)
        {
            SettingsMenu.mySettingsMenu.DisappearType = dcMenu.TransferType.up;
            SettingsMenu.mySettingsMenu.AppearType = dcMenu.TransferType.up;

            ActivateMenu(SettingsMenu.mySettingsMenu);
        }

        /// <summary>
        /// NewScreenResolution disposes and recreates the settings menu, so the back handler then
        /// activates the new instance held in SettingsMenu.mySettingsMenu.
        /// </summary>
        private void mySettingsScreenMenu_OnApplyClick(object sender, dcEvent e)
        {
            NewScreenResolution();

            mySettingsScreenMenu_OnBackClick(sender, e);
        }



        /// <summary>
        /// Cancel and back both return to the settings menu; the control menu has no apply handler
        /// wired here.
        /// </summary>
        private void InitSettingsControlMenu()
        {
            if (SettingsControlMenu.mySettingsControlMenu == null)
            {
                SettingsControlMenu.mySettingsControlMenu = new SettingsControlMenu(GraphicsDevice);
                SettingsControlMenu.mySettingsControlMenu.OnBackButtonClick += new EventHandler<dcEvent>(mySettingsControlMenu_OnBackClick);
                SettingsControlMenu.mySettingsControlMenu.OnCancelClick += new EventHandler<dcEvent>(mySettingsControlMenu_OnBackClick);
            }
        }

        private void mySettingsControlMenu_OnBackClick(object sender, dcEvent e)
        {
            SettingsMenu.mySettingsMenu.DisappearType = dcMenu.TransferType.up;
            SettingsMenu.mySettingsMenu.AppearType = dcMenu.TransferType.up;

            ActivateMenu(SettingsMenu.mySettingsMenu);
        }

        /// <summary>
        /// One mail menu instance serves new mail, edit mail and edit password; Init switches it to
        /// the requested mode on every call.
        /// </summary>
        private void InitSettingsMailMenu(SettingsMailMenu.SettingsMailMode mode)
        {
            if (SettingsMailMenu.mySettingsMailMenu == null)
            {
                SettingsMailMenu.mySettingsMailMenu = new SettingsMailMenu(GraphicsDevice);
                SettingsMailMenu.mySettingsMailMenu.OnBackClick += new EventHandler<dcEvent>(mySettingsMailMenu_OnBackClick);
                SettingsMailMenu.mySettingsMailMenu.OnBackButtonClick += new EventHandler<dcEvent>(mySettingsMailMenu_OnBackClick);
            }
            SettingsMailMenu.mySettingsMailMenu.Init(mode);
        }

        /// <summary>
        /// Finish is called on the mail menu after the switch back to the settings menu.
        /// </summary>
        private void mySettingsMailMenu_OnBackClick(object sender, dcEvent e)
        {
            ActivateMenu(SettingsMenu.mySettingsMenu);
            SettingsMailMenu.mySettingsMailMenu.Finish();
        }

        /// <summary>
        /// Creates the friends menu once and asks the leaderboard for the friends list and pending
        /// offer count every time the menu is opened; the menu is filled when the callbacks arrive.
        /// </summary>
        private void InitFriendsMenu()
        {
            if (FriendsMenu.myFriendsMenu == null)
            {
                FriendsMenu.myFriendsMenu = new FriendsMenu(GraphicsDevice);
                FriendsMenu.myFriendsMenu.OnBackClick += new EventHandler<dcEvent>(FriendsMenu_OnBackClick);
                FriendsMenu.myFriendsMenu.OnBackButtonClick += new EventHandler<dcEvent>(FriendsMenu_OnBackClick);
                FriendsMenu.myFriendsMenu.OnInviteClick += new EventHandler<dcEvent>(FriendsMenu_OnInviteClick);
                FriendsMenu.myFriendsMenu.OnShowOffersClick += new EventHandler<dcEvent>(FriendsMenu_OnShowOffersClick);
                FriendsMenu.myFriendsMenu.OnFriendClick += new EventHandler<dcEvent>(MyFriendsMenu_OnFriendClick);
            }
            myLeaderboard.GetFriendsList();
            myLeaderboard.GetFriendsOfferCount();
        }

        /// <summary>
        /// The detail page is initialised with the friend currently selected in the friends menu
        /// before it slides in.
        /// </summary>
        private void MyFriendsMenu_OnFriendClick(object sender, dcEvent e)
        {
            FriendsMenu.myFriendsMenu.DisappearType = dcMenu.TransferType.up;
            FriendsMenu.myFriendsMenu.AppearType = dcMenu.TransferType.up;
            InitFriendsDetailMenu();
            FriendsDetailMenu.myFriendsDetailMenu.Init(FriendsMenu.myFriendsMenu.SelectedFriend);
            ActivateMenu(FriendsDetailMenu.myFriendsDetailMenu);
        }

        /// <summary>
        /// InitFriendsOfferMenu requests the offer list each time, and GetFriendsOfferList fills
        /// the menu when the answer comes.
        /// </summary>
        private void FriendsMenu_OnShowOffersClick(object sender, dcEvent e)
        {
            FriendsMenu.myFriendsMenu.DisappearType = dcMenu.TransferType.left;
            FriendsMenu.myFriendsMenu.AppearType = dcMenu.TransferType.left;
            InitFriendsOfferMenu();

            ActivateMenu(FriendsOfferMenu.myFriendsOfferMenu);
        }

        private void FriendsMenu_OnInviteClick(object sender, dcEvent e)
        {
            FriendsMenu.myFriendsMenu.DisappearType = dcMenu.TransferType.right;
            FriendsMenu.myFriendsMenu.AppearType = dcMenu.TransferType.right;
            initFriendsInviteMenu();

            ActivateMenu(FriendsInviteMenu.myFriendsInviteMenu);
        }

        /// <summary>
        /// The friends menu slides down back to the main menu.
        /// </summary>
        private void FriendsMenu_OnBackClick(object sender, dcEvent e)
        {
            FriendsMenu.myFriendsMenu.DisappearType = dcMenu.TransferType.down;
            FriendsMenu.myFriendsMenu.AppearType = dcMenu.TransferType.down;

            ActivateMenu(MainMenu.myMainMenu);
        }

        private void InitFriendsDetailMenu()
        {
            if (FriendsDetailMenu.myFriendsDetailMenu == null)
            {
                FriendsDetailMenu.myFriendsDetailMenu = new FriendsDetailMenu(GraphicsDevice);
                FriendsDetailMenu.myFriendsDetailMenu.OnBackClick += new EventHandler<dcEvent>(FriendsDetailMenu_OnBackClick);
                FriendsDetailMenu.myFriendsDetailMenu.OnBackButtonClick += new EventHandler<dcEvent>(FriendsDetailMenu_OnBackClick);
            }
        }

        /// <summary>
        /// Finish runs on the detail menu before the friends menu is activated again.
        /// </summary>
        private void FriendsDetailMenu_OnBackClick(object sender, dcEvent e)
        {
            FriendsDetailMenu.myFriendsDetailMenu.DisappearType = dcMenu.TransferType.down;
            FriendsDetailMenu.myFriendsDetailMenu.AppearType = dcMenu.TransferType.down;
            FriendsDetailMenu.myFriendsDetailMenu.Finish();
            ActivateMenu(FriendsMenu.myFriendsMenu);
        }

        private void InitFriendsOfferMenu()
        {
            if (FriendsOfferMenu.myFriendsOfferMenu == null)
            {
                FriendsOfferMenu.myFriendsOfferMenu = new FriendsOfferMenu(GraphicsDevice);
                FriendsOfferMenu.myFriendsOfferMenu.OnBackClick += new EventHandler<dcEvent>(FriendsOfferMenu_OnBackClick);
                FriendsOfferMenu.myFriendsOfferMenu.OnBackButtonClick += new EventHandler<dcEvent>(FriendsOfferMenu_OnBackClick);
            }
            myLeaderboard.GetFriendsOfferList();
        }

        private void FriendsOfferMenu_OnBackClick(object sender, dcEvent e)
        {
            ActivateMenu(FriendsMenu.myFriendsMenu);
        }

        /// <summary>
        /// Creates the invite page once; searches started from it complete through the
        /// SearchFriends callback.
        /// </summary>
        private void initFriendsInviteMenu()
        {
            if (FriendsInviteMenu.myFriendsInviteMenu == null)
            {
                FriendsInviteMenu.myFriendsInviteMenu = new FriendsInviteMenu(GraphicsDevice);
                FriendsInviteMenu.myFriendsInviteMenu.OnBackClick += new EventHandler<dcEvent>(FriendsInviteMenu_OnBackClick);
                FriendsInviteMenu.myFriendsInviteMenu.OnBackButtonClick += new EventHandler<dcEvent>(FriendsInviteMenu_OnBackClick);
            }
        }

        private void FriendsInviteMenu_OnBackClick(object sender, dcEvent e)
        {
            ActivateMenu(FriendsMenu.myFriendsMenu);
        }


        /// <summary>
        /// Creates the extras shop once and reinitialises it on every call with the return menu and
        /// the three logo flags.
        /// </summary>
        private void InitBuyExtrasMenu(dcMenu prevMenu, bool displayLogo, bool logoFadeIn, bool logoFadeOut)
        {
            if (BuyExtrasMenu.myBuyExtrasMenu == null)
            {
                BuyExtrasMenu.myBuyExtrasMenu = new BuyExtrasMenu(GraphicsDevice);
                BuyExtrasMenu.myBuyExtrasMenu.OnBackClick += new EventHandler<dcEvent>(myBuyExtrasMenu_OnBackClick);
                BuyExtrasMenu.myBuyExtrasMenu.OnBackButtonClick += new EventHandler<dcEvent>(myBuyExtrasMenu_OnBackButtonClick);
                BuyExtrasMenu.myBuyExtrasMenu.OnBuyClick += new EventHandler<dcEvent>(myBuyExtrasMenu_OnBuyClick);
            }
            BuyExtrasMenu.myBuyExtrasMenu.Init(prevMenu, displayLogo, logoFadeIn, logoFadeOut);
        }

        /// <summary>
        /// The hardware back button first closes an open message, such as the wait message shown
        /// during a purchase; the on-screen back button always leaves.
        /// </summary>
        private void myBuyExtrasMenu_OnBackButtonClick(object sender, dcEvent e)
        {
            if (BuyExtrasMenu.myBuyExtrasMenu.MessageVisible == true)
            {
                BuyExtrasMenu.myBuyExtrasMenu.HideMessage();
            }
            else
            {
                ActivateMenu(BuyExtrasMenu.myBuyExtrasMenu.prevMenu);
            }
        }

        private void myBuyExtrasMenu_OnBackClick(object sender, dcEvent e)
        {
            ActivateMenu(BuyExtrasMenu.myBuyExtrasMenu.prevMenu);
        }

        /// <summary>
        /// The wait message stays up until ExtrasBought replaces it with a success or error
        /// message.
        /// </summary>
        private void myBuyExtrasMenu_OnBuyClick(object sender, dcEvent e)
        {
            BuyExtrasMenu.myBuyExtrasMenu.ShowWaitMessage();
            myTransactions.BuyExtras();
        }


        /// <summary>
        /// Creates the collection shop once; each call sets the return menu, logo flags and the
        /// collection to offer.
        /// </summary>
        private void InitBuyCollectionMenu(dcMenu prevMenu, bool displayLogo, bool logoFadeIn, bool logoFadeOut, dcCollection colToBuy)
        {
            if (BuyCollectionMenu.myBuyCollectionMenu == null)
            {
                BuyCollectionMenu.myBuyCollectionMenu = new BuyCollectionMenu(GraphicsDevice);
                BuyCollectionMenu.myBuyCollectionMenu.OnBackClick += new EventHandler<dcEvent>(myBuyCollectionMenu_OnBackClick);
                BuyCollectionMenu.myBuyCollectionMenu.OnBackButtonClick += new EventHandler<dcEvent>(myBuyCollectionMenu_OnBackButtonClick);
                BuyCollectionMenu.myBuyCollectionMenu.OnBuyClick += new EventHandler<dcEvent>(myBuyCollectionMenu_OnBuyClick);
                BuyCollectionMenu.myBuyCollectionMenu.OnBuyAllClick += new EventHandler<dcEvent>(MyBuyCollectionMenu_OnBuyAllClick);

            }
            BuyCollectionMenu.myBuyCollectionMenu.Init(prevMenu, displayLogo, logoFadeIn, logoFadeOut, colToBuy);
        }

        private void myBuyCollectionMenu_OnBackButtonClick(object sender, dcEvent e)
        {
            if (BuyCollectionMenu.myBuyCollectionMenu.MessageVisible == true)
            {
                BuyCollectionMenu.myBuyCollectionMenu.HideMessage();
            }
            else
            {
                ActivateMenu(BuyCollectionMenu.myBuyCollectionMenu.prevMenu);
            }
        }

        private void myBuyCollectionMenu_OnBackClick(object sender, dcEvent e)
        {
            ActivateMenu(BuyCollectionMenu.myBuyCollectionMenu.prevMenu);
        }

        /// <summary>
        /// Buying one collection passes colToBuy.ID to the transaction service; the buy-all handler
        /// below passes Guid.Empty instead. Both show the wait message first, and CollectionBought
        /// reports the outcome.
        /// </summary>
        private void myBuyCollectionMenu_OnBuyClick(object sender, dcEvent e)
        {
            BuyCollectionMenu.myBuyCollectionMenu.ShowWaitMessage();
            myTransactions.BuyCollection(BuyCollectionMenu.myBuyCollectionMenu.colToBuy.ID);
        }

        private void MyBuyCollectionMenu_OnBuyAllClick(object sender, dcEvent e)
        {
            BuyCollectionMenu.myBuyCollectionMenu.ShowWaitMessage();
            myTransactions.BuyCollection(Guid.Empty);
        }

        /// <summary>
        /// Creates the help menu once and records the menu its back button returns to.
        /// </summary>
        private void InitHelpMenu(dcMenu prevMenu)
        {
            if (HelpMenu.myHelpMenu == null)
            {
                HelpMenu.myHelpMenu = new HelpMenu(GraphicsDevice);
                HelpMenu.myHelpMenu.OnBackClick += new EventHandler<dcEvent>(myHelpMenu_OnBackClick);
                HelpMenu.myHelpMenu.OnBackButtonClick += new EventHandler<dcEvent>(myHelpMenu_OnBackClick);
                HelpMenu.myHelpMenu.OnBuyClick += new EventHandler<dcEvent>(myHelpMenu_OnBuyClick);
            }
            HelpMenu.myHelpMenu.prevMenu = prevMenu;
        }

        /// <summary>
        /// The extras shop opened from help gets the help menu as return target.
        /// </summary>
        private void myHelpMenu_OnBuyClick(object sender, dcEvent e)
        {
            HelpMenu.myHelpMenu.AppearType = dcMenu.TransferType.right;
            HelpMenu.myHelpMenu.DisappearType = dcMenu.TransferType.right;
            InitBuyExtrasMenu(HelpMenu.myHelpMenu, true, false, false);
            ActivateMenu(BuyExtrasMenu.myBuyExtrasMenu);
        }

        /// <summary>
        /// Help slides left on the way back to whichever menu opened it.
        /// </summary>
        private void myHelpMenu_OnBackClick(object sender, dcEvent e)
        {
            HelpMenu.myHelpMenu.AppearType = dcMenu.TransferType.left;
            HelpMenu.myHelpMenu.DisappearType = dcMenu.TransferType.left;
            ActivateMenu(HelpMenu.myHelpMenu.prevMenu);
        }

        /// <summary>
        /// Creates the skip menu once and reinitialises it on each call with return menu, level and
        /// logo flags.
        /// </summary>
        private void InitSkipMenu(dcMenu prevMenu, dcLevel lvl, bool displayLogo, bool logoFadeIn, bool logoFadeOut)
        {
            if (SkipMenu.mySkipMenu == null)
            {
                SkipMenu.mySkipMenu = new SkipMenu(GraphicsDevice);
                SkipMenu.mySkipMenu.OnBackClick += new EventHandler<dcEvent>(mySkipMenu_OnBackClick);
                SkipMenu.mySkipMenu.OnBackButtonClick += new EventHandler<dcEvent>(mySkipMenu_OnBackClick);
                SkipMenu.mySkipMenu.OnSkipClick += new EventHandler<dcLevelEvent>(mySkipMenu_OnSkipClick);
                SkipMenu.mySkipMenu.OnBuyClick += new EventHandler<dcEvent>(mySkipMenu_OnBuyClick);
            }
            SkipMenu.mySkipMenu.Init(prevMenu, lvl, displayLogo, logoFadeIn, logoFadeOut);
        }

        /// <summary>
        /// When the skip menu sits over a running game the shop opens without logo or slide;
        /// otherwise it shows the logo and slides in from the right while the skip menu leaves
        /// left.
        /// </summary>
        private void mySkipMenu_OnBuyClick(object sender, dcEvent e)
        {
            if (SkipMenu.mySkipMenu.prevMenu is PlayMenu)
            {
                InitBuyExtrasMenu(SkipMenu.mySkipMenu, false, false, false);
                BuyExtrasMenu.myBuyExtrasMenu.DisappearType = dcMenu.TransferType.none;
                BuyExtrasMenu.myBuyExtrasMenu.AppearType = dcMenu.TransferType.none;
            }
            else
            {
                InitBuyExtrasMenu(SkipMenu.mySkipMenu, true, false, false);
                BuyExtrasMenu.myBuyExtrasMenu.DisappearType = dcMenu.TransferType.right;
                BuyExtrasMenu.myBuyExtrasMenu.AppearType = dcMenu.TransferType.right;
                SkipMenu.mySkipMenu.DisappearType = dcMenu.TransferType.left;
                SkipMenu.mySkipMenu.AppearType = dcMenu.TransferType.left;
            }

            ActivateMenu(BuyExtrasMenu.myBuyExtrasMenu);
        }

        /// <summary>
        /// Skipping costs 5 from pendingExtras, which may go below zero; with Extras 3 and
        /// pendingExtras 4, ExtraCount drops from 7 to 2. The skip is reported to the leaderboard,
        /// progress is saved, the count synced and the skip logged before returning to the level
        /// group menu, refreshed.
        /// </summary>
        private void mySkipMenu_OnSkipClick(object sender, dcLevelEvent e)
        {
            myProgress.myXmlCollections.pendingExtras -= 5;
            myLeaderboard.SkipLevel(e.level);
            myProgress.Save();
            myLeaderboard.UpdateExtraCount();
            myLogger.LogLevelSkip(e.level);

            SkipMenu.mySkipMenu.DisappearType = dcMenu.TransferType.down;
            LevelgroupMenu.myLevelgroupMenu.AppearType = dcMenu.TransferType.up;
            LevelgroupMenu.myLevelgroupMenu.RefreshData();
            ActivateMenu(LevelgroupMenu.myLevelgroupMenu);
        }

        /// <summary>
        /// Returning to a running game happens without slide; otherwise the skip menu slides right.
        /// </summary>
        private void mySkipMenu_OnBackClick(object sender, dcEvent e)
        {
            if (SkipMenu.mySkipMenu.prevMenu is PlayMenu)
            {
                SkipMenu.mySkipMenu.DisappearType = dcMenu.TransferType.none;
            }
            else
            {
                SkipMenu.mySkipMenu.DisappearType = dcMenu.TransferType.right;
            }
            ActivateMenu(SkipMenu.mySkipMenu.prevMenu);
        }

        /// <summary>
        /// Stops music, prepares the settings menu for in-game use with no prevMenu, creates the
        /// play menu once with its handlers, and initialises it with the saved language and the
        /// level selected in the level group menu before switching to a variable time step.
        /// </summary>
        private void InitPlayMenu()
        {
            StopMusic();
            InitSettingsMenu(null);

            if (PlayMenu.myPlayMenu == null)
            {
                PlayMenu.myPlayMenu = new PlayMenu(GraphicsDevice, false);
                PlayMenu.myPlayMenu.OnFinished += new EventHandler<dcEvent>(myPlayMenu_OnFinished);
                PlayMenu.myPlayMenu.OnNextLevel += new EventHandler<dcEvent>(myPlayMenu_OnNextLevel);
                PlayMenu.myPlayMenu.OnWon += new EventHandler<dcEvent>(myPlayMenu_OnWon);
                PlayMenu.myPlayMenu.OnSkipLevel += new EventHandler<dcLevelEvent>(myPlayMenu_OnSkipLevel);
            }
            PlayMenu.myPlayMenu.Init(myPrefs.Language, LevelgroupMenu.myLevelgroupMenu.SelectedLevel);
            myGfx.SetFixedTimeStep(false);
        }

        /// <summary>
        /// After a level the player either continues to the next level's start page, is offered the
        /// collection purchase, or returns to the level group when no next level can be played.
        /// </summary>
        private void myPlayMenu_OnNextLevel(object sender, dcEvent e)
        {
            if (LevelgroupMenu.myLevelgroupMenu.NextLevelAvailable == dcLevelgroup.NextLevelStatus.CanPlay)
            {
                // The purchase is required when the next level's index reaches 4 and the
                // collection is not bought: from LevelIndex 2 the next index is 3 and play
                // continues, from LevelIndex 3 it is 4 and the shop opens.
                if ((LevelgroupMenu.myLevelgroupMenu.SelectedLevel.LevelIndex + 1 >= 4) &&
                    (myProgress.IsCollectionBought(LevelgroupMenu.myLevelgroupMenu.Collection.ID) == false))
                {
                    StartMusic();
                    InitBuyCollectionMenu(LevelgroupMenu.myLevelgroupMenu, true, false, false, LevelgroupMenu.myLevelgroupMenu.Collection);

                    ActivateMenu(BuyCollectionMenu.myBuyCollectionMenu);
                }
                else
                {
                    // GotoNextLevel must run before InitLevelStartMenu, which reads the new
                    // SelectedLevel; music stays stopped on this path.
                    LevelgroupMenu.myLevelgroupMenu.GotoNextLevel();
                    InitLevelStartMenu();

                    ActivateMenu(LevelStartMenu.myLevelStartMenu);
                }
            }
            else
            {
                StartMusic();
                ActivateMenu(LevelgroupMenu.myLevelgroupMenu);
                LevelgroupMenu.myLevelgroupMenu.RefreshData();
            }
        }

        /// <summary>
        /// Leaving a game restarts the music and returns to the level group menu with refreshed
        /// data.
        /// </summary>
        private void myPlayMenu_OnFinished(object sender, dcEvent e)
        {
            StartMusic();
            ActivateMenu(LevelgroupMenu.myLevelgroupMenu);
            LevelgroupMenu.myLevelgroupMenu.RefreshData();
        }

        /// <summary>
        /// Used only in direct level mode, where finishing the level ends the program.
        /// </summary>
        private void myPlayMenu_OnFinishedTerminate(object sender, dcEvent e)
        {
            Quit();
        }

        private void myPlayMenu_OnWon(object sender, dcEvent e)
        {
        }

        /// <summary>
        /// The skip menu opens over the running game with the play menu as return target, no logo
        /// and no slide.
        /// </summary>
        private void myPlayMenu_OnSkipLevel(object sender, dcLevelEvent e)
        {
            InitSkipMenu(PlayMenu.myPlayMenu, e.level, false, false, false);
            SkipMenu.mySkipMenu.AppearType = dcMenu.TransferType.none;
            SkipMenu.mySkipMenu.DisappearType = dcMenu.TransferType.none;
            ActivateMenu(SkipMenu.mySkipMenu);
        }

        /// <summary>
        /// Token total shown to the player: confirmed Extras plus pendingExtras, which purchases
        /// raise and skips lower before syncing.
        /// </summary>
        internal static int ExtraCount
        {
            get
            {
                return myProgress.myXmlCollections.Extras + myProgress.myXmlCollections.pendingExtras;
            }
        }

        /// <summary>
        /// IDnotFound starts registration and returns early; NewUser then does the setup and
        /// refreshes the main menu. On success the leaderboard receives both collection lists and a
        /// changed player name is stored and saved; any other error only refreshes the connection
        /// display.
        /// </summary>
        private void Authenticated(object sender, dcLeaderboard.LeaderboardUserEventArgs e)
        {
            if(e.error == dcLeaderboard.LeaderboardError.IDnotFound)
            {
                myLeaderboard.NewUser();
                return;
            }
            if (e.error == dcLeaderboard.LeaderboardError.ok)
            {
                myLeaderboard.InitAfterAuthenticate(myCollections,myWorkshopCollections);

                if (e.newName != myPrefs.PlayerName1)
                {
                    myPrefs.PlayerName1 = e.newName;
                    myPrefs.Save();
                }
            }
            MainMenu.myMainMenu?.RefreshConnect();
        }

        /// <summary>
        /// Events are filtered on their collection id first. A levelIndex above -1 marks a level
        /// score, otherwise a collection score; menus are refreshed only when the sync reports a
        /// change.
        /// </summary>
        private void GetScoreRank(object sender, dcLeaderboard.LeaderboardScoreRankEventArgs e)
        {
            if (e.collectionId != null && e.collectionId != new Guid(new byte[16]))
            {
                if (e.levelIndex > -1)
                {
                    if (myLeaderboard.SyncLevelScore(e) == true)
                    {
                        // Each menu refresh is wrapped in its own empty catch, so one failing
                        // refresh does not stop the others or the callback.
                        try
                        {
                            LevelStartMenu.myLevelStartMenu?.RefreshHighscore();
                        }
                        catch
                        {
                        }
                        try
                        {
                            HighscoreLevelMenu.myHighscoreLevelMenu?.RefreshLevel(LevelgroupMenu.myLevelgroupMenu.SelectedLevel);
                        }
                        catch
                        {
                        }
                    }
                }
                else if (myLeaderboard.SyncCollectionScore(e, mySystemSettings.SyncFullScores) == true)
                {
                    try
                    {
                        CollectionListMenu.myCollectionListMenu?.RefreshCollectionHighscore(e.collectionId);
                    }
                    catch
                    {
                    }
                    try
                    {
                        // The level group and highscore menus are refreshed only when they
                        // currently show the collection named in the event.
                        if (LevelgroupMenu.myLevelgroupMenu?.Collection?.ID == e.collectionId)
                        {
                            LevelgroupMenu.myLevelgroupMenu.RefreshLeaderboard();
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        if (HighscoreCollectionMenu.myHighscoreCollectionMenu?.myCollection?.ID == e.collectionId)
                        {
                            HighscoreCollectionMenu.myHighscoreCollectionMenu.RefreshCollection(GetCollectionByGuid(e.collectionId));
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Same split as GetScoreRank for score lists: level lists refresh the level menus inside
        /// empty catches, collection lists refresh the list, level group and highscore menus
        /// without them when the leaderboard reports a change.
        /// </summary>
        private void GetScoreList(object sender, dcLeaderboard.LeaderboardScoreListEventArgs e)
        {
            if (e.collectionId != null && e.collectionId != new Guid(new byte[16]))
            {
                if (e.levelIndex > -1)
                {
                    myLeaderboard.RefreshLevelHighscore(e);
                    try
                    {
                        LevelStartMenu.myLevelStartMenu?.RefreshHighscore();
                    }
                    catch
                    {
                    }
                    try
                    {
                        HighscoreLevelMenu.myHighscoreLevelMenu?.RefreshLevel(LevelgroupMenu.myLevelgroupMenu.SelectedLevel);
                    }
                    catch
                    {
                    }
                }
                else if (myLeaderboard.RefreshCollectionHighscore(e) == true)
                {
                    CollectionListMenu.myCollectionListMenu?.RefreshCollectionHighscore(e.collectionId);
                    if (LevelgroupMenu.myLevelgroupMenu?.Collection?.ID == e.collectionId)
                    {
                        LevelgroupMenu.myLevelgroupMenu.RefreshLeaderboard();
                    }
                    if (HighscoreCollectionMenu.myHighscoreCollectionMenu?.myCollection?.ID == e.collectionId)
                    {
                        HighscoreCollectionMenu.myHighscoreCollectionMenu.RefreshCollection(GetCollectionByGuid(e.collectionId));
                    }
                }
            }
        }

        /// <summary>
        /// Result of the registration started in Authenticated; on success it performs the same
        /// setup as a successful login.
        /// </summary>
        private void NewUser(object sender, dcLeaderboard.LeaderboardUserEventArgs e)
        {
            if (e.error == dcLeaderboard.LeaderboardError.ok)
            {
                myLeaderboard.InitAfterAuthenticate(myCollections, myWorkshopCollections);

                if (e.newName != myPrefs.PlayerName1)
                {
                    myPrefs.PlayerName1 = e.newName;
                    myPrefs.Save();
                }
            }
            MainMenu.myMainMenu?.RefreshConnect();
        }

        /// <summary>
        /// Collection and level ranks are both updated from the same event before the level start,
        /// collection list and level group menus are refreshed.
        /// </summary>
        private void ScoreSubmitted(object sender, dcLeaderboard.LeaderboardRankEventArgs e)
        {
            if (e.collectionId != null && e.collectionId != new Guid(new byte[16]))
            {
                myLeaderboard.UpdateCollectionRank(e);
                myLeaderboard.UpdateLevelRank(e);

                try
                {
                    LevelStartMenu.myLevelStartMenu?.RefreshHighscore();
                }
                catch
                {
                }
                CollectionListMenu.myCollectionListMenu?.RefreshCollectionHighscore(e.collectionId);
                
                if (LevelgroupMenu.myLevelgroupMenu?.Collection.ID == e.collectionId)
                {
                    LevelgroupMenu.myLevelgroupMenu.RefreshLeaderboard();
                }
            }
        }

        /// <summary>
        /// Nothing happens before the main menu exists. On success the new name and icon are stored
        /// and saved; the settings menu is told the result either way so it can finish its pending
        /// name change.
        /// </summary>
        private void UserInfoChanged(object sender, dcLeaderboard.LeaderboardUserEventArgs e)
        {
            if (MainMenu.myMainMenu != null)
            {
                if (e.error == dcLeaderboard.LeaderboardError.ok)
                {
                    myPrefs.PlayerName1 = e.newName;
                    myPrefs.Icon = dcLeaderboard.Int2Icon(e.newIcon);
                    myPrefs.Save();
                }

                SettingsMenu.mySettingsMenu?.NameChangeCompleted(e.error);

                MainMenu.myMainMenu.RefreshConnect();
            }
        }

        /// <summary>
        /// Forwards the result to the mail menu, if it exists, so it can end its pending change.
        /// </summary>
        private void MailPwChanged(object sender, dcLeaderboard.LeaderboardErrorEventArgs e)
        {
            SettingsMailMenu.mySettingsMailMenu?.MailPwChangeCompleted(e.error);
        }

        /// <summary>
        /// After updating group progress, every local collection from both lists is looked up in
        /// the server's list by its integer game id, and collections not found there are uploaded.
        /// The search is linear, so the cost grows with collections times list entries; nothing
        /// happens on an error.
        /// </summary>
        private void GetProgressList(object sender, dcLeaderboard.LeaderboardProgressListEventArgs e)
        {
            if (e.error == dcLeaderboard.LeaderboardError.ok)
            {
                myLeaderboard.UpdateGroupsProgress(e);

                foreach (dcCollection c in myCollections)
                {
                    // IDs are compared in the leaderboard's integer form produced by Guid2Int, not
                    // as Guids.
                    int gameID = myLeaderboard.Guid2Int(c.ID);

                    bool exists = false;
                    for (int i = 0; i < e.progressList.Count; i++)
                    {
                        if (e.progressList[i].gameID == gameID)
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (!exists)
                    {
                        myLeaderboard.UploadNewCollection(c);
                    }
                }
                foreach (dcCollection c in myWorkshopCollections)
                {
                    int gameID = myLeaderboard.Guid2Int(c.ID);

                    bool exists = false;
                    for (int i = 0; i < e.progressList.Count; i++)
                    {
                        if (e.progressList[i].gameID == gameID)
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (!exists)
                    {
                        myLeaderboard.UploadNewCollection(c);
                    }
                }
            }
        }


        /// <summary>
        /// When the group score sync reports a change, the same three menus as in GetScoreList are
        /// refreshed for the collection in the event.
        /// </summary>
        private void GetScoreAll(object sender, dcLeaderboard.LeaderboardScoreAllEventArgs e)
        {
            if (myLeaderboard.SyncGroupScore(e) == true)
            {
                CollectionListMenu.myCollectionListMenu?.RefreshCollectionHighscore(e.collectionId);
                if (LevelgroupMenu.myLevelgroupMenu?.Collection.ID == e.collectionId)
                {
                    LevelgroupMenu.myLevelgroupMenu.RefreshLeaderboard();
                }
                if (HighscoreCollectionMenu.myHighscoreCollectionMenu?.myCollection.ID == e.collectionId)
                {
                    HighscoreCollectionMenu.myHighscoreCollectionMenu.RefreshCollection(GetCollectionByGuid(e.collectionId));
                }
            }
        }

        /// <summary>
        /// Confirmed and pending extra counts are synced separately, and each result refreshes the
        /// token count on the level start menu.
        /// </summary>
        private void GetExtras(object sender, dcLeaderboard.LeaderboardExtrasEventArgs e)
        {
            myLeaderboard.SyncExtras(e);
            LevelStartMenu.myLevelStartMenu?.RefreshExtras();
        }

        private void SetExtras(object sender, dcLeaderboard.LeaderboardExtrasDeltaEventArgs e)
        {
            myLeaderboard.SyncPendingExtras(e);
            LevelStartMenu.myLevelStartMenu?.RefreshExtras();
        }

        /// <summary>
        /// Removes the log entry the server confirmed, identified by the event's id.
        /// </summary>
        private void LogCompleted(object sender, dcLeaderboard.LeaderboardLogCompletedEventArgs e)
        {
            myLogger.RemoveLog(e.id);
        }

        /// <summary>
        /// A failed request still updates the friends menu, with null, so it can leave its waiting
        /// state; results arriving while the menu doesn't exist are dropped.
        /// </summary>
        private void GetFriendsList(object sender, dcLeaderboard.LeaderboardFriendsListEventArgs e)
        {
            if (FriendsMenu.myFriendsMenu != null)
            {
                if (e.error == dcLeaderboard.LeaderboardError.ok)
                {
                    FriendsMenu.myFriendsMenu.SetFriends(e.friends);
                }
                else
                {
                    FriendsMenu.myFriendsMenu.SetFriends(null);
                }
            }
        }

        /// <summary>
        /// Same pattern for pending offers.
        /// </summary>
        private void GetFriendsOfferList(object sender, dcLeaderboard.LeaderboardFriendsListEventArgs e)
        {
            if (FriendsOfferMenu.myFriendsOfferMenu != null)
            {
                if (e.error == dcLeaderboard.LeaderboardError.ok)
                {
                    FriendsOfferMenu.myFriendsOfferMenu.SetFriendsOffers(e.friends);
                }
                else
                {
                    FriendsOfferMenu.myFriendsOfferMenu.SetFriendsOffers(null);
                }
            }
        }

        /// <summary>
        /// The main menu is updated without a null check, so this callback must only arrive after
        /// the main menu exists; the friends menu is updated when present.
        /// </summary>
        private void GetFriendOfferCount(object sender, dcLeaderboard.LeaderboardFriendOfferCountEventArgs e)
        {
            MainMenu.myMainMenu.SetFriendsInviteCount(e.count);
            FriendsMenu.myFriendsMenu?.SetFriendsInviteCount(e.count);
        }

        /// <summary>
        /// Alias change and removal results are forwarded to the detail page, if it exists.
        /// </summary>
        private void ChangeFriendName(object sender, dcLeaderboard.LeaderboardFriendEventArgs e)
        {
            FriendsDetailMenu.myFriendsDetailMenu?.AliasChangeCompleted(e.error);
        }

        private void RemoveFriend(object sender, dcLeaderboard.LeaderboardFriendEventArgs e)
        {
            FriendsDetailMenu.myFriendsDetailMenu?.RemoveCompleted(e.error);
        }

        /// <summary>
        /// On error the invite page receives null results along with the error code.
        /// </summary>
        private void SearchFriends(object sender, dcLeaderboard.LeaderboardFriendsListEventArgs e)
        {
            if (FriendsInviteMenu.myFriendsInviteMenu != null)
            {
                if (e.error == dcLeaderboard.LeaderboardError.ok)
                {
                    FriendsInviteMenu.myFriendsInviteMenu.SearchCompleted(e.friends,e.error);
                }
                else
                {
                    FriendsInviteMenu.myFriendsInviteMenu.SearchCompleted(null, e.error);
                }
            }

        }

        /// <summary>
        /// A successful purchase adds 5 to pendingExtras (pending 2 becomes 7), saves progress,
        /// syncs the count with the leaderboard, shows the confirmation and refreshes token
        /// displays; any other result shows the buy error.
        /// </summary>
        internal void ExtrasBought(object sender, dcTransactions.TransactionEventArgs e)
        {
            if (e.error == dcTransactions.TransactionError.Purchased)
            {
                myProgress.myXmlCollections.pendingExtras = myProgress.myXmlCollections.pendingExtras + 5;
                myProgress.Save();
                myLeaderboard.UpdateExtraCount();

                BuyExtrasMenu.myBuyExtrasMenu.Show5TokensBought();
                RefreshExtras();
            }
            else
            {
                BuyExtrasMenu.myBuyExtrasMenu.ShowBuyError();
            }
        }

        /// <summary>
        /// Refreshes the token count on the skip, level group and level start menus that currently
        /// exist.
        /// </summary>
        private void RefreshExtras()
        {
            SkipMenu.mySkipMenu?.RefreshExtras();
            LevelgroupMenu.myLevelgroupMenu?.RefreshExtras();
            LevelStartMenu.myLevelStartMenu?.RefreshExtras();
        }

        /// <summary>
        /// Purchased and notPurchased both update the saved bought flag, as "1" or "0", of the
        /// first progress entry whose guid string equals the item; progress is saved and the level
        /// menus refreshed if they show that collection. Only Purchased shows the success message,
        /// every other result shows the buy error.
        /// </summary>
        internal void CollectionBought(object sender, dcTransactions.TransactionGuidEventArgs e)
        {
            if ((e.error == dcTransactions.TransactionError.Purchased) ||
                (e.error == dcTransactions.TransactionError.notPurchased))
            {
                string bought = e.error == dcTransactions.TransactionError.Purchased ? "1" : "0";
                for (int i = 0; i < myProgress.myXmlCollections.Collection.Length; i++)
                {
                    if (myProgress.myXmlCollections.Collection[i].guid == e.item.ToString())
                    {
                        myProgress.myXmlCollections.Collection[i].bought = bought;
                        myProgress.Save();
                        // ResetBought runs before RefreshData so the level group re-reads the
                        // purchase state it shows.
                        if (LevelgroupMenu.myLevelgroupMenu?.Collection.ID == e.item)
                        {
                            LevelgroupMenu.myLevelgroupMenu.ResetBought();
                            LevelgroupMenu.myLevelgroupMenu.RefreshData();
                        }
                        if (LevelStartMenu.myLevelStartMenu != null)
                        {
                            LevelStartMenu.myLevelStartMenu.RefreshData();
                        }
                        break;
                    }
                }

                if (e.error == dcTransactions.TransactionError.Purchased)
                    BuyCollectionMenu.myBuyCollectionMenu.ShowCollectionBought();
                else
                    BuyCollectionMenu.myBuyCollectionMenu.ShowBuyError();
            }
            else
            {
                BuyCollectionMenu.myBuyCollectionMenu.ShowBuyError();
            }
        }

        /// <summary>
        /// Same mapping as CollectionBought, but the entry is written and saved only when the
        /// stored flag differs, and no message is shown since no purchase was started.
        /// </summary>
        internal void CollectionChecked(object sender, dcTransactions.TransactionGuidEventArgs e)
        {
            if ((e.error == dcTransactions.TransactionError.Purchased) ||
                (e.error == dcTransactions.TransactionError.notPurchased))
            {
                string bought = e.error == dcTransactions.TransactionError.Purchased ? "1" : "0";
                for (int i = 0; i < myProgress.myXmlCollections.Collection.Length; i++)
                {
                    if (myProgress.myXmlCollections.Collection[i].guid == e.item.ToString())
                    {
                        if (myProgress.myXmlCollections.Collection[i].bought != bought)
                        {
                            myProgress.myXmlCollections.Collection[i].bought = bought;
                            myProgress.Save();

                            if (LevelgroupMenu.myLevelgroupMenu?.Collection.ID == e.item)
                            {
                                LevelgroupMenu.myLevelgroupMenu.ResetBought();
                                LevelgroupMenu.myLevelgroupMenu.RefreshData();
                            }
                            LevelStartMenu.myLevelStartMenu?.RefreshData();
                        }
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// Passes the localised price and currency code to the collection shop, if it exists.
        /// </summary>
        internal void TransactionInfo(object sender, dcTransactions.TransactionGuidInfoEventArgs e)
        {
            BuyCollectionMenu.myBuyCollectionMenu?.UpdateInfo(e.localPrice, e.currencyCode);
        }

        /// <summary>
        /// Returns the cached collection when present; otherwise searches myCollections and then
        /// myWorkshopCollections, caching and returning the first match, or null when neither list
        /// has it.
        /// </summary>
        internal static dcCollection GetCollectionByGuid(Guid groupid)
        {
            if (myColDic.ContainsKey(groupid))
            {
                return myColDic[groupid];
            }
            for (int i = 0; i < myCollections.Count; i++)
            {
                // Each element is tried up to 3 times: an exception is logged, followed by a sleep
                // of version3 and a retry; after the third failure the search moves on to the next
                // index. A successful check without a match sets b to end the retries.
                int count = 3;
                bool b = false;
                while (!b && count >0)
                {
                    try
                    {
                        if (myCollections[i].ID == groupid)
                        {
                            myColDic.TryAdd(myCollections[i].ID, myCollections[i]);
                            return myCollections[i];
                        }
                        b = true;
                    }
                    catch
                    {
                        dcXnaGameBase.LogText(string.Format("Error1 accessing Collection {0}", groupid));
                        myHelper.Sleep(version3);
                        count--;
                    }
                }

            }
            //else check in workshop levels
            for (int i = 0; i < myWorkshopCollections.Count; i++)
            {
                int count = 3;
                bool b = false;
                while (!b && count > 0)
                {
                    try
                    {
                        if (myWorkshopCollections[i].ID == groupid)
                        {
                            myColDic.TryAdd(myWorkshopCollections[i].ID, myWorkshopCollections[i]);
                            return myWorkshopCollections[i];
                        }
                        b = true;
                    }
                    catch
                    {
                        dcXnaGameBase.LogText(string.Format("Error2 accessing Collection {0}", groupid));
                        myHelper.Sleep(version3);
                        count--;
                    }
                }

            }
            // Not found in either list; null results are not cached, so the next call searches
            // again.
            return null;
        }

        /// <summary>
        /// Detects focus changes, then, once the blend state exists, polls menu input when no game
        /// is running and updates the previous and current menus.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // isActive and Game.IsActive differ only on the frame after a focus change, so each
            // handler runs once per change.
            if (isActive == true && !IsActive)
            {
                GraphicsDevice_DeviceLost(null, null);
            }
            else
            {
                if (isActive == false && IsActive)
                {
                    GraphicsDevice_DeviceIsBack(null, null);
                }
            }
            if (fadeBlendState != null)
            {
                // Menu input is only polled while no game is running; during play the play menu
                // handles input.
                if (PlayMenu.gameRunning == false)
                {
                    myInput.PollForMenu();
                }

                if (myPreviousMenu != null)
                {
                    // The previous menu is updated with true, which appears to mark it as the
                    // outgoing one, and is dropped once it reports finished.
                    myPreviousMenu.Update(true);
                    if (myPreviousMenu.Status == dcMenu.MenuStatus.finished)
                    {
                        myPreviousMenu = null;
                    }
                }
                // A menu whose Status is none is neither updated nor drawn.
                if ((myCurrentMenu != null) && (myCurrentMenu.Status != dcMenu.MenuStatus.none))
                {
                    myCurrentMenu.Update(false);
                }
            }
        }


        /// <summary>
        /// Each menu first renders into its own texture via Draw; then the back buffer is cleared
        /// to black and the textures are drawn with fadeBlendState at their transfer offsets,
        /// previous menu below current. Before loading finishes only the current menu is drawn this
        /// way.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            if (fadeBlendState != null)
            {
                if (loadingFinished == true)
                {
                    // highlight advances once per frame and each colour lasts two frames; with 8
                    // colours it runs 0 to 15 and resets on reaching 16.
                    dcControl.highlight++;
                    if (dcControl.highlight / 2 >= dcControl.colors.Length)
                    {
                        dcControl.highlight = 0;
                    }
                    if (myPreviousMenu != null)
                    {
                        myPreviousMenu.Draw(true, false);
                    }
                    if ((myCurrentMenu != null) && (myCurrentMenu.Status != dcMenu.MenuStatus.none))
                    {
                        // Menus implementing IMenuInit get the device and sprite batch every frame
                        // before drawing.
                        if (myCurrentMenu is IMenuInit)
                        {
                            ((IMenuInit)myCurrentMenu).InitGfx(base.GraphicsDevice, spriteBatch);
                        }
                        myCurrentMenu.Draw(false, doKeyboardMenu);
                    }

                    // Menu Draw calls render to their own targets, so the back buffer is selected
                    // again before compositing.
                    GraphicsDevice.SetRenderTarget(null);
                    GraphicsDevice.Clear(Color.Black);

                    spriteBatch.Begin(SpriteSortMode.Deferred, fadeBlendState);

                    // The logo fades out with the outgoing menu's StatusCounter (alpha
                    // StatusCounter × 16, e.g. 10 gives 160), or fades in with the incoming one's
                    // ((15 − StatusCounter) × 16, e.g. 10 gives 80), otherwise it is drawn in the
                    // standard logo colour when the current menu shows it.
                    if (myPreviousMenu?.GetLogoFadeOut(myCurrentMenu) == true)
                    {
                        myGfx.DrawLogo(new Color(myPrefs.LogoColor, myPrefs.LogoColor, myPrefs.LogoColor, myPreviousMenu.StatusCounter * 16));
                    }
                    else
                    {
                        if (myCurrentMenu?.DisplayLogo == true)
                        {
                            if ((myCurrentMenu.GetLogoFadeIn(myPreviousMenu)))
                            {
                                myGfx.DrawLogo(new Color(myPrefs.LogoColor, myPrefs.LogoColor, myPrefs.LogoColor,
                                    (15 - myCurrentMenu.StatusCounter) * 16));
                            }
                            else
                            {
                                myGfx.DrawLogo(myGfx.logoColor);
                            }
                        }
                    }

                    // A disappearing menu with FadeOut set is drawn with alpha StatusCounter × 16;
                    // otherwise it is drawn opaque at its slide offset.
                    if (myPreviousMenu?.Texture != null)
                    {
                        if ((myPreviousMenu.Status == dcMenu.MenuStatus.disappearing) && (myPreviousMenu.FadeOut == true))
                        {
                            spriteBatch.Draw(myPreviousMenu.Texture,
                                                new Rectangle(myPreviousMenu.TransferOffsetX, myPreviousMenu.TransferOffsetY,
                                                    myPreviousMenu.Texture.Width, myPreviousMenu.Texture.Height),
                                                new Color(255, 255, 255, (myPreviousMenu.StatusCounter * 16)));
                        }
                        else
                        {
                            spriteBatch.Draw(myPreviousMenu.Texture,
                                                new Rectangle(myPreviousMenu.TransferOffsetX, myPreviousMenu.TransferOffsetY,
                                                    myPreviousMenu.Texture.Width, myPreviousMenu.Texture.Height),
                                                Color.White);
                        }
                    }
                    if ((myCurrentMenu != null) && (myCurrentMenu.Status != dcMenu.MenuStatus.none))
                    {
                        // An appearing menu with FadeIn set uses the mirrored alpha (15 −
                        // StatusCounter) × 16, so at StatusCounter 15 it is invisible and at 0 it
                        // reaches 240.
                        if ((myCurrentMenu.Status == dcMenu.MenuStatus.appearing) && (myCurrentMenu.FadeIn == true))
                        {
                            spriteBatch.Draw(myCurrentMenu.Texture,
                                new Rectangle(myCurrentMenu.TransferOffsetX, myCurrentMenu.TransferOffsetY,
                                    myCurrentMenu.Texture.Width, myCurrentMenu.Texture.Height),
                                new Color(255, 255, 255, ((15 - myCurrentMenu.StatusCounter) * 16)));
                        }
                        else
                        {
                            spriteBatch.Draw(myCurrentMenu.Texture,
                                new Rectangle(myCurrentMenu.TransferOffsetX, myCurrentMenu.TransferOffsetY,
                                    myCurrentMenu.Texture.Width, myCurrentMenu.Texture.Height),
                                Color.White);
                        }
                    }

                    spriteBatch.End();
                }
                else
                {
                    // Loading path: only the current menu, normally the logo menu, is rendered and
                    // composited, with the same fade-in rule and no logo overlay or previous menu.
                    if ((myCurrentMenu != null) && (myCurrentMenu.Status != dcMenu.MenuStatus.none))
                    {
                        myCurrentMenu.Draw(false, doKeyboardMenu);
                    }

                    GraphicsDevice.SetRenderTarget(null);
                    GraphicsDevice.Clear(Color.Black);
                    spriteBatch.Begin(SpriteSortMode.Deferred, fadeBlendState);

                    if ((myCurrentMenu != null) && (myCurrentMenu.Status != dcMenu.MenuStatus.none))
                    {
                        if ((myCurrentMenu.Status == dcMenu.MenuStatus.appearing) && (myCurrentMenu.FadeIn == true))
                        {
                            spriteBatch.Draw(myCurrentMenu.Texture,
                                new Rectangle(myCurrentMenu.TransferOffsetX, myCurrentMenu.TransferOffsetY,
                                    myCurrentMenu.Texture.Width, myCurrentMenu.Texture.Height),
                                new Color(255, 255, 255, ((15 - myCurrentMenu.StatusCounter) * 16)));
                        }
                        else
                        {
                            spriteBatch.Draw(myCurrentMenu.Texture,
                                new Rectangle(myCurrentMenu.TransferOffsetX, myCurrentMenu.TransferOffsetY,
                                    myCurrentMenu.Texture.Width, myCurrentMenu.Texture.Height),
                                Color.White);
                        }
                    }
                    spriteBatch.End();
                }

            }
        }
    }
}
