
/*
 * Declares a contract for menu parts that receive an XNA GraphicsDevice and SpriteBatch to set up
 * graphics.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DiamondCaves.menu
{
    interface IMenuInit
    {
        void InitGfx(GraphicsDevice gd, SpriteBatch spriteBatch);
    }
}
