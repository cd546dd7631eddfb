/*
 * Shows the player's current extras count and a single offer, and turns Back and Buy clicks into
 * events for the owner to act on. Init stores the previous menu and reads ExtraCount into the
 * corner label; the count is read again only when a purchase succeeds. Both results open an OK
 * message from dcMessageMenu whose OK just closes it, so the menu stays open after a purchase. Up
 * always focuses Back and down always Buy, and left and right reach the base menu only while a
 * message shows.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DiamondCaves.gameEngine;
using DiamondCaves.menu.menuHelper;

namespace DiamondCaves.menu
{
    /// <summary>
    /// Offers five extras for purchase, with Buy and Back, and shows how many extras the player
    /// has. dcXnaGameBase shows the wait message while the store works and then calls
    /// Show5TokensBought or ShowBuyError with its answer.
    /// </summary>
    internal class BuyExtrasMenu : dcMessageMenu
    {
        internal static BuyExtrasMenu myBuyExtrasMenu;

        /// <summary>
        /// Raised with dcEvent.withoutTouch; leaving the menu and starting the purchase are left to
        /// the handlers.
        /// </summary>
        internal event EventHandler<dcEvent> OnBackClick;
        internal event EventHandler<dcEvent> OnBuyClick;

        private const int click_back = 0;
        private const int click_buy = 1;

        internal dcMenu prevMenu;

        private readonly dcLabelImage back;
        private readonly dcLabel extraText;
        private readonly dcLabelImage buy;


        internal BuyExtrasMenu(GraphicsDevice gfd)
            : base(gfd, true, true, true, false, false, TransferType.right, TransferType.right)
        {
            back = new dcLabelImage(click_back, new Vector2(dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcImage.ImageType.backLeft, dcControl.ControlAlign.leftTop, dcXnaGameBase.myLocalizer.GetString("Menu_back"));
            fControls.Add(back);

            // The extras the player has, in the corner where LevelgroupMenu shows them.
            fControls.Add(new dcImage(-1, new Vector2(dcXnaGameBase.width - dcXnaScaler.Factor10 - dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor20 + dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcImage.ImageType.extra, dcControl.ControlAlign.rightCenter));
            // Placed to the left of the corner image by that image's width plus a gap; it starts
            // empty until Init writes the count.
            extraText = new dcLabel(-1, new Vector2(dcXnaGameBase.width - dcXnaScaler.Factor20 - dcXnaGameBase.myGfx.ExtraImage.width, dcXnaScaler.Factor * 18 + dcXnaGameBase.mySystemSettings.SafeAreaVertical), string.Empty,
                dcControl.ControlAlign.rightCenter, dcXnaGfx.FontSize.small);
            fControls.Add(extraText);

            fControls.Add(new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, (int)(120 * dcXnaScaler.Factor)), dcXnaGameBase.myLocalizer.GetString("BuyExtrasMenu_Title"),
                dcControl.ControlAlign.center, dcXnaGfx.FontSize.big));
            // A large extra picture between the title row and Buy, at the 120, 180 and 240 rows of
            // base units.
            fControls.Add(new dcImage(-1, new Vector2(dcXnaGameBase.widthDiv2, (int)(180 * dcXnaScaler.Factor)), dcImage.ImageType.extra, dcControl.ControlAlign.center));

            buy = new dcLabelImage(click_buy, new Vector2(dcXnaGameBase.widthDiv2, (int)(240 * dcXnaScaler.Factor)), dcImage.ImageType.ok, dcControl.ControlAlign.centerTop,
                dcXnaGameBase.myLocalizer.GetString("BuyMenu_Buy"));
            fControls.Add(buy);

            // Buy starts with focus, as Activate sets again.
            ActiveControl = buy;
        }

        /// <summary>
        /// Called before each showing; any message left from an earlier visit is closed.
        /// </summary>
        internal void Init(dcMenu prevMenu, bool displayLogo, bool logoFadeIn, bool logoFadeOut)
        {
            this.prevMenu = prevMenu;
            fDisplayLogo = displayLogo;
            fLogoFadeIn = logoFadeIn;
            fLogoFadeOut = logoFadeOut;
            HideMessage();
            // A snapshot: the label does not follow ExtraCount on its own and is refreshed only in
            // Show5TokensBought.
            extraText.Text = dcXnaGameBase.ExtraCount.ToString();
        }

        internal void Show5TokensBought()
        {
            // Refreshed before the message opens, so the new count is already shown behind it.
            extraText.Text = dcXnaGameBase.ExtraCount.ToString();
            SetMessageText(dcXnaGameBase.myLocalizer.GetString("Ok"), string.Empty, dcXnaGameBase.myLocalizer.GetString("BuyExtrasMenu_Bought"));
            ShowOk();
        }

        internal void ShowBuyError()
        {
            // The count label is not refreshed here.
            SetMessageText(dcXnaGameBase.myLocalizer.GetString("Error"), string.Empty, dcXnaGameBase.myLocalizer.GetString("BuyMenu_NotBought"));
            ShowOk();
        }

        internal override void Update(bool background)
        {
            base.Update(background);
        }

        protected override void DrawMenuBefore(bool background)
        {
        }

        protected override void DrawMenuAfter(bool background)
        {
        }

        /// <summary>
        /// While a message shows, only its OK counts (the wait message has none).
        /// </summary>
        internal override bool ClickId(int id, object tag)
        {
            if (MessageVisible)
            {
                if (id == msgOk)
                {
                    // Unlike BuyCollectionMenu, OK only closes the message and the shop stays open
                    // for another purchase.
                    HideMessage();
                    return true;
                }
                // Back and Buy behind the message are ignored until OK is pressed.
                return false;
            }
            switch (id)
            {
                case click_back:
                    OnBackClick?.Invoke(this, dcEvent.withoutTouch);
                    return true;
                case click_buy:
                    OnBuyClick?.Invoke(this, dcEvent.withoutTouch);
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Dragging and scrolling do nothing here.
        /// </summary>
        internal override void Drag(int x, int y, int deltax, int deltay)
        {
        }

        internal override void DragEnd(int x, int y, int deltax, int deltay)
        {
        }

        internal override void Scroll(int x, int y, int delta)
        {
        }

        /// <summary>
        /// With two stacked buttons, up always means Back and down always Buy, whatever has focus
        /// now.
        /// </summary>
        internal override void KeyMenuUp()
        {
            if (!MessageVisible)
            {
                ActiveControl = back;
            }
        }

        internal override void KeyMenuDown()
        {
            if (!MessageVisible)
            {
                ActiveControl = buy;
            }
        }

        /// <summary>
        /// Left and right are passed to the base menu only while a message shows; the menu's own
        /// buttons have no sideways neighbours.
        /// </summary>
        internal override void KeyMenuLeft()
        {
            if (MessageVisible)
            {
                base.KeyMenuLeft();
            }
        }

        internal override void KeyMenuRight()
        {
            if (MessageVisible)
            {
                base.KeyMenuRight();
            }
        }

        /// <summary>
        /// Focus goes back to Buy each time; parentMenu is not used.
        /// </summary>
        internal override void Activate(dcMenu parentMenu)
        {
            ActiveControl = buy;
        }
    }
}
