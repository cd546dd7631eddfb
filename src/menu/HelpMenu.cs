using System;
using DiamondCaves.gameEngine;
using DiamondCaves.menu.menuHelper;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DiamondCaves.menu
{
    /// <summary>
    /// How the game is played: one row each for the goal, the extras, the stars, the yin-yang, the
    /// achievement and the controls, each with its picture. Back returns to prevMenu; Buy (only
    /// where extras can be bought) opens the extras shop.
    /// </summary>
    internal class HelpMenu : dcMenu
    {
        internal static HelpMenu myHelpMenu;

        private const int click_back = 0;
        private const int click_buy = 1;

        private readonly dcLabelImage back;
        private readonly dcLabelImage buy;

        /// <summary>
        /// The menu that opened this one, and where Back returns to.
        /// </summary>
        internal dcMenu prevMenu;

        internal event EventHandler<dcEvent> OnBackClick;
        internal event EventHandler<dcEvent> OnBuyClick;

        private static readonly dcImage.ImageType[] rowImages = { dcImage.ImageType.play, dcImage.ImageType.extra, dcImage.ImageType.star1,
            dcImage.ImageType.yingYang1, dcImage.ImageType.medal1, dcImage.ImageType.ctrlHelp };
        private static readonly string[] rowTexts = { "Help_Goal", "Help_Extras", "Help_Stars", "Help_YingYang", "Help_Achievement", "Help_Controls" };

        internal HelpMenu(GraphicsDevice gfd)
            : base(gfd, true, true, true, false, false, TransferType.left, TransferType.left)
        {
            back = new dcLabelImage(click_back, new Vector2(dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcImage.ImageType.backLeft, dcControl.ControlAlign.leftTop, dcXnaGameBase.myLocalizer.GetString("Menu_back"));
            fControls.Add(back);

            buy = new dcLabelImage(click_buy, new Vector2(dcXnaGameBase.width - dcXnaScaler.Factor10 - dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcImage.ImageType.extra, dcControl.ControlAlign.rightTop, dcXnaGameBase.myLocalizer.GetString("Menu_Buy"));
            buy.Visible = dcXnaGameBase.mySystemSettings.BuyExtras;
            fControls.Add(buy);

            fControls.Add(new dcImage(-1, new Vector2(dcXnaGameBase.widthDiv2, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcImage.ImageType.help, dcControl.ControlAlign.centerTop));

            // The rows share the height below the top buttons. Every picture is fitted into a
            // square of the row's height, so a large one (the controls) cannot push the text away.
            int top = back.Rect.Bottom + dcXnaScaler.Factor10;
            int rowHeight = (dcXnaGameBase.height - top - dcXnaScaler.Factor10 - (int)dcXnaGameBase.mySystemSettings.SafeAreaVertical) / rowImages.Length;
            int size = rowHeight - dcXnaScaler.Factor4;
            int left = dcXnaScaler.Factor30 + (int)dcXnaGameBase.mySystemSettings.SafeAreaHorizontal;
            for (int i = 0; i < rowImages.Length; i++)
            {
                int y = top + i * rowHeight + rowHeight / 2;
                dcImage img = new dcImage(-1, new Rectangle(left, y, size, size), rowImages[i], dcControl.ControlAlign.leftCenter);
                img.SizeToFit = true;
                fControls.Add(img);
                fControls.Add(new dcLabel(-1, new Vector2(left + size + dcXnaScaler.Factor10, y), dcXnaGameBase.myLocalizer.GetString(rowTexts[i]),
                    dcControl.ControlAlign.leftCenter, dcXnaGfx.FontSize.small));
            }
        }

        protected override void DrawMenuBefore(bool background)
        {
        }

        protected override void DrawMenuAfter(bool background)
        {
        }

        internal override bool ClickId(int id, object tag)
        {
            switch (id)
            {
                case click_back:
                    OnBackClick?.Invoke(this, dcEvent.withoutTouch);
                    return true;
                case click_buy:
                    OnBuyClick?.Invoke(this, dcEvent.withoutTouch);
                    return true;
                default:
                    return false;
            }
        }

        internal override void Drag(int x, int y, int deltax, int deltay) { }
        internal override void DragEnd(int x, int y, int deltax, int deltay) { }
        internal override void Scroll(int x, int y, int delta) { }
        internal override void KeyMenuUp() { }
        internal override void KeyMenuDown() { }

        /// <summary>
        /// The only two buttons share the top row: back left, buy right when it is shown.
        /// </summary>
        internal override void KeyMenuLeft()
        {
            ActiveControl = back;
        }

        internal override void KeyMenuRight()
        {
            if (buy.Visible)
            {
                ActiveControl = buy;
            }
        }

        internal override void Activate(dcMenu parentMenu)
        {
            ActiveControl = back;
        }
    }
}
