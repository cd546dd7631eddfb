using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DiamondCaves.menu
{
    /// <summary>
    /// A small picture of a map (a collection's title map): its tiles are rendered once into a
    /// render target by CreateRenderTarget, which is then drawn scaled to the control.
    /// </summary>
    internal class dcMapImage : dcControl
    {
        private const int tileSize = 32;

        private readonly short[,] map;
        private RenderTarget2D target;

        /// <summary>
        /// The picture is width wide, as high as the map's proportions give, centred on centre.
        /// </summary>
        internal dcMapImage(int id, Vector2 centre, int width, short[,] titleMap)
            : base(id)
        {
            map = titleMap;
            int cols = map.GetLength(0);
            int rows = map.GetLength(1);
            int height = cols > 0 ? width * rows / cols : 0;
            Rect = new Rectangle((int)centre.X - width / 2, (int)centre.Y - height / 2, width, height);
        }

        internal int X
        {
            get { return rect.X; }
            set { rect.X = value; }
        }

        /// <summary>
        /// Renders the map's tiles; needs the graphics device, so it runs once graphics are
        /// loaded. Leaves the back buffer as render target.
        /// </summary>
        internal void CreateRenderTarget(GraphicsDevice gd, SpriteBatch spriteBatch)
        {
            int cols = map.GetLength(0);
            int rows = map.GetLength(1);
            if (cols == 0 || rows == 0)
            {
                return;
            }
            dcXnaGfx gfx = dcXnaGameBase.myGfx;
            target?.Dispose();
            target = new RenderTarget2D(gd, cols * tileSize, rows * tileSize);
            gd.SetRenderTarget(target);
            gd.Clear(Color.Black);
            spriteBatch.Begin();
            for (int y = 0; y < rows; y++)
            {
                for (int x = 0; x < cols; x++)
                {
                    short tile = gfx.GfxArray.Blocks.Get(map[x, y]);
                    if (tile != dcXnaGfxArray.xEmpty)
                    {
                        dcXnaGfxArray.sBlockXY xy = gfx.GfxArray.BlockXY.Get(tile);
                        spriteBatch.Draw(gfx.TileTexture, new Rectangle(x * tileSize, y * tileSize, tileSize, tileSize),
                            new Rectangle(xy.x, xy.y, tileSize, tileSize), Color.White);
                    }
                }
            }
            spriteBatch.End();
            gd.SetRenderTarget(null);
        }

        internal override void Draw(bool background)
        {
            if (target != null)
            {
                dcXnaGameBase.spriteBatch.Draw(target, rect, Color.White);
            }
        }
    }
}
