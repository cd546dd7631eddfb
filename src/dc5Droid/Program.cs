using Android.Content.Res;
using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace dc5Droid
{
    internal static class Program
    {
        static void Main()
        {
            using (dc5Android game = NewGame())
                game.Run();
        }

        /// <summary>
        /// The game as the Android activity makes it, with the assets beside the program.
        /// </summary>
        internal static dc5Android NewGame()
        {
            dc5Android game = new dc5Android(new AssetManager());
            // On Android the game fills the screen from the start; here a window of the screen's
            // size does, as full screen needs a window manager that Xvfb lacks.
            dcXnaGameBase.graphics.PreferredBackBufferWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
            dcXnaGameBase.graphics.PreferredBackBufferHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
            dcXnaGameBase.graphics.IsFullScreen = false;
            game.Components.Add(new MouseAsFinger(game));
            return game;
        }

        /// <summary>
        /// The mouse stands for the finger on the phone's touch screen: once the game has made its
        /// input, the input takes mouse clicks too.
        /// </summary>
        class MouseAsFinger : GameComponent
        {
            internal MouseAsFinger(Game game) : base(game)
            {
            }

            public override void Update(GameTime gameTime)
            {
                if (dcXnaGameBase.myInput != null)
                {
                    dcXnaGameBase.myInput.UseMouse = true;
                    Game.Components.Remove(this);
                }
            }
        }
    }
}
