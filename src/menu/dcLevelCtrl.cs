using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;

namespace DiamondCaves.menu
{
    /// <summary>
    /// One level of LevelgroupMenu's pages: its number, the stars won, the yin-yang if collected
    /// and a lock while it cannot be played (not unlocked, or past the free levels of an unbought
    /// collection). Main levels lie in two rows of five a page, bonus levels in one row; pages lie
    /// one screen width apart.
    /// </summary>
    internal class dcLevelCtrl : dcControl, IHighlightable
    {
        /// <summary>
        /// Levels free to play in a collection not bought: the first four main levels, the first
        /// bonus level (as LevelgroupMenu.ClickId lets them through).
        /// </summary>
        private const int freeMain = 4;
        private const int freeBonus = 1;

        /// <summary>
        /// Column within the page (0..4) and row value, which LevelgroupMenu navigates by.
        /// </summary>
        internal readonly int lvlx;
        internal readonly int lvly;

        private readonly int levelIndex;
        private readonly bool isBonus;
        private dcLevel level;
        private bool bought;
        private string text;
        private bool locked;

        internal static int LevelCtrlHeight
        {
            get { return (int)(56 * dcXnaScaler.Factor); }
        }

        /// <summary>
        /// Distance between the left edges of two columns.
        /// </summary>
        private static int Pitch
        {
            get { return (dcXnaGameBase.width - 2 * dcXnaScaler.Factor30) / 5; }
        }

        internal dcLevelCtrl(int id, int levelIndex, bool isBonus, int lvlx, int lvly)
            : base(id)
        {
            this.levelIndex = levelIndex;
            this.isBonus = isBonus;
            this.lvlx = lvlx;
            this.lvly = lvly;
            text = string.Empty;
            int top;
            if (isBonus)
            {
                // Under the "Bonus" caption, which LevelgroupMenu centres at this height.
                top = dcXnaGameBase.height - (LevelCtrlHeight + dcXnaScaler.Factor30) - (int)dcXnaGameBase.mySystemSettings.SafeAreaVertical
                    + dcXnaScaler.Factor15;
            }
            else
            {
                // Two rows under the level group caption.
                top = dcXnaGameBase.height - 3 * (LevelCtrlHeight + dcXnaScaler.Factor30) - (int)dcXnaGameBase.mySystemSettings.SafeAreaVertical
                    + dcXnaScaler.Factor15 + lvly * (LevelCtrlHeight + dcXnaScaler.Factor4);
            }
            Rect = new Rectangle(0, top, Pitch - dcXnaScaler.Factor10, LevelCtrlHeight);
            ResetX(levelIndex);
        }

        internal int X
        {
            get { return rect.X; }
            set { rect.X = value; }
        }

        /// <summary>
        /// Puts the control at the place of the level with this index on its page, pages laid
        /// out one screen width apart from the first.
        /// </summary>
        internal void ResetX(int index)
        {
            int page = index / (isBonus ? 5 : 10);
            rect.X = page * dcXnaGameBase.width + dcXnaScaler.Factor30 + index % 5 * Pitch + dcXnaScaler.Factor10 / 2;
        }

        /// <summary>
        /// The level shown, or null for a place beyond the group's end (nothing drawn, no hit).
        /// </summary>
        internal void SetLevel(dcLevel level, bool bought)
        {
            this.level = level;
            this.bought = bought;
            RefreshText();
        }

        internal void RefreshText()
        {
            if (level != null)
            {
                text = (levelIndex + 1).ToString();
                bool unlocked = level.Owner == null || level.Owner.CanPlayLevel(levelIndex) == dcLevelgroup.NextLevelStatus.CanPlay;
                locked = !unlocked || (!bought && levelIndex >= (isBonus ? freeBonus : freeMain));
            }
        }

        internal override bool Hit(int x, int y)
        {
            return level != null && base.Hit(x, y);
        }

        internal override void Draw(bool background)
        {
            if (level == null)
            {
                return;
            }
            dcXnaGfx gfx = dcXnaGameBase.myGfx;
            dcXnaGameBase.spriteBatch.Draw(gfx.bitmapWhite.texture, rect, gfx.bitmapWhite.rect,
                locked ? new Color(30, 30, 30, 160) : new Color(60, 60, 90, 200));

            Vector2 size = gfx.MeasureString(text, dcXnaGfx.FontSize.big);
            gfx.DrawTextOutline(text, new Vector2(rect.X + dcXnaScaler.Factor10, rect.Center.Y - size.Y / 2),
                locked ? Color.Gray : Color.White, dcXnaGfx.FontSize.big);

            int icon = rect.Height / 3;
            int right = rect.Right - dcXnaScaler.Factor4;
            if (locked)
            {
                DrawPart(gfx.LockImage, new Rectangle(right - 2 * icon, rect.Center.Y - icon, 2 * icon, 2 * icon));
                return;
            }
            for (int i = 0; i < 3; i++)
            {
                DrawPart(i < level.StarsWon ? gfx.Star1Image : gfx.Star2Image,
                    new Rectangle(right - (3 - i) * icon, rect.Bottom - icon - dcXnaScaler.Factor4, icon, icon));
            }
            if (level.YingYangCollected)
            {
                DrawPart(gfx.YingYang1Image, new Rectangle(right - icon, rect.Y + dcXnaScaler.Factor4, icon, icon));
            }
        }

        private static void DrawPart(dcXnaGfx.TexturePart part, Rectangle dest)
        {
            dcXnaGameBase.spriteBatch.Draw(part.texture, dest, part.rect, Color.White);
        }

        void IHighlightable.DrawHighlight()
        {
            if (isHighlight && level != null)
            {
                dcXnaGameBase.spriteBatch.Draw(dcXnaGameBase.myGfx.bitmapWhite.texture, rect, dcXnaGameBase.myGfx.bitmapWhite.rect,
                    new Color(255, 255, 255, (int)colors[highlight / 2]));
            }
        }
    }
}
