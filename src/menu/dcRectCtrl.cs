using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;

namespace DiamondCaves.menu
{
    /// <summary>
    /// A filled rectangle in one colour (alpha allowed): backgrounds, strips and the paging
    /// areas at the screen edges.
    /// </summary>
    internal class dcRectCtrl : dcControl
    {
        private Color color;

        internal dcRectCtrl(int id, Rectangle rectangle, Color color)
            : base(id, rectangle)
        {
            this.color = color;
        }

        internal int Y
        {
            get { return rect.Y; }
            set { rect.Y = value; }
        }

        internal override void Draw(bool background)
        {
            dcXnaGameBase.spriteBatch.Draw(dcXnaGameBase.myGfx.bitmapWhite.texture, rect, dcXnaGameBase.myGfx.bitmapWhite.rect, color);
        }
    }
}
