using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace DiamondCaves.menu
{
    /// <summary>
    /// The logo screen shown while the loader thread runs. myGfx loads its sheets on that thread,
    /// so this menu loads the menu sheet itself and draws the logo cut from it. It starts
    /// appearing, and the loader waits for it to be visible before the main menu takes over,
    /// whose logo then fades in over this one fading out.
    /// </summary>
    internal class dpLogo : dcMenu
    {
        private Texture2D menuTexture;
        private Rectangle logoSource;
        private Rectangle logoDest;

        internal dpLogo(GraphicsDevice gfd)
            : base(gfd, dcXnaGameBase.width, dcXnaGameBase.height, false, true, true, false, false,
                  MenuStatus.appearing, TransferType.none, TransferType.none)
        {
        }

        /// <summary>
        /// Runs on the main thread before the loader thread starts. The logo stands where
        /// dcXnaGfx.DrawLogo draws it for the main menu: centred, a quarter down the screen.
        /// </summary>
        internal void LoadContent(ContentManager content)
        {
            menuTexture = content.Load<Texture2D>(dcXnaScaler.TextureName);
            logoSource = dcXnaScaler.rect_logo;
            logoDest = new Rectangle((dcXnaGameBase.width - logoSource.Width) / 2, dcXnaGameBase.height / 4 - logoSource.Height / 2,
                logoSource.Width, logoSource.Height);
        }

        protected override void DrawMenuBefore(bool background)
        {
            if (menuTexture != null)
            {
                // The same grey as the main menu's logo, so the cross-fade does not flicker.
                int c = dcXnaGameBase.myPrefs.LogoColor;
                dcXnaGameBase.spriteBatch.Draw(menuTexture, logoDest, logoSource, new Color(c, c, c));
            }
        }

        protected override void DrawMenuAfter(bool background)
        {
        }

        internal override bool ClickId(int id, object tag)
        {
            return false;
        }

        internal override void Drag(int x, int y, int deltax, int deltay) { }
        internal override void DragEnd(int x, int y, int deltax, int deltay) { }
        internal override void Scroll(int x, int y, int delta) { }
        internal override void KeyMenuUp() { }
        internal override void KeyMenuDown() { }
        internal override void KeyMenuLeft() { }
        internal override void KeyMenuRight() { }
        internal override void Activate(dcMenu parentMenu) { }
    }
}
