/*
 * Combines an icon and a big-font label into one control. The pair's total size is aligned at the
 * anchor, the icon sits at the left edge, and the label follows after a Factor4 gap, both centred
 * vertically on the same line. This control positions the children in CalcRect and draws them in
 * Draw, so any change to the text or to Y must go through CalcRect.
 */
using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;

namespace DiamondCaves.menu
{
    /// <summary>
    /// A player's icon with a text to its right (a name in a list); the alignment places the pair
    /// as a whole.
    /// </summary>
    internal class dcLabelIcon : dcControl, IHighlightable
    {
        private readonly dcIconImage image;
        private readonly dcLabel label;
        private Vector2 startPos;
        private readonly ControlAlign align;

        internal dcLabelIcon(int id, Vector2 pos, dcLeaderboard.IconType icon, ControlAlign align, string text)
            : base(id)
        {
            startPos = pos;
            this.align = align;
            image = new dcIconImage(-1, pos, icon, ControlAlign.leftTop);
            label = new dcLabel(-1, pos, text, ControlAlign.leftCenter, dcXnaGfx.FontSize.big);
            CalcRect();
        }

        internal string Text
        {
            get { return label.Text; }
            set
            {
                label.Text = value;
                CalcRect();
            }
        }

        internal dcLeaderboard.IconType Icon
        {
            get { return image.Icon; }
            set { image.Icon = value; }
        }

        internal int Y
        {
            get { return (int)startPos.Y; }
            set
            {
                if (value != startPos.Y)
                {
                    startPos.Y = value;
                    CalcRect();
                }
            }
        }

        private void CalcRect()
        {
            int gap = dcXnaScaler.Factor4;
            int width = image.Rect.Width + gap + label.Rect.Width;
            int height = System.Math.Max(image.Rect.Height, label.Rect.Height);
            Rect = dcLabel.AlignRect(startPos, width, height, align);
            image.X = rect.X;
            // Both children measure the big font's "M", so their heights normally match and the
            // icon offset is 0. Taking the maximum keeps the pair centred if they differ.
            image.Y = rect.Y + (height - image.Rect.Height) / 2;
            label.X = rect.X + image.Rect.Width + gap;
            label.Y = rect.Y + height / 2;
        }

        internal override void Draw(bool background)
        {
            image.Draw(background);
            label.Draw(background);
        }

        void IHighlightable.DrawHighlight()
        {
            // Only the label is lit, so the highlight covers the text and not the icon.
            label.isHighlight = isHighlight;
            ((IHighlightable)label).DrawHighlight();
        }
    }
}
