/*
 * Reads keyboard, gamepad, mouse and touch input through the XNA input APIs and turns it into
 * per-frame game queries and menu events. For game play, the caller runs PollForGame for a player
 * to take new keyboard, gamepad and touch snapshots, then asks KeyPressedGame whether a logical
 * dcKeys action is held. Touches are matched against the on-screen pad and button rectangles from
 * InitTouchArea and tracked by finger id through TouchPress, TouchMove and TouchRelease. For
 * menus, PollForMenu compares fresh snapshots with the previous ones and raises the OnKeyMenu*,
 * mouse and touch events on release or move edges. Game and menu keep separate snapshot pairs, so
 * polling one never shifts the edge detection of the other.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using System;
using System.Linq;

namespace DiamondCaves.gameEngine
{
    internal class dcXnaInput : dcInput
    {
        /// <summary>
        /// Device switches; every poll and query checks the matching flag before reading its
        /// device, so a disabled device contributes nothing.
        /// </summary>
        protected bool useKeyboard = false;
        /// <summary>
        /// Current and previous keyboard snapshots for game play; KeyReleasedGame compares the two
        /// to find a key that went up between the last two PollForGame calls.
        /// </summary>
        protected KeyboardState fKeyboardStateGame;
        protected KeyboardState fOldKeyboardStateGame;
        /// <summary>
        /// A second pair for menus, so PollForMenu and PollForGame can both run without overwriting
        /// each other's previous state.
        /// </summary>
        protected KeyboardState fKeyboardStateMenu;
        protected KeyboardState fOldKeyboardStateMenu;

        /// <summary>
        /// Menu navigation events, raised by PollForMenu when a key or button is released, not when
        /// it is pressed.
        /// </summary>
        internal event KeyMenuEvent OnKeyMenuUp;
        internal event KeyMenuEvent OnKeyMenuDown;
        internal event KeyMenuEvent OnKeyMenuLeft;
        internal event KeyMenuEvent OnKeyMenuRight;
        internal event KeyMenuEvent OnKeyMenuSelect;
        internal delegate void KeyMenuEvent();
        /// <summary>
        /// Raised once with the first pressed key while needRawKey is set; see PollForMenu.
        /// </summary>
        internal event RawKeyPressed OnRawKeyPressed;
        internal delegate void RawKeyPressed(Keys key);

        protected bool useMouse = false;
        /// <summary>
        /// Previous and current mouse snapshots; PollForMenu compares the left button in both to
        /// find press, hold and release.
        /// </summary>
        MouseState fOldMouseState;
        MouseState fMouseState;
        /// <summary>
        /// Position where the left button went down, compared with the release position to tell a
        /// click from a drag.
        /// </summary>
        int startX;
        int startY;
        /// <summary>
        /// Last position passed to OnMouseDrag, so each drag event covers only the movement since
        /// the previous event.
        /// </summary>
        int posX;
        int posY;

        internal event MouseClick OnMouseClick;
        internal delegate void MouseClick(int x, int y);

        internal event MouseScroll OnMouseScroll;
        internal delegate void MouseScroll(int x, int y, int delta);

        /// <summary>
        /// Both events take (previous x, previous y, new x, new y); OnMouseDragEnd carries the
        /// final segment at release.
        /// </summary>
        internal event MouseDrag OnMouseDrag;
        internal event MouseDrag OnMouseDragEnd;
        internal delegate void MouseDrag(int x1, int y1, int x2, int y2);

        protected bool useGamePad = false;
        /// <summary>
        /// Per-player game snapshots indexed by playerNum - 1. The constructor sizes them to 2, so
        /// only players 1 and 2 can be polled or queried.
        /// </summary>
        readonly GamePadState[] fGamePadStateGame;
        readonly GamePadState[] fOldGamePadStateGame;
        /// <summary>
        /// Menu snapshots come from gamepad index 0 only.
        /// </summary>
        GamePadState fGamePadStateMenu;
        GamePadState fOldGamePadStateMenu;

        protected bool useTouch;

        internal event TouchPressed OnTouchPressedMenu;
        internal event TouchMoved OnTouchMovedMenu;
        internal event TouchDrag OnTouchDrag;
        internal event TouchDrag OnTouchDragEnd;
        /// <summary>
        /// Menu and game touch snapshots are kept apart for the same reason as the keyboard pairs.
        /// </summary>
        protected TouchCollection fTouchCollectionMenu;
        protected TouchCollection fOldTouchCollectionMenu;
        protected TouchCollection fTouchCollectionGame;
        protected TouchCollection fOldTouchCollectionGame;
        /// <summary>
        /// Screen rectangles in pixels, laid out by InitTouchArea. The four direction rectangles
        /// overlap, and the Hit* triangle tests decide which direction a point belongs to.
        /// </summary>
        internal Rectangle fRectUp;
        internal Rectangle fRectDown;
        internal Rectangle fRectLeft;
        internal Rectangle fRectRight;
        internal Rectangle fRectTouch;
        internal Rectangle fRectIgnit;
        internal Rectangle fRectMenu;
        /// <summary>
        /// Virtual buttons read by KeyPressedGame for both players. Check* and TouchPress set them;
        /// TouchMove, TouchRelease and ResetTouch clear them.
        /// </summary>
        bool fUp = false;
        bool fDown = false;
        bool fLeft = false;
        bool fRight = false;
        bool fTouch = false;
        bool fIgnit = false;
        /// <summary>
        /// Countdown set to 2 when a touch lands in fRectMenu. BackTouchPressed reports back and
        /// decrements it while it is above 0, so one touch gives up to two back reports.
        /// TouchRelease zeroes it if the finger lifts first.
        /// </summary>
        int fMenu = 0;
        /// <summary>
        /// Id of the finger that set each flag, so a move or release clears only the flags that
        /// finger owns.
        /// </summary>
        int fUpId = 0;
        int fDownId = 0;
        int fLeftId = 0;
        int fRightId = 0;
        int fTouchId = 0;
        int fIgnitId = 0;
        int fMenuId = 0;
        /// <summary>
        /// Together with fTouch these make the fire zone toggle; TouchPress and TouchRelease trace
        /// the cycle.
        /// </summary>
        bool fTouchPressed = false;
        bool fTouchUsed = false;
        /// <summary>
        /// Whether the previous PollForMenu read a horizontal drag, so OnTouchDragEnd fires once on
        /// the first poll without one.
        /// </summary>
        bool oldDrag = false;
        internal delegate void TouchPressed(int x, int y, int id);
        internal delegate void TouchMoved(int x, int y, int id, int delta);
        internal delegate void TouchDrag(int x, int y, int deltax, int deltay);

        /// <summary>
        /// Set when any gesture was read. The next released touch in the menu is then consumed
        /// without raising OnTouchPressedMenu, so lifting a finger after a drag is not also a tap.
        /// </summary>
        bool hasGesture = false;

        /// <summary>
        /// When true, PollForMenu waits for any key, reports it through OnRawKeyPressed and clears
        /// the flag; normal menu handling is skipped meanwhile.
        /// </summary>
        internal bool needRawKey = false;
        /// <summary>
        /// When true, PollForMenu raises nothing until no key is down, then clears the flag and
        /// resumes on the next poll.
        /// </summary>
        internal bool waitForKeysUp = false;

        /// <summary>
        /// The device properties below only store the flag; a change takes effect on the next poll,
        /// which compares against whatever snapshot was stored before.
        /// </summary>
        internal bool UseKeyboard
        {
            get
            {
                return useKeyboard;
            }
            set
            {
                if (value != useKeyboard) useKeyboard = value;
            }
        }

        internal bool UseGamePad
        {
            get
            {
                return useGamePad;
            }
            set
            {
                if (value != useGamePad) useGamePad = value;
            }
        }

        internal bool UseMouse
        {
            get
            {
                return useMouse;
            }
            set
            {
                if (value != useMouse) useMouse = value;
            }
        }

        internal bool UseTouch
        {
            get
            {
                return useTouch;
            }
            set
            {
                if (value != useTouch) useTouch = value;
            }
        }

        /// <summary>
        /// Both per-player gamepad arrays get two slots, fixing the player count at two.
        /// </summary>
        internal dcXnaInput(bool useKeyboard, bool useMouse, bool useGamePad, bool useTouch) : base()
        {
            this.useKeyboard = useKeyboard;
            this.useMouse = useMouse;
            this.useGamePad = useGamePad;
            this.useTouch = useTouch;
            fGamePadStateGame = new GamePadState[2];
            fOldGamePadStateGame = new GamePadState[2];
        }

        /// <summary>
        /// Enables horizontal and vertical drag gestures when touch is on. PollForMenu acts only on
        /// HorizontalDrag; a vertical drag still sets hasGesture and so swallows the following tap.
        /// </summary>
        internal override void Init()
        {
            if (useTouch)
            {
                TouchPanel.EnabledGestures = GestureType.HorizontalDrag | GestureType.VerticalDrag;
            }
        }

        /// <summary>
        /// Clears direction, ignite and menu flags and every stored id. fTouch and its two helpers
        /// are left alone, so the latched fire toggle survives frames with no finger down.
        /// </summary>
        internal void ResetTouch()
        {
            fUp = false;
            fDown = false;
            fLeft = false;
            fRight = false;
            fIgnit = false;
            fMenu = 0;
            fUpId = 0;
            fDownId = 0;
            fLeftId = 0;
            fRightId = 0;
            fTouchId = 0;
            fIgnitId = 0;
            fMenuId = 0;
        }

        /// <summary>
        /// Lays out the touch controls at the bottom of the screen, scaled by dcXnaScaler.Factor.
        /// With Factor 1 on an 800x480 screen and right false, Up is 240x120 at (0,240), Down
        /// 240x120 at (0,360), Left 120x240 at (0,240) and Right 120x240 at (120,240). Together
        /// they cover one 240x240 square, which the Hit* tests split along its diagonals. Ignite
        /// and fire go on the opposite edge, and the menu strip spans the top 100 pixels.
        /// </summary>
        public void InitTouchArea(bool right)
        {
            fRectMenu.X = 0;
            fRectMenu.Y = 0;
            fRectMenu.Width = dcXnaScaler.realScreenWidth;
            fRectMenu.Height = (int)(100 * dcXnaScaler.Factor);
            fRectUp.Width = (int)(240 * dcXnaScaler.Factor);
            fRectUp.Height = (int)(120 * dcXnaScaler.Factor);
            fRectUp.Y = dcXnaScaler.realScreenHeight - fRectUp.Height * 2;
            fRectLeft.Width = (int)(120 * dcXnaScaler.Factor);
            fRectLeft.Height = (int)(240 * dcXnaScaler.Factor);
            fRectLeft.Y = dcXnaScaler.realScreenHeight - fRectLeft.Height;
            fRectRight.Width = (int)(120 * dcXnaScaler.Factor);
            fRectRight.Height = (int)(240 * dcXnaScaler.Factor);
            fRectRight.Y = dcXnaScaler.realScreenHeight - fRectRight.Height;
            fRectDown.Width = (int)(240 * dcXnaScaler.Factor);
            fRectDown.Height = (int)(120 * dcXnaScaler.Factor);
            fRectDown.Y = dcXnaScaler.realScreenHeight - fRectDown.Height;
            fRectIgnit.Y = (int)(180 * dcXnaScaler.Factor);
            fRectIgnit.Width = (int)(120 * dcXnaScaler.Factor);
            fRectIgnit.Height = (int)(120 * dcXnaScaler.Factor);
            fRectTouch.Y = (int)(320 * dcXnaScaler.Factor);
            fRectTouch.Width = (int)(160 * dcXnaScaler.Factor);
            fRectTouch.Height = (int)(160 * dcXnaScaler.Factor);
            // Mirrors the pad to the right edge. Left's X subtracts one extra 120-unit width, so
            // Left sits just inside Right, as in the left-hand layout. Ignite and fire then move
            // to the left edge.
            if (right)
            {
                fRectUp.X = dcXnaScaler.realScreenWidth - fRectUp.Width;
                fRectLeft.X = dcXnaScaler.realScreenWidth - (int)(120 * dcXnaScaler.Factor) - fRectLeft.Width;
                fRectRight.X = dcXnaScaler.realScreenWidth - fRectRight.Width;
                fRectDown.X = dcXnaScaler.realScreenWidth - fRectDown.Width;
                fRectIgnit.X = 0;
                fRectTouch.X = 0;
            }
            else
            {
                fRectUp.X = 0;
                fRectLeft.X = 0;
                fRectRight.X = (int)(120 * dcXnaScaler.Factor);
                fRectDown.X = 0;
                fRectIgnit.X = dcXnaScaler.realScreenWidth - fRectIgnit.Width;
                fRectTouch.X = dcXnaScaler.realScreenWidth - fRectTouch.Width;
            }
        }

        /// <summary>
        /// Checks keyboard, then gamepad, then touch, and returns true as soon as any enabled
        /// device reports the action. It reads only the snapshots from the last PollForGame and
        /// never polls itself.
        /// </summary>
        internal override bool KeyPressedGame(dcKeys key)
        {
            if (useKeyboard)
            {
                switch (key)
                {
                    case dcKeys.Up1:
                        // When Is2PlayerGame is false, each player-1 action also accepts player
                        // 2's binding, so either key set drives the single player. Player-2
                        // actions always check only player 2's binding. Every player-1 case below
                        // follows this pattern.
                        if (Is2PlayerGame)
                        {
                            if (fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player1_KeyUp)) return true;
                        }
                        else
                        {
                            if (
                                fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player1_KeyUp) ||
                                fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player2_KeyUp)
                                )
                                return true;
                        }
                        break;
                    case dcKeys.Up2:
                        if (fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player2_KeyUp)) return true;
                        break;
                    case dcKeys.Down1:
                        if (Is2PlayerGame)
                        {
                            if (fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player1_KeyDown)) return true;
                        }
                        else
                        {
                            if (
                                fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player1_KeyDown) ||
                                fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player2_KeyDown)
                                )
                                return true;
                        }
                        break;
                    case dcKeys.Down2:
                        if (fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player2_KeyDown)) return true;
                        break;
                    case dcKeys.Left1:
                        if (Is2PlayerGame)
                        {
                            if (fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player1_KeyLeft)) return true;
                        }
                        else
                        {
                            if (
                                fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player1_KeyLeft) ||
                                fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player2_KeyLeft)
                                )
                                return true;
                        }
                        break;
                    case dcKeys.Left2:
                        if (fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player2_KeyLeft)) return true;
                        break;
                    case dcKeys.Right1:
                        if (Is2PlayerGame)
                        {
                            if (fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player1_KeyRight)) return true;
                        }
                        else
                        {
                            if (
                                fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player1_KeyRight) ||
                                fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player2_KeyRight)
                                )
                                return true;
                        }
                        break;
                    case dcKeys.Right2:
                        if (fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player2_KeyRight)) return true;
                        break;
                    case dcKeys.Touch1:
                        if (Is2PlayerGame)
                        {
                            if (fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player1_KeyTouch)) return true;
                        }
                        else
                        {
                            if (
                                fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player1_KeyTouch) ||
                                fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player2_KeyTouch)
                                )
                                return true;
                        }
                        break;
                    case dcKeys.Touch2:
                        if (fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player2_KeyTouch)) return true;
                        break;
                    case dcKeys.Ignit1:
                        if (Is2PlayerGame)
                        {
                            if (fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player1_KeyIgnit)) return true;
                        }
                        else
                        {
                            if (
                                fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player1_KeyIgnit) ||
                                fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player2_KeyIgnit)
                                )
                                return true;
                        }
                        break;
                    case dcKeys.Ignit2:
                        if (fKeyboardStateGame.IsKeyDown(dcXnaGameBase.myPrefs.Player2_KeyIgnit)) return true;
                        break;
                }
            }
            if (useGamePad)
            {
                // Player 1 maps to pad index 0 and player 2 to index 1. A direction is either the
                // D-pad or the left stick, A is the Touch action and X is the Ignit action.
                switch (key)
                {
                    case dcKeys.Up1:
                        if ((fGamePadStateGame[0].IsButtonDown(Buttons.DPadUp)) || fGamePadStateGame[0].IsButtonDown(Buttons.LeftThumbstickUp)) return true;
                        break;
                    case dcKeys.Up2:
                        if ((fGamePadStateGame[1].IsButtonDown(Buttons.DPadUp)) || fGamePadStateGame[1].IsButtonDown(Buttons.LeftThumbstickUp)) return true;
                        break;
                    case dcKeys.Down1:
                        if ((fGamePadStateGame[0].IsButtonDown(Buttons.DPadDown)) || fGamePadStateGame[0].IsButtonDown(Buttons.LeftThumbstickDown)) return true;
                        break;
                    case dcKeys.Down2:
                        if ((fGamePadStateGame[1].IsButtonDown(Buttons.DPadDown)) || fGamePadStateGame[1].IsButtonDown(Buttons.LeftThumbstickDown)) return true;
                        break;
                    case dcKeys.Left1:
                        if ((fGamePadStateGame[0].IsButtonDown(Buttons.DPadLeft)) || fGamePadStateGame[0].IsButtonDown(Buttons.LeftThumbstickLeft)) return true;
                        break;
                    case dcKeys.Left2:
                        if ((fGamePadStateGame[1].IsButtonDown(Buttons.DPadLeft)) || fGamePadStateGame[1].IsButtonDown(Buttons.LeftThumbstickLeft)) return true;
                        break;
                    case dcKeys.Right1:
                        if ((fGamePadStateGame[0].IsButtonDown(Buttons.DPadRight)) || fGamePadStateGame[0].IsButtonDown(Buttons.LeftThumbstickRight)) return true;
                        break;
                    case dcKeys.Right2:
                        if ((fGamePadStateGame[1].IsButtonDown(Buttons.DPadRight)) || fGamePadStateGame[1].IsButtonDown(Buttons.LeftThumbstickRight)) return true;
                        break;
                    case dcKeys.Touch1:
                        if (fGamePadStateGame[0].IsButtonDown(Buttons.A)) return true;
                        break;
                    case dcKeys.Touch2:
                        if (fGamePadStateGame[1].IsButtonDown(Buttons.A)) return true;
                        break;
                    case dcKeys.Ignit1:
                        if (fGamePadStateGame[0].IsButtonDown(Buttons.X)) return true;
                        break;
                    case dcKeys.Ignit2:
                        if (fGamePadStateGame[1].IsButtonDown(Buttons.X)) return true;
                        break;
                }
            }
            if (useTouch)
            {
                // Touch has one on-screen pad, so both player numbers read the same flags.
                switch (key)
                {
                    case dcKeys.Up1:
                    case dcKeys.Up2:
                        if (fUp) return true;
                        break;
                    case dcKeys.Down1:
                    case dcKeys.Down2:
                        if (fDown) return true;
                        break;
                    case dcKeys.Left1:
                    case dcKeys.Left2:
                        if (fLeft) return true;
                        break;
                    case dcKeys.Right1:
                    case dcKeys.Right2:
                        if (fRight) return true;
                        break;
                    case dcKeys.Touch1:
                    case dcKeys.Touch2:
                        if (fTouch) return true;
                        break;
                    case dcKeys.Ignit1:
                    case dcKeys.Ignit2:
                        if (fIgnit) return true;
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// With gamepads enabled, reports the connection state of pad playerNum - 1 from the last
        /// game snapshot; playerNum must be 1 or 2. Without gamepads it is always true.
        /// </summary>
        internal override bool PlayerStillConnected(int playerNum)
        {
            if (useGamePad) return fGamePadStateGame[playerNum - 1].IsConnected;
            return true;
        }

        /// <summary>
        /// Takes the game snapshots for one player. The keyboard pair is shared by all players, so
        /// each call shifts it. If players 1 and 2 are polled in the same frame, KeyReleasedGame
        /// compares the two snapshots taken by those calls.
        /// </summary>
        internal override void PollForGame(int playerNum)
        {
            if (useKeyboard)
            {
                fOldKeyboardStateGame = fKeyboardStateGame;
                fKeyboardStateGame = Keyboard.GetState();
            }
            if (useGamePad || useTouch)
            {
                fOldGamePadStateGame[playerNum - 1] = fGamePadStateGame[playerNum - 1];
                fGamePadStateGame[playerNum - 1] = GamePad.GetState(playerNum - 1);
            }
            if (useTouch)
            {
                fOldTouchCollectionGame = fTouchCollectionGame;
                fTouchCollectionGame = TouchPanel.GetState();
                // With no finger down, ResetTouch clears every direction, ignite and menu flag at
                // once, whatever ids were stored.
                if (fTouchCollectionGame.Count == 0) ResetTouch();
                else
                {
                    // Each touch is handled by its state: Pressed goes to TouchPress, Moved to
                    // TouchMove and Released to TouchRelease. Any other state is ignored.
                    for (int i = 0; i < fTouchCollectionGame.Count; i++)
                    {
                        if (fTouchCollectionGame[i].State == TouchLocationState.Pressed)
                        {
                            TouchPress(i);
                        }
                        else if (fTouchCollectionGame[i].State == TouchLocationState.Moved)
                        {
                            TouchMove(i);
                        }
                        else if (fTouchCollectionGame[i].State == TouchLocationState.Released)
                        {
                            TouchRelease(i);
                        }
                    }
                }
            }
        }

        internal override void PollForMenu()
        {
            if (useKeyboard)
            {
                fOldKeyboardStateMenu = fKeyboardStateMenu;
                fKeyboardStateMenu = Keyboard.GetState();
                // The return inside this branch and the next one exits the whole method, so
                // gamepad, mouse and touch events are also suppressed while a raw key or a full
                // release is awaited.
                if (needRawKey)
                {
                    Keys[] keys = fKeyboardStateMenu.GetPressedKeys();
                    if (keys.Length > 0)
                    {
                        needRawKey = false;
                        OnRawKeyPressed?.Invoke(keys[0]);
                    }
                    return;
                }
                else if (waitForKeysUp)
                {
                    if (fKeyboardStateMenu.GetPressedKeys().Length == 0) waitForKeysUp = false;
                    return;
                }
                else
                {
                    // Release edges fire each event once per key release. Either player's binding
                    // drives the menu.
                    if (KeyReleasedMenu(dcXnaGameBase.myPrefs.Player1_KeyUp) || KeyReleasedMenu(dcXnaGameBase.myPrefs.Player2_KeyUp)) OnKeyMenuUp?.Invoke();
                    if (KeyReleasedMenu(dcXnaGameBase.myPrefs.Player1_KeyDown) || KeyReleasedMenu(dcXnaGameBase.myPrefs.Player2_KeyDown)) OnKeyMenuDown?.Invoke();
                    if (KeyReleasedMenu(dcXnaGameBase.myPrefs.Player1_KeyLeft) || KeyReleasedMenu(dcXnaGameBase.myPrefs.Player2_KeyLeft)) OnKeyMenuLeft?.Invoke();
                    if (KeyReleasedMenu(dcXnaGameBase.myPrefs.Player1_KeyRight) || KeyReleasedMenu(dcXnaGameBase.myPrefs.Player2_KeyRight)) OnKeyMenuRight?.Invoke();
                    if (KeyReleasedMenu(dcXnaGameBase.myPrefs.Player1_KeyIgnit) || KeyReleasedMenu(dcXnaGameBase.myPrefs.Player2_KeyIgnit)) OnKeyMenuSelect?.Invoke();
                    // Escape acts as back, alongside gamepad B and the touch menu strip.
                    if (KeyReleasedMenu(Keys.Escape)) FireBackButton();
                }
            }
            if (useGamePad || useTouch)
            {
                fOldGamePadStateMenu = fGamePadStateMenu;
                // Under touch without gamepads, ButtonReleased returns false, so these lines raise
                // nothing. The pad-0 snapshot is still taken because BackTouchPressed reads its
                // Back button.
                fGamePadStateMenu = GamePad.GetState(0);
                if (ButtonReleased(Buttons.DPadUp) || ButtonReleased(Buttons.LeftThumbstickUp)) OnKeyMenuUp?.Invoke();
                if (ButtonReleased(Buttons.DPadDown) || ButtonReleased(Buttons.LeftThumbstickDown)) OnKeyMenuDown?.Invoke();
                if (ButtonReleased(Buttons.DPadLeft) || ButtonReleased(Buttons.LeftThumbstickLeft)) OnKeyMenuLeft?.Invoke();
                if (ButtonReleased(Buttons.DPadRight) || ButtonReleased(Buttons.LeftThumbstickRight)) OnKeyMenuRight?.Invoke();
                if (ButtonReleased(Buttons.A)) OnKeyMenuSelect?.Invoke();
                if (ButtonReleased(Buttons.B)) FireBackButton();
            }
            if (useMouse)
            {
                fOldMouseState = fMouseState;
                fMouseState = Mouse.GetState();
                // Press edge: record the start point and reset the last reported position to it.
                if ((fOldMouseState.LeftButton == ButtonState.Released) && (fMouseState.LeftButton == ButtonState.Pressed))
                {
                    // press
                    startX = fMouseState.X;
                    startY = fMouseState.Y;
                    posX = startX;
                    posY = startY;
                }
                // While the button is held, each change in position raises one drag segment. For
                // example, a press at (100,100) then polls at (110,100) and (115,104) give
                // OnMouseDrag(100,100,110,100), then OnMouseDrag(110,100,115,104).
                if ((fOldMouseState.LeftButton == ButtonState.Pressed) && (fMouseState.LeftButton == ButtonState.Pressed))
                {
                    // moved
                    if ((posX != fMouseState.X) || (posY != fMouseState.Y))
                    {
                        OnMouseDrag?.Invoke(posX, posY, fMouseState.X, fMouseState.Y);
                        posX = fMouseState.X;
                        posY = fMouseState.Y;
                    }
                }
                // Release edge. If the pointer ends away from its start, OnMouseDragEnd gets the
                // last reported and the release positions. If it also stays within Factor10 of the
                // start on both axes, OnMouseClick fires as well. A 3-pixel nudge with Factor10 at
                // least 3 therefore raises both events.
                if ((fOldMouseState.LeftButton == ButtonState.Pressed) && (fMouseState.LeftButton == ButtonState.Released))
                {
                    // released
                    if ((startX != fMouseState.X) || (startY != fMouseState.Y))
                    {
                        OnMouseDragEnd?.Invoke(posX, posY, fMouseState.X, fMouseState.Y);
                    }
                    if ((Math.Abs(startX - fMouseState.X) <= dcXnaScaler.Factor10) && (Math.Abs(startY - fMouseState.Y) <= dcXnaScaler.Factor10))
                    {
                        // no move
                        OnMouseClick?.Invoke(fMouseState.X, fMouseState.Y);
                    }
                }
                // ScrollWheelValue is cumulative, so the delta is the change since the last poll;
                // going from 120 to 240 reports +120.
                if (fOldMouseState.ScrollWheelValue != fMouseState.ScrollWheelValue)
                {
                    OnMouseScroll?.Invoke(fMouseState.X, fMouseState.Y, fMouseState.ScrollWheelValue - fOldMouseState.ScrollWheelValue);
                }
            }
            if (useTouch)
            {
                fOldTouchCollectionMenu = fTouchCollectionMenu;
                fTouchCollectionMenu = TouchPanel.GetState();
                GestureSample ges = new GestureSample();
                bool drag = false;
                // All queued gestures are read each poll. For a horizontal drag, the start point
                // is position minus delta: Position (300,200) with Delta (-15,0) raises
                // OnTouchDrag(315,200,-15,0). OnTouchDrag and OnTouchDragEnd are invoked without a
                // null check, so both need handlers before PollForMenu runs with touch enabled.
                while (TouchPanel.IsGestureAvailable)
                {
                    hasGesture = true;
                    ges = TouchPanel.ReadGesture();
                    switch (ges.GestureType)
                    {
                        case GestureType.HorizontalDrag:
                            OnTouchDrag(
                                (int)(ges.Position.X - ges.Delta.X), (int)(ges.Position.Y - ges.Delta.Y),
                                (int)ges.Delta.X, (int)ges.Delta.Y);
                            drag = true;
                            break;
                    }
                }
                // Drag end fires once, on the first poll with no horizontal drag after one that
                // had one, and always with zeros.
                if (oldDrag)
                {
                    if (!drag)
                    {
                        OnTouchDragEnd(0, 0, 0, 0);
                    }
                }
                oldDrag = drag;
                // Taps are reported only on polls without a drag. They fire on a finger's Released
                // state, at the release position and with the touch id.
                if (!drag)
                {
                    if (fTouchCollectionMenu.Count > 0)
                    {
                        for (int i = 0; i < fTouchCollectionMenu.Count; i++)
                        {
                            if (fTouchCollectionMenu[i].State == TouchLocationState.Released)
                            {
                                // The first release after any gesture only clears hasGesture,
                                // which swallows the lift that ends a drag.
                                if (hasGesture)
                                {
                                    hasGesture = false;
                                }
                                else
                                {
                                    OnTouchPressedMenu((int)fTouchCollectionMenu[i].Position.X, (int)fTouchCollectionMenu[i].Position.Y, fTouchCollectionMenu[i].Id);
                                }
                            }
                        }
                    }
                }
                if (BackTouchPressed()) FireBackButton();
            }
        }

        /// <summary>
        /// Detects a Start button release on each game pad from the game snapshots;
        /// GetUpperBound(0) is 1, so both pads are checked. On a hit, the current snapshot is
        /// copied into the old one, so the same release is not reported again before the next
        /// PollForGame.
        /// </summary>
        internal bool BackGamePadPressed()
        {
            bool back = false;
            if (useGamePad)
            {
                for (int i = 0; i <= fGamePadStateGame.GetUpperBound(0); i++)
                {
                    back = back || (fOldGamePadStateGame[i].IsButtonDown(Buttons.Start) && fGamePadStateGame[i].IsButtonUp(Buttons.Start));
                    if (back) fOldGamePadStateGame[i] = fGamePadStateGame[i];
                }
            }
            return back;
        }

        /// <summary>
        /// The same Start-release test on the menu pad, with the same copy to stop a repeat report.
        /// </summary>
        internal bool BackGamePadPressedMenu()
        {
            bool back = false;
            if (useGamePad)
            {
                back = back || ((fOldGamePadStateMenu.IsButtonDown(Buttons.Start) && fGamePadStateMenu.IsButtonUp(Buttons.Start)));
                if (back) fOldGamePadStateMenu = fGamePadStateMenu;
            }
            return back;
        }

        /// <summary>
        /// A pending menu-strip touch wins first: 2 gives true on two calls in a row, counting down
        /// to 0. After that, the result is the Back button's level (held, not released) on pad 0
        /// from the menu snapshot, so holding Back reports true on every poll.
        /// </summary>
        internal bool BackTouchPressed()
        {
            if (UseTouch)
            {
                if (fMenu > 0)
                {
                    fMenu--;
                    return true;
                }
                else return fGamePadStateMenu.Buttons.Back == ButtonState.Pressed;
            }
            return false;
        }

        /// <summary>
        /// True only on the poll where the key went from down to up in the menu snapshots.
        /// </summary>
        internal bool KeyReleasedMenu(Keys key)
        {
            if (useKeyboard)
            {
                return (fOldKeyboardStateMenu.IsKeyDown(key) && fKeyboardStateMenu.IsKeyUp(key));
            }
            else return false;
        }

        internal bool KeyReleasedGame(Keys key)
        {
            if (useKeyboard)
            {
                return (fOldKeyboardStateGame.IsKeyDown(key) && fKeyboardStateGame.IsKeyUp(key));
            }
            else return false;
        }

        /// <summary>
        /// Release edge on the menu gamepad snapshots; always false when gamepads are disabled.
        /// </summary>
        internal bool ButtonReleased(Buttons button)
        {
            if (useGamePad)
            {
                return (fGamePadStateMenu.IsButtonUp(button) && fOldGamePadStateMenu.IsButtonDown(button));
            }
            else return false;
        }

        /// <summary>
        /// Up owns the triangle whose base is the top edge of fRectUp and whose apex is the bottom
        /// centre, which is the pad centre. With a 240x120 rectangle, (120,30) hits because 120
        /// &gt; 30 and 120 &lt; 210, while (20,60) fails because 20 &gt; 60 is false; that point
        /// belongs to Left. Strict comparisons leave points on the diagonals in no triangle.
        /// </summary>
        private bool HitUp(TouchLocation tl)
        {
            if (fRectUp.Contains((int)tl.Position.X, (int)tl.Position.Y))
            {
                int x = (int)tl.Position.X - fRectUp.X;
                int y = (int)tl.Position.Y - fRectUp.Y;
                if (x > y && x < fRectUp.Width - y) return true;
            }
            return false;
        }

        private bool HitDown(TouchLocation tl)
        {
            if (fRectDown.Contains((int)tl.Position.X, (int)tl.Position.Y))
            {
                int x = (int)tl.Position.X - fRectDown.X;
                // y is measured up from the bottom edge, flipping the Up triangle so its apex
                // points up at the pad centre.
                int y = fRectDown.Height - ((int)tl.Position.Y - fRectDown.Y);
                if (x > y && x < fRectDown.Width - y) return true;
            }
            return false;
        }

        private bool HitLeft(TouchLocation tl)
        {
            if (fRectLeft.Contains((int)tl.Position.X, (int)tl.Position.Y))
            {
                int x = (int)tl.Position.X - fRectLeft.X;
                int y = (int)tl.Position.Y - fRectLeft.Y;
                // The Left triangle has its base on the left edge: y must lie between x and Height
                // - x, with the apex at the right-edge midpoint.
                if (y > x && y < fRectLeft.Height - x) return true;
            }
            return false;
        }

        private bool HitRight(TouchLocation tl)
        {
            if (fRectRight.Contains((int)tl.Position.X, (int)tl.Position.Y))
            {
                // x is measured from the right edge, mirroring the Left test.
                int x = fRectRight.Width - ((int)tl.Position.X - fRectRight.X);
                int y = (int)tl.Position.Y - fRectRight.Y;
                if (y > x && y < fRectRight.Height - x) return true;
            }
            return false;
        }

        /// <summary>
        /// The Check* methods only set a flag and record the finger that hit it; they never clear
        /// it. When several fingers hit the same triangle, the last one becomes the owner.
        /// </summary>
        private void CheckUp(TouchLocation tl)
        {
            if (HitUp(tl))
            {
                fUpId = tl.Id;
                fUp = true;
            }
        }

        private void CheckDown(TouchLocation tl)
        {
            if (HitDown(tl))
            {
                fDownId = tl.Id;
                fDown = true;
            }
        }

        private void CheckLeft(TouchLocation tl)
        {
            if (HitLeft(tl))
            {
                fLeftId = tl.Id;
                fLeft = true;
            }
        }

        private void CheckRight(TouchLocation tl)
        {
            if (HitRight(tl))
            {
                fRightId = tl.Id;
                fRight = true;
            }
        }

        /// <summary>
        /// One press can set several flags, since the fire, ignite and menu rectangles are tested
        /// independently of the pad.
        /// </summary>
        private void TouchPress(int i)
        {
            // prove, if on a cross
            CheckUp(fTouchCollectionGame[i]);
            CheckDown(fTouchCollectionGame[i]);
            CheckLeft(fTouchCollectionGame[i]);
            CheckRight(fTouchCollectionGame[i]);
            // prove if toch or ignit
            if (fRectTouch.Contains((int)fTouchCollectionGame[i].Position.X, (int)fTouchCollectionGame[i].Position.Y))
            {
                fTouchId = fTouchCollectionGame[i].Id;
                if (!fTouch)
                {
                    fTouch = true;
                    fTouchPressed = true;
                    fTouchUsed = false;
                }
                else
                {
                    fTouchPressed = false;
                    fTouchUsed = true;
                }
            }
            if (fRectIgnit.Contains((int)fTouchCollectionGame[i].Position.X, (int)fTouchCollectionGame[i].Position.Y))
            {
                fIgnitId = fTouchCollectionGame[i].Id;
                fIgnit = true;
            }
            // A menu-strip touch arms two back reports through fMenu.
            if (fRectMenu.Contains((int)fTouchCollectionGame[i].Position.X, (int)fTouchCollectionGame[i].Position.Y))
            {
                fMenuId = fTouchCollectionGame[i].Id;
                fMenu = 2;
            }
        }

        /// <summary>
        /// If the owning finger slides out of its triangle, that direction is cleared and the other
        /// three are tested. Sliding from Up into Left therefore switches direction without
        /// lifting. Fire, ignite and menu are not re-tested on move, so they stay set until
        /// release.
        /// </summary>
        private void TouchMove(int i)
        {
            if (fTouchCollectionGame[i].Id == fUpId)
            {
                if (HitUp(fTouchCollectionGame[i]))
                {
                    // nothing
                }
                else
                {
                    fUp = false;
                    CheckDown(fTouchCollectionGame[i]);
                    CheckLeft(fTouchCollectionGame[i]);
                    CheckRight(fTouchCollectionGame[i]);
                }
            }
            if (fTouchCollectionGame[i].Id == fDownId)
            {
                if (HitDown(fTouchCollectionGame[i]))
                {
                    // nothing
                }
                else
                {
                    fDown = false;
                    CheckUp(fTouchCollectionGame[i]);
                    CheckLeft(fTouchCollectionGame[i]);
                    CheckRight(fTouchCollectionGame[i]);
                }
            }
            if (fTouchCollectionGame[i].Id == fLeftId)
            {
                if (HitLeft(fTouchCollectionGame[i]))
                {
                    // nothing
                }
                else
                {
                    fLeft = false;
                    CheckUp(fTouchCollectionGame[i]);
                    CheckDown(fTouchCollectionGame[i]);
                    CheckRight(fTouchCollectionGame[i]);
                }
            }
            if (fTouchCollectionGame[i].Id == fRightId)
            {
                if (HitRight(fTouchCollectionGame[i]))
                {
                    // nothing
                }
                else
                {
                    fRight = false;
                    CheckUp(fTouchCollectionGame[i]);
                    CheckDown(fTouchCollectionGame[i]);
                    CheckLeft(fTouchCollectionGame[i]);
                }
            }
        }

        /// <summary>
        /// Clears every flag owned by the lifting finger; one finger can own several. Fire follows
        /// the toggle cycle in TouchPress, and zeroing fMenu cancels back reports not yet taken.
        /// </summary>
        private void TouchRelease(int i)
        {
            if (fTouchCollectionGame[i].Id == fUpId)
            {
                fUp = false;
            }
            if (fTouchCollectionGame[i].Id == fDownId)
            {
                fDown = false;
            }
            if (fTouchCollectionGame[i].Id == fLeftId)
            {
                fLeft = false;
            }
            if (fTouchCollectionGame[i].Id == fRightId)
            {
                fRight = false;
            }
            if (fTouchCollectionGame[i].Id == fTouchId)
            {
                if (fTouchUsed)
                {
                    if (fTouchPressed) fTouchPressed = false;
                    else
                    {
                        fTouchUsed = false;
                        fTouch = false;
                    }
                }
            }
            if (fTouchCollectionGame[i].Id == fIgnitId)
            {
                fIgnit = false;
            }
            if (fTouchCollectionGame[i].Id == fMenuId)
            {
                fMenu = 0;
            }
        }
    }
}
