using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;

namespace DiamondCaves.menu
{
    /// <summary>
    /// An image that pulses: each frame it is drawn grown by the next value of
    /// dcXnaScaler.WobbelArray (one sine period over its 48 entries).
    /// </summary>
    internal class dcWobbelImage : dcImage
    {
        private int wobbelIndex;

        internal dcWobbelImage(int id, Vector2 topLeftPos, ImageType type, ControlAlign imgAlign)
            : base(id, topLeftPos, type, imgAlign)
        {
        }

        internal override void Draw(bool background)
        {
            wobbelIndex = (wobbelIndex + 1) % dcXnaScaler.WobbelArray.Length;
            Rectangle r = rect;
            r.Inflate(dcXnaScaler.WobbelArray[wobbelIndex], dcXnaScaler.WobbelArray[wobbelIndex]);
            dcXnaGameBase.spriteBatch.Draw(texturePart.texture, r, texturePart.rect, Color.White);
        }
    }
}
