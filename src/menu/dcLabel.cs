using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;

namespace DiamondCaves.menu
{
    /// <summary>
    /// A line of outlined text placed at an anchor point with an alignment; its Rect follows the
    /// text's size.
    /// </summary>
    internal class dcLabel : dcControl, IHighlightable
    {
        protected string text;
        protected Vector2 startPos;
        protected ControlAlign align;
        protected dcXnaGfx.FontSize fontSize;

        /// <summary>
        /// While set, the text blinks (shown half of every 32 frames): a value being awaited.
        /// </summary>
        internal bool blink;
        private int blinkCount;

        internal dcLabel(int id, Vector2 pos, string text, ControlAlign align, dcXnaGfx.FontSize fontSize)
            : base(id)
        {
            this.startPos = pos;
            this.align = align;
            this.fontSize = fontSize;
            Text = text;
        }

        /// <summary>
        /// Setting the text recomputes the Rect around the anchor.
        /// </summary>
        internal string Text
        {
            get { return text; }
            set
            {
                text = value ?? string.Empty;
                CalcRect();
            }
        }

        internal int X
        {
            get { return (int)startPos.X; }
            set { if (value != startPos.X) { startPos.X = value; CalcRect(); } }
        }

        internal int Y
        {
            get { return (int)startPos.Y; }
            set { if (value != startPos.Y) { startPos.Y = value; CalcRect(); } }
        }

        /// <summary>
        /// The left edge of the text as drawn.
        /// </summary>
        internal int RealX
        {
            get { return rect.X; }
        }

        /// <summary>
        /// The height is the font's line height, so an empty label keeps its place in a layout.
        /// </summary>
        protected void CalcRect()
        {
            int width = text.Length > 0 ? (int)dcXnaGameBase.myGfx.MeasureString(text, fontSize).X : 0;
            int height = (int)dcXnaGameBase.myGfx.MeasureString("M", fontSize).Y;
            Rect = AlignRect(startPos, width, height, align);
        }

        /// <summary>
        /// The rectangle of the given size whose point named by align lies at pos.
        /// </summary>
        internal static Rectangle AlignRect(Vector2 pos, int width, int height, ControlAlign align)
        {
            Rectangle r = new Rectangle((int)pos.X, (int)pos.Y, width, height);
            switch (align)
            {
                case ControlAlign.centerTop:
                case ControlAlign.center:
                case ControlAlign.centerBottom:
                    r.X -= width / 2;
                    break;
                case ControlAlign.rightTop:
                case ControlAlign.rightCenter:
                case ControlAlign.rightBottom:
                    r.X -= width;
                    break;
            }
            switch (align)
            {
                case ControlAlign.leftCenter:
                case ControlAlign.center:
                case ControlAlign.rightCenter:
                    r.Y -= height / 2;
                    break;
                case ControlAlign.leftBottom:
                case ControlAlign.centerBottom:
                case ControlAlign.rightBottom:
                    r.Y -= height;
                    break;
            }
            return r;
        }

        internal override void Draw(bool background)
        {
            blinkCount = (blinkCount + 1) % 32;
            if (text.Length > 0 && (!blink || blinkCount < 16))
            {
                dcXnaGameBase.myGfx.DrawTextOutline(text, new Vector2(rect.X, rect.Y), Color.White, fontSize);
            }
        }

        void IHighlightable.DrawHighlight()
        {
            if (isHighlight)
            {
                Rectangle r = rect;
                r.Inflate(dcXnaScaler.Factor4, dcXnaScaler.Factor2);
                dcXnaGameBase.spriteBatch.Draw(dcXnaGameBase.myGfx.bitmapWhite.texture, r, dcXnaGameBase.myGfx.bitmapWhite.rect,
                    new Color(255, 255, 255, (int)colors[highlight / 2]));
            }
        }
    }
}
