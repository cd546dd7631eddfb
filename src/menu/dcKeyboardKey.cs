using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;

namespace DiamondCaves.menu
{
    /// <summary>
    /// One key of dcKeyboardMenu's on-screen keyboard, one or more columns wide. Down &gt; 0 shows
    /// it pressed for that many more frames, Down &lt; 0 latched; Shift makes a letter upper case.
    /// </summary>
    internal partial class dcKeyboardKey : dcControl, IHighlightable
    {
        internal static readonly Color backColor = new Color(40, 40, 40, 200);

        private readonly dcKey key;
        private int down;
        private bool shift;

        internal dcKeyboardKey(dcKey key, Vector2 pos, int widthInColumns)
            : base((int)key, new Rectangle((int)pos.X, (int)pos.Y, widthInColumns * Width + (widthInColumns - 1) * SpaceX, Height))
        {
            this.key = key;
        }

        /// <summary>
        /// Margin left of the first key.
        /// </summary>
        internal static int LeftOffset { get { return dcXnaScaler.Factor10; } }

        internal static int SpaceX { get { return dcXnaScaler.Factor4; } }

        internal static int SpaceY { get { return dcXnaScaler.Factor4; } }

        /// <summary>
        /// Ten keys and the half key that every other row is shifted by fill the screen width.
        /// </summary>
        internal static int Width
        {
            get { return (dcXnaScaler.realScreenWidth - 2 * LeftOffset - 9 * SpaceX) * 2 / 21; }
        }

        internal static int WidthDiv { get { return Width / 2; } }

        /// <summary>
        /// The six rows take the lowest 45 % of the screen, below the rows a menu keeps showing.
        /// </summary>
        internal static int Height
        {
            get { return dcXnaScaler.realScreenHeight * 45 / 600 - SpaceY; }
        }

        internal dcKey Key { get { return key; } }

        internal int Down
        {
            get { return down; }
            set { down = value; }
        }

        internal bool Shift
        {
            get { return shift; }
            set { shift = value; }
        }

        internal int Y
        {
            get { return rect.Y; }
            set { rect.Y = value; }
        }

        /// <summary>
        /// The character the key types; empty for the keys that do not type.
        /// </summary>
        public override string ToString()
        {
            if (key >= dcKey.kA && key <= dcKey.kZ)
            {
                char c = (char)('a' + (key - dcKey.kA));
                return shift ? char.ToUpperInvariant(c).ToString() : c.ToString();
            }
            if (key >= dcKey.k0 && key <= dcKey.k9)
            {
                return ((char)('0' + (key - dcKey.k0))).ToString();
            }
            switch (key)
            {
                case dcKey.kDot: return ".";
                case dcKey.kMinus: return "-";
                case dcKey.kUnderscore: return "_";
                case dcKey.kAt: return "@";
                default: return string.Empty;
            }
        }

        internal override void Draw(bool background)
        {
            dcXnaGfx gfx = dcXnaGameBase.myGfx;
            dcXnaGameBase.spriteBatch.Draw(gfx.bitmapWhite.texture, rect, gfx.bitmapWhite.rect,
                down != 0 ? new Color(200, 200, 200, 220) : new Color(90, 90, 90, 220));

            dcXnaGfx.TexturePart image = null;
            switch (key)
            {
                case dcKey.kShift: image = gfx.UpImage; break;
                case dcKey.kBackspace: image = gfx.BackLeftButton; break;
                case dcKey.kOk: image = gfx.OkImage; break;
                case dcKey.kCancel: image = gfx.CancelImage; break;
            }
            if (image != null)
            {
                int size = System.Math.Min(rect.Height, image.height);
                Rectangle dest = new Rectangle(rect.Center.X - size / 2, rect.Center.Y - size / 2, size, size);
                dcXnaGameBase.spriteBatch.Draw(image.texture, dest, image.rect, Color.White);
            }
            else
            {
                string s = ToString();
                if (s.Length > 0)
                {
                    Vector2 m = gfx.MeasureString(s, dcXnaGfx.FontSize.small);
                    gfx.DrawTextOutline(s, new Vector2(rect.Center.X - m.X / 2, rect.Center.Y - m.Y / 2), Color.White, dcXnaGfx.FontSize.small);
                }
            }
        }

        void IHighlightable.DrawHighlight()
        {
            if (isHighlight)
            {
                dcXnaGameBase.spriteBatch.Draw(dcXnaGameBase.myGfx.bitmapWhite.texture, rect, dcXnaGameBase.myGfx.bitmapWhite.rect,
                    new Color(255, 255, 255, (int)colors[highlight / 2]));
            }
        }
    }
}
