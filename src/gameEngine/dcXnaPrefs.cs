/*
 * Maps the base class's integer key settings to XNA Keys values for two players, each with six
 * actions. Every Key property setter writes both the Keys field and the base integer, so the two
 * stay in step. UpdateKeys works the other way: it reads the stored integers and falls back to a
 * default layout for any value that maps to Keys.None. RemoveDuplicateKey clears every other
 * binding that shares a key with the given one, and RemoveDuplicateKeys applies that check to all
 * twelve actions in turn. Zoom limits come from dcXnaScaler, and ApplyScreenmode passes the
 * resolution, fullscreen and vsync settings to the graphics device manager.
 */
using Microsoft.Xna.Framework.Input;
using System;
using System.Linq;

namespace DiamondCaves.gameEngine
{
    abstract class dcXnaPrefs:dcPrefs
    {
        protected Keys fPlayer1_up, fPlayer1_down, fPlayer1_left, fPlayer1_right, fPlayer1_ignit, fPlayer1_touch;
        protected Keys fPlayer2_up, fPlayer2_down, fPlayer2_left, fPlayer2_right, fPlayer2_ignit, fPlayer2_touch;

        /// <summary>
        /// Any value that is not a member of the Keys enum becomes Keys.None, which UpdateKeys then
        /// treats as unset.
        /// </summary>
        private Keys Int2Key(int value)
        {
            if (Enum.IsDefined(typeof(Keys), value))
            {
                return (Keys)value;
            }
            else
            {
                return Keys.None;
            }
        }

        /// <summary>
        /// Each setter also writes the matching base integer; writing only the f field, as
        /// UpdateKeys does, leaves that integer unchanged.
        /// </summary>
        internal Keys Player1_KeyUp
        {
            get { return fPlayer1_up; }
            set { fPlayer1_up = value; Player1_Up = (int)value; }
        }
        internal Keys Player1_KeyDown
        {
            get { return fPlayer1_down; }
            set { fPlayer1_down = value; Player1_Down = (int)value; }
        }
        internal Keys Player1_KeyLeft
        {
            get { return fPlayer1_left; }
            set { fPlayer1_left = value; Player1_Left = (int)value; }
        }
        internal Keys Player1_KeyRight
        {
            get { return fPlayer1_right; }
            set { fPlayer1_right = value; Player1_Right = (int)value; }
        }
        internal Keys Player1_KeyTouch
        {
            get { return fPlayer1_touch; }
            set { fPlayer1_touch = value; Player1_Touch = (int)value; }
        }
        internal Keys Player1_KeyIgnit
        {
            get { return fPlayer1_ignit; }
            set { fPlayer1_ignit = value; Player1_Ignit = (int)value; }
        }
        internal Keys Player2_KeyUp
        {
            get { return fPlayer2_up; }
            set { fPlayer2_up = value; Player2_Up = (int)value; }
        }
        internal Keys Player2_KeyDown
        {
            get { return fPlayer2_down; }
            set { fPlayer2_down = value; Player2_Down = (int)value; }
        }
        internal Keys Player2_KeyLeft
        {
            get { return fPlayer2_left; }
            set { fPlayer2_left = value; Player2_Left = (int)value; }
        }
        internal Keys Player2_KeyRight
        {
            get { return fPlayer2_right; }
            set { fPlayer2_right = value; Player2_Right = (int)value; }
        }
        internal Keys Player2_KeyTouch
        {
            get { return fPlayer2_touch; }
            set { fPlayer2_touch = value; Player2_Touch = (int)value; }
        }
        internal Keys Player2_KeyIgnit
        {
            get { return fPlayer2_ignit; }
            set { fPlayer2_ignit = value; Player2_Ignit = (int)value; }
        }

