using System;
using System.IO;
using System.Reflection;
using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace dc5Droid.Tests
{
    /// <summary>
    /// The renderer on the running program's graphics device, with the Content folder the program
    /// ships.
    /// </summary>
    [Collection(nameof(RunningGame))]
    public class GfxTests
    {
        private readonly RunningGame fGame;

        public GfxTests(RunningGame game)
        {
            fGame = game;
        }

        /// <summary>
        /// A phone renderer as dc5Android makes it, its content loaded as dcXnaGameBase loads it;
        /// on the game's thread.
        /// </summary>
        internal static dcGfxPhone LoadedGfx()
        {
            Game game = dcXnaGameBase.Instance;
            dcGfxPhone gfx = new dcGfxPhone(new SpriteBatch(game.GraphicsDevice), game.GraphicsDevice, dcXnaGameBase.graphics, false);
            gfx.LoadContent(new ContentManager(game.Services, Path.Combine(AppContext.BaseDirectory, "Content")));
            return gfx;
        }

        [Fact]
        public void PhoneGfxLoadsTheContentOfEveryTier()
        {
            fGame.Run(() =>
            {
                dcGfxPhone gfx = LoadedGfx();
                Assert.Equal(new Point(2048, 1024), new Point(gfx.TileTexture.Width, gfx.TileTexture.Height));
                Assert.Equal(new Point(512, 545), new Point(gfx.PlayerTexture.Width, gfx.PlayerTexture.Height));
                Assert.True(gfx.MeasureString("12345", dcXnaGfx.FontSize.big).X > gfx.MeasureString("1", dcXnaGfx.FontSize.big).X);

                // Each tier's sheet and fonts load, and the sheet holds every part cut from it.
                // The program's scaler is set back after.
                Point real = new Point(dcXnaScaler.realScreenWidth, dcXnaScaler.realScreenHeight);
                try
                {
                    foreach (Point screen in new[] { new Point(800, 480), new Point(1280, 720), new Point(1920, 1080), new Point(2560, 1440), new Point(2560, 1600) })
                    {
                        dcXnaScaler.Init(screen.X, screen.Y);
                        gfx.NewScreenResolution(false);
                        foreach (FieldInfo f in typeof(dcXnaGfx).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                        {
                            if (f.GetValue(gfx) is dcXnaGfx.TexturePart part)
                                Assert.True(part.texture.Bounds.Contains(part.rect), dcXnaScaler.TextureName + " " + f.Name);
                        }
                    }
                }
                finally
                {
                    dcXnaScaler.Init(real.X, real.Y);
                }
            });
        }
    }
}
