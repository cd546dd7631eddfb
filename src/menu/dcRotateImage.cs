using System;
using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DiamondCaves.menu
{
    /// <summary>
    /// An image turning about its centre, one step each frame it is drawn: the wait spinner.
    /// </summary>
    internal class dcRotateImage : dcImage
    {
        /// <summary>
        /// 32 steps make a full turn.
        /// </summary>
        private const float step = (float)(Math.PI / 16);
        private float angle;

        internal dcRotateImage(int id, Vector2 topLeftPos, ImageType type, ControlAlign imgAlign)
            : base(id, topLeftPos, type, imgAlign)
        {
        }

        internal override void Draw(bool background)
        {
            angle = (angle + step) % (float)(2 * Math.PI);
            // SpriteBatch turns about the origin, which lands on the destination point, so the
            // destination is the centre of rect.
            Rectangle dest = new Rectangle(rect.Center.X, rect.Center.Y, rect.Width, rect.Height);
            Vector2 origin = new Vector2(texturePart.rect.Width / 2f, texturePart.rect.Height / 2f);
            dcXnaGameBase.spriteBatch.Draw(texturePart.texture, dest, texturePart.rect, Color.White, angle, origin, SpriteEffects.None, 0);
        }
    }
}