        internal void UpdateKeys()
        {
            // The field is read without the setter, so the base integer is rewritten only when a
            // default is applied. A stored 0 maps to Keys.None and also gets the default. The
            // defaults are W/S/A/D with LeftControl and Space for player 1, and the arrow keys
            // with RightControl and Enter for player 2.
            fPlayer1_up = Int2Key(Player1_Up); if (fPlayer1_up == Keys.None) Player1_KeyUp = Keys.W;
            fPlayer1_down = Int2Key(Player1_Down); if (fPlayer1_down == Keys.None) Player1_KeyDown = Keys.S;
            fPlayer1_left = Int2Key(Player1_Left); if (fPlayer1_left == Keys.None) Player1_KeyLeft = Keys.A;
            fPlayer1_right = Int2Key(Player1_Right); if (fPlayer1_right == Keys.None) Player1_KeyRight = Keys.D;
            fPlayer1_touch = Int2Key(Player1_Touch); if (fPlayer1_touch == Keys.None) Player1_KeyTouch = Keys.LeftControl;
            fPlayer1_ignit = Int2Key(Player1_Ignit); if (fPlayer1_ignit == Keys.None) Player1_KeyIgnit = Keys.Space;
            fPlayer2_up = Int2Key(Player2_Up); if (fPlayer2_up == Keys.None) Player2_KeyUp = Keys.Up;
            fPlayer2_down = Int2Key(Player2_Down); if (fPlayer2_down == Keys.None) Player2_KeyDown = Keys.Down;
            fPlayer2_left = Int2Key(Player2_Left); if (fPlayer2_left == Keys.None) Player2_KeyLeft = Keys.Left;
            fPlayer2_right = Int2Key(Player2_Right); if (fPlayer2_right == Keys.None) Player2_KeyRight = Keys.Right;
            fPlayer2_touch = Int2Key(Player2_Touch); if (fPlayer2_touch == Keys.None) Player2_KeyTouch = Keys.RightControl;
            fPlayer2_ignit = Int2Key(Player2_Ignit); if (fPlayer2_ignit == Keys.None) Player2_KeyIgnit = Keys.Enter;
        }

        /// <summary>
        /// Names the twelve bindings so that RemoveDuplicateKey can tell which one keeps its key.
        /// </summary>
        internal enum KeyType
        {
            up1,
            down1,
            left1,
            right1,
            touch1,
            ignit1,
            up2,
            down2,
            left2,
            right2,
            touch2,
            ignit2
        }

        /// <summary>
        /// The binding named by index keeps the key, and every other binding equal to it becomes
        /// None. For example, setting left1 to Up clears Player2_KeyUp. Keys.None is skipped so
        /// that cleared bindings do not clear each other.
        /// </summary>
        internal void RemoveDuplicateKey(KeyType index, Keys key)
        {
            if (key == Keys.None)
                return;

            if (index != KeyType.up1 && Player1_KeyUp == key) 
                Player1_KeyUp = Keys.None;
            if (index != KeyType.down1 && Player1_KeyDown == key) 
                Player1_KeyDown = Keys.None;
            if (index != KeyType.left1 && Player1_KeyLeft == key) 
                Player1_KeyLeft = Keys.None;
            if (index != KeyType.right1 && Player1_KeyRight == key) 
                Player1_KeyRight = Keys.None;
            if (index != KeyType.touch1 && Player1_KeyTouch == key) 
                Player1_KeyTouch = Keys.None;
            if (index != KeyType.ignit1 && Player1_KeyIgnit == key) 
                Player1_KeyIgnit = Keys.None;
            if (index != KeyType.up2 && Player2_KeyUp == key) 
                Player2_KeyUp = Keys.None;
            if (index != KeyType.down2 && Player2_KeyDown == key) 
                Player2_KeyDown = Keys.None;
            if (index != KeyType.left2 && Player2_KeyLeft == key) 
                Player2_KeyLeft = Keys.None;
            if (index != KeyType.right2 && Player2_KeyRight == key) 
                Player2_KeyRight = Keys.None;
            if (index != KeyType.touch2 && Player2_KeyTouch == key) 
                Player2_KeyTouch = Keys.None;
            if (index != KeyType.ignit2 && Player2_KeyIgnit == key) 
                Player2_KeyIgnit = Keys.None;
        }

