using System;
using System.Diagnostics;
using System.Threading;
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
            game.Components.Add(new PhoneScreen(game));
            return game;
        }

        /// <summary>
        /// Stands in for the phone's screen: the mouse is the finger on it (once the game has made
        /// its input, the input takes mouse clicks too), and it shows a frame every 1/60 s, as the
        /// phone's display does, where no display here waits for its refresh (Xvfb).
        /// </summary>
        class PhoneScreen : GameComponent
        {
            static readonly TimeSpan refresh = TimeSpan.FromSeconds(1.0 / 60);
            readonly Stopwatch fSinceFrame = Stopwatch.StartNew();

            internal PhoneScreen(Game game) : base(game)
            {
            }

            public override void Update(GameTime gameTime)
            {
                if (dcXnaGameBase.myInput != null)
                    dcXnaGameBase.myInput.UseMouse = true;
                TimeSpan wait = refresh - fSinceFrame.Elapsed;
                if (wait > TimeSpan.Zero)
                    Thread.Sleep(wait);
                fSinceFrame.Restart();
            }
        }
    }
}
