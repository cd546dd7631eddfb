/*
 * Stacks an image above a small-font caption and aligns the pair as one block at the anchor. The
 * block is as wide as the wider child, the image is centred horizontally in it, and the caption
 * sits Factor2 below the image. Changing Text recomputes the layout, because a wider caption can
 * widen the block and shift the image.
 */
using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;

namespace DiamondCaves.menu
{
    /// <summary>
    /// An image button with a caption centred under it; the alignment places the pair as a whole.
    /// </summary>
    internal class dcLabelImage : dcControl, IHighlightable
    {
        private readonly dcImage image;
        private readonly dcLabel label;
        private readonly Vector2 startPos;
        private readonly ControlAlign align;

        internal dcLabelImage(int id, Vector2 pos, dcImage.ImageType type, ControlAlign align, string text)
            : base(id)
        {
            startPos = pos;
            this.align = align;
            image = new dcImage(-1, pos, type, ControlAlign.leftTop);
            label = new dcLabel(-1, pos, text, ControlAlign.centerTop, dcXnaGfx.FontSize.small);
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

        private void CalcRect()
        {
            int gap = dcXnaScaler.Factor2;
            int width = System.Math.Max(image.Rect.Width, label.Rect.Width);
            int height = image.Rect.Height + gap + label.Rect.Height;
            Rect = dcLabel.AlignRect(startPos, width, height, align);
            image.X = rect.X + (width - image.Rect.Width) / 2;
            image.Y = rect.Y;
            // label.X is the caption's centre, not its left edge, because the label is anchored
            // centerTop.
            label.X = rect.X + width / 2;
            label.Y = rect.Y + image.Rect.Height + gap;
        }

        internal override void Draw(bool background)
        {
            image.Draw(background);
            label.Draw(background);
        }

        void IHighlightable.DrawHighlight()
        {
            // Only the image shows the highlight; the caption stays unlit.
            image.isHighlight = isHighlight;
            ((IHighlightable)image).DrawHighlight();
        }
    }
}