        /// <summary>
        /// Looks up the current key of the given binding and passes it to the overload above.
        /// </summary>
        internal void RemoveDuplicateKey(KeyType index)
        {
            switch (index)
            {
                case KeyType.up1: RemoveDuplicateKey(KeyType.up1, Player1_KeyUp); break;
                case KeyType.down1: RemoveDuplicateKey(KeyType.down1, Player1_KeyDown); break;
                case KeyType.left1: RemoveDuplicateKey(KeyType.left1, Player1_KeyLeft); break;
                case KeyType.right1: RemoveDuplicateKey(KeyType.right1, Player1_KeyRight); break;
                case KeyType.touch1: RemoveDuplicateKey(KeyType.touch1, Player1_KeyTouch); break;
                case KeyType.ignit1: RemoveDuplicateKey(KeyType.ignit1, Player1_KeyIgnit); break;
                case KeyType.up2: RemoveDuplicateKey(KeyType.up2, Player2_KeyUp); break;
                case KeyType.down2: RemoveDuplicateKey(KeyType.down2, Player2_KeyDown); break;
                case KeyType.left2: RemoveDuplicateKey(KeyType.left2, Player2_KeyLeft); break;
                case KeyType.right2: RemoveDuplicateKey(KeyType.right2, Player2_KeyRight); break;
                case KeyType.touch2: RemoveDuplicateKey(KeyType.touch2, Player2_KeyTouch); break;
                case KeyType.ignit2: RemoveDuplicateKey(KeyType.ignit2, Player2_KeyIgnit); break;
            }
        }
        internal void RemoveDuplicateKeys()
        {
            // Order decides which binding wins. When up1 and up2 share a key, up1 runs first and
            // clears up2, and on up2's turn its key is None, so nothing happens.
            RemoveDuplicateKey(KeyType.up1); RemoveDuplicateKey(KeyType.down1); RemoveDuplicateKey(KeyType.left1); RemoveDuplicateKey(KeyType.right1); RemoveDuplicateKey(KeyType.touch1); RemoveDuplicateKey(KeyType.ignit1);
            RemoveDuplicateKey(KeyType.up2); RemoveDuplicateKey(KeyType.down2); RemoveDuplicateKey(KeyType.left2); RemoveDuplicateKey(KeyType.right2); RemoveDuplicateKey(KeyType.touch2); RemoveDuplicateKey(KeyType.ignit2);
        }
        protected override int GetMinZoom()
        {
            return dcXnaScaler.MinZoomOffset;
        }
        protected override int GetMaxZoom()
        {
            return dcXnaScaler.MaxZoomOffset;
        }
        protected override int GetDefaultZoom()
        {
            return dcXnaScaler.DefaultZoomOffset;
        }

        /// <summary>
        /// A zero width or height counts as no mode chosen. In that case the larger of the
        /// display-mode and viewport sizes is stored back into the preferences, and fullscreen is
        /// switched on.
        /// </summary>
        internal void ApplyScreenmode(
            Microsoft.Xna.Framework.Graphics.GraphicsDevice gd,
            Microsoft.Xna.Framework.GraphicsDeviceManager graphics)
        {
            if (ScreenWidth == 0 || ScreenHeight == 0)
            {
                ScreenWidth = Math.Max(gd.DisplayMode.Width, gd.Viewport.Width);
                ScreenHeight = Math.Max(gd.DisplayMode.Height, gd.Viewport.Height);
                FullScreen = true;
            }
            graphics.PreferredBackBufferWidth = ScreenWidth;
            graphics.PreferredBackBufferHeight = ScreenHeight;
            graphics.IsFullScreen = FullScreen;
            // Vertical sync is forced on for the fast game speed as well as when VSync is set.
            graphics.SynchronizeWithVerticalRetrace = VSync || Speed == dcHelper.gameSpeed.fast;
            // The preferred values take effect only when ApplyChanges is called.
            graphics.ApplyChanges();
        }
    }
}
