/*
 * Draws a horizontal row of equal round dots and brightens the one whose index matches ActiveDot.
 * Setting DotCount recomputes the control's rectangle from the anchor and alignment given at
 * construction, and Draw lays the dots out from that rectangle's top-left corner.
 */
using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;

namespace DiamondCaves.menu
{
    /// <summary>
    /// A row of page dots; the dot of the current page is drawn bright.
    /// </summary>
    internal class dcDotDisplay : dcControl
    {
        private int dotCount;
        private int activeDot;
        private readonly Vector2 startPos;
        private readonly ControlAlign align;

        internal dcDotDisplay(int id, Vector2 pos, int dotCount, int activeDot, ControlAlign align)
            : base(id)
        {
            startPos = pos;
            this.align = align;
            this.activeDot = activeDot;
            DotCount = dotCount;
        }

        internal int DotCount
        {
            get { return dotCount; }
            set
            {
                dotCount = value;
                // Each dot is Factor10 wide, with a Factor4 gap between neighbours but none after
                // the last: three dots give 3*Factor10 + 2*Factor4. Zero dots give -Factor4, which
                // Max clamps to 0.
                int width = dotCount * (dcXnaScaler.Factor10 + dcXnaScaler.Factor4) - dcXnaScaler.Factor4;
                Rect = dcLabel.AlignRect(startPos, System.Math.Max(width, 0), dcXnaScaler.Factor10, align);
            }
        }

        internal int ActiveDot
        {
            get { return activeDot; }
            set { activeDot = value; }
        }

        internal override void Draw(bool background)
        {
            dcXnaGfx.TexturePart part = dcXnaGameBase.myGfx.CircleWhiteImage;
            for (int i = 0; i < dotCount; i++)
            {
                Rectangle dot = new Rectangle(rect.X + i * (dcXnaScaler.Factor10 + dcXnaScaler.Factor4), rect.Y, dcXnaScaler.Factor10, dcXnaScaler.Factor10);
                // An ActiveDot outside 0..dotCount-1, such as a negative value, leaves every dot
                // dim at alpha 80.
                dcXnaGameBase.spriteBatch.Draw(part.texture, dot, part.rect, i == activeDot ? Color.White : new Color(255, 255, 255, 80));
            }
        }
    }
}
