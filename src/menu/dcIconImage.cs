/*
 * Draws a leaderboard player icon as a square whose edge is the big font's line height, placed at
 * an anchor point with an alignment. The static DrawIcon does the drawing for this control and can
 * also be called with any destination rectangle. For Player1 and Player2 it takes the player
 * figure from the player texture; for other icons it looks the tile up in iconTiles by the icon's
 * integer value. Moving the anchor through X or Y recomputes the rectangle. Changing Icon leaves
 * the rectangle as it is, since every icon has the same size.
 */
using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;

namespace DiamondCaves.menu
{
    /// <summary>
    /// A player's icon (dcLeaderboard.IconType): the game tile it names, or the player figure,
    /// drawn square at the height of a big text line.
    /// </summary>
    internal class dcIconImage : dcControl, IHighlightable
    {
        /// <summary>
        /// Tile picture of each IconType, by its value (Player1 and Player2 come from the player
        /// sheet, Empty and Empty2 draw nothing).
        /// </summary>
        private static readonly short[] iconTiles =
        {
            0, 0,
            dcXnaGfxArray.xBoulder, dcXnaGfxArray.xEmerald, dcXnaGfxArray.xRuby, dcXnaGfxArray.xDiamond,
            dcXnaGfxArray.xPearl, dcXnaGfxArray.xCrystal, dcXnaGfxArray.xNut,
            dcXnaGfxArray.xBomb, dcXnaGfxArray.xBigBomb, dcXnaGfxArray.xMine, dcXnaGfxArray.xDynamit,
            dcXnaGfxArray.xHammer, dcXnaGfxArray.xBombMini1,
            dcXnaGfxArray.xBox, dcXnaGfxArray.xWall, dcXnaGfxArray.xMagicWall, dcXnaGfxArray.xSteel,
            dcXnaGfxArray.xMagicSteelWall,
            dcXnaGfxArray.xKeyRed, dcXnaGfxArray.xGateRed, dcXnaGfxArray.xKeyYellow, dcXnaGfxArray.xGateYellow,
            dcXnaGfxArray.xKeyBlue, dcXnaGfxArray.xGateBlue, dcXnaGfxArray.xKeyGreen, dcXnaGfxArray.xGateGreen,
            dcXnaGfxArray.xKeyWhite, dcXnaGfxArray.xGateWhite, dcXnaGfxArray.xSecretGate,
            dcXnaGfxArray.xEater, dcXnaGfxArray.xRobot, dcXnaGfxArray.xWheel,
            dcXnaGfxArray.xDrop1, dcXnaGfxArray.xDrop2,
            dcXnaGfxArray.xBugUp, dcXnaGfxArray.xShipUp, dcXnaGfxArray.xMoleUp,
            dcXnaGfxArray.xExitClosed, dcXnaGfxArray.xEarth, dcXnaGfxArray.xYingYang1,
            dcXnaGfxArray.xEmpty, dcXnaGfxArray.xEmpty
        };

        private dcLeaderboard.IconType icon;
        private Vector2 startPos;
        private readonly ControlAlign align;

        internal dcIconImage(int id, Vector2 pos, dcLeaderboard.IconType icon, ControlAlign align)
            : base(id)
        {
            this.icon = icon;
            this.startPos = pos;
            this.align = align;
            // CalcRect reads startPos and align, so it runs only after both are assigned.
            CalcRect();
        }

        /// <summary>
        /// Edge length of an icon: the height of a big text line.
        /// </summary>
        internal static int IconSize
        {
            // This is measured on each read, so it follows the current font. It serves as both
            // width and height here and as the cell size in icon grids.
            get { return (int)dcXnaGameBase.myGfx.MeasureString("M", dcXnaGfx.FontSize.big).Y; }
        }

        internal dcLeaderboard.IconType Icon
        {
            get { return icon; }
            set { icon = value; }
        }

        internal int X
        {
            get { return (int)startPos.X; }
            // The new value is compared with the float anchor, and the rectangle is recalculated
            // only on an actual change.
            set { if (value != startPos.X) { startPos.X = value; CalcRect(); } }
        }

        internal int Y
        {
            get { return (int)startPos.Y; }
            set { if (value != startPos.Y) { startPos.Y = value; CalcRect(); } }
        }

        private void CalcRect()
        {
            Rect = dcLabel.AlignRect(startPos, IconSize, IconSize, align);
        }

        /// <summary>
        /// Draws the icon stretched to dest.
        /// </summary>
        internal static void DrawIcon(dcLeaderboard.IconType icon, Rectangle dest)
        {
            dcXnaGfx gfx = dcXnaGameBase.myGfx;
            if (icon == dcLeaderboard.IconType.Player1 || icon == dcLeaderboard.IconType.Player2)
            {
                // The standing figure; player 2's frames lie 86 frames after player 1's.
                int tile = gfx.GfxArray.PlayBlocks.Get(0) + (icon == dcLeaderboard.IconType.Player2 ? 86 : 0);
                // The player sheet holds 16 frames of 32 pixels per row, so frame number tile maps
                // to column tile % 16 and row tile / 16. For example, frame 20 lies at (128, 32).
                dcXnaGameBase.spriteBatch.Draw(gfx.PlayerTexture, dest, new Rectangle(tile % 16 * 32, tile / 16 * 32, 32, 32), Color.White);
            }
            else
            {
                int index = (int)icon;
                // Negative values, values past the table's end and entries holding xEmpty draw
                // nothing instead of throwing.
                if (index >= 0 && index < iconTiles.Length && iconTiles[index] != dcXnaGfxArray.xEmpty)
                {
                    dcXnaGfxArray.sBlockXY xy = gfx.GfxArray.BlockXY.Get(iconTiles[index]);
                    dcXnaGameBase.spriteBatch.Draw(gfx.TileTexture, dest, new Rectangle(xy.x, xy.y, 32, 32), Color.White);
                }
            }
        }

        internal override void Draw(bool background)
        {
            DrawIcon(icon, rect);
        }

        void IHighlightable.DrawHighlight()
        {
            if (isHighlight)
            {
                dcXnaGfx.TexturePart part = dcXnaGameBase.myGfx.CircleWhiteImage;
                // The highlight is the round white image stretched over the icon. Its alpha comes
                // from the inherited colors table, indexed by highlight / 2.
                dcXnaGameBase.spriteBatch.Draw(part.texture, rect, part.rect, new Color(255, 255, 255, (int)colors[highlight / 2]));
            }
        }
    }
}
