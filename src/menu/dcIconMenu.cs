using System.Collections.Generic;
using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DiamondCaves.menu
{
    /// <summary>
    /// A keyboard menu with an icon picker: StartIcons shows every choosable player icon in a grid
    /// at the bottom of the screen; a click on one reaches ClickId as iconClickId with the
    /// dcLeaderboard.IconType as its tag.
    /// </summary>
    internal abstract class dcIconMenu : dcKeyboardMenu
    {
        internal enum IconState { Invisible, Visible }

        internal const int iconClickId = 3000;
        private const int iconColumns = 14;

        private IconState iconMode;
        private List<dcIconImage> icons;
        private dcRectCtrl iconBack;

        internal dcIconMenu(GraphicsDevice gfd,
                            bool logo, bool fadeIn, bool fadeOut, bool logoFadeIn, bool logoFadeOut,
                            TransferType appearType, TransferType disappearType)
            : base(gfd, logo, fadeIn, fadeOut, logoFadeIn, logoFadeOut, appearType, disappearType)
        {
            iconMode = IconState.Invisible;
        }

        internal IconState IconMode
        {
            get { return iconMode; }
        }

        /// <summary>
        /// Shows the icons from Player1 to YingYang (Empty and Empty2 are no choice). They are
        /// made on first use and added last, so they lie on top of the menu's controls.
        /// </summary>
        protected void StartIcons()
        {
            if (icons == null)
            {
                CreateIcons();
            }
            iconBack.Visible = true;
            foreach (dcIconImage icon in icons)
            {
                icon.Visible = true;
            }
            iconMode = IconState.Visible;
        }

        protected void HideIcons()
        {
            if (icons != null)
            {
                iconBack.Visible = false;
                foreach (dcIconImage icon in icons)
                {
                    icon.Visible = false;
                }
            }
            iconMode = IconState.Invisible;
        }

        private void CreateIcons()
        {
            int count = (int)dcLeaderboard.IconType.Empty;
            int rows = (count + iconColumns - 1) / iconColumns;
            int cell = dcIconImage.IconSize + dcXnaScaler.Factor10;
            int left = fRenderRect.Width / 2 - iconColumns * cell / 2;
            int top = fRenderRect.Height - rows * cell - dcXnaScaler.Factor20 - (int)dcXnaGameBase.mySystemSettings.SafeAreaVertical;

            iconBack = new dcRectCtrl(-1, new Rectangle(left - dcXnaScaler.Factor10, top - dcXnaScaler.Factor10,
                iconColumns * cell + dcXnaScaler.Factor10, rows * cell + dcXnaScaler.Factor10), new Color(0, 0, 0, 180));
            fControls.Add(iconBack);

            icons = new List<dcIconImage>(count);
            for (int i = 0; i < count; i++)
            {
                dcIconImage icon = new dcIconImage(iconClickId, new Vector2(left + i % iconColumns * cell, top + i / iconColumns * cell),
                    (dcLeaderboard.IconType)i, ControlAlign.leftTop);
                icon.Tag = (dcLeaderboard.IconType)i;
                icons.Add(icon);
                fControls.Add(icon);
            }
        }
    }
}
