using Android.Content.Res;
using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework.Graphics;

namespace dc5Droid
{
    internal static class Program
    {
        static void Main()
        {
            using (var game = new dc5Android(new AssetManager()))
            {
                // On Android the game fills the screen from the start; here a window of the
                // screen's size does, as full screen needs a window manager that Xvfb lacks.
                dcXnaGameBase.graphics.PreferredBackBufferWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
                dcXnaGameBase.graphics.PreferredBackBufferHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
                dcXnaGameBase.graphics.IsFullScreen = false;
                game.Run();
            }
        }
    }
}
