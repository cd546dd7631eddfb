/*
 * Shows one collection's name and, once the store answers, its price, and turns clicks on Back,
 * Buy and Buy all into events for the owner to act on. Init must run before each showing: it
 * stores the collection, clears the price and starts the store query that UpdateInfo completes. A
 * purchase result opens an OK message from dcMessageMenu. The quitAfterMessage flag makes the OK
 * of a success message also raise OnBackClick, while the OK of an error message only closes it.
 * Keys walk the single column Back, Buy, Buy all, and left and right reach only the message's
 * buttons.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DiamondCaves.gameEngine;
using DiamondCaves.menu.menuHelper;

namespace DiamondCaves.menu
{
    /// <summary>
    /// Offers one collection for purchase with the price the store names, plus Buy all and Back.
    /// dcXnaGameBase shows the wait message while the store works and then calls
    /// ShowCollectionBought or ShowBuyError with its answer.
    /// </summary>
    internal class BuyCollectionMenu : dcMessageMenu
    {
        internal static BuyCollectionMenu myBuyCollectionMenu;

        /// <summary>
        /// Each is raised with dcEvent.withoutTouch and nothing else happens here, so leaving the
        /// menu and starting a purchase are up to the handlers.
        /// </summary>
        internal event EventHandler<dcEvent> OnBackClick;
        internal event EventHandler<dcEvent> OnBuyClick;
        internal event EventHandler<dcEvent> OnBuyAllClick;

        /// <summary>
        /// These ids are given to the clickable controls and compared in ClickId and the key
        /// handlers; the labels that only show text use -1, which matches none of them.
        /// </summary>
        private const int click_back = 0;
        private const int click_buy = 1;
        private const int click_buyAll = 2;

        internal dcMenu prevMenu;
        /// <summary>
        /// Set by Init; its NameE fills the name label and its ID goes to the store query.
        /// </summary>
        internal dcCollection colToBuy;

        private readonly dcLabelImage back;
        private readonly dcLabel name;
        private readonly dcLabel price;
        private readonly dcLabelImage buy;
        private readonly dcLabel buyAll;

        /// <summary>
        /// Set with the "bought" message, so that its OK returns to the previous menu.
        /// </summary>
        private bool quitAfterMessage;

        internal BuyCollectionMenu(GraphicsDevice gfd)
            : base(gfd, true, true, true, false, false, TransferType.none, TransferType.none)
        {
            back = new dcLabelImage(click_back, new Vector2(dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcImage.ImageType.backLeft, dcControl.ControlAlign.leftTop, dcXnaGameBase.myLocalizer.GetString("Menu_back"));
            fControls.Add(back);

            fControls.Add(new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcXnaGameBase.myLocalizer.GetString("BuyColMenu_Title"), dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.big));

            // Rows in base units of the 800x480 screen, scaled like SettingsMenu's rows.
            name = new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, (int)(120 * dcXnaScaler.Factor)), string.Empty, dcControl.ControlAlign.center, dcXnaGfx.FontSize.big);
            fControls.Add(name);
            price = new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, (int)(180 * dcXnaScaler.Factor)), string.Empty, dcControl.ControlAlign.center, dcXnaGfx.FontSize.big);
            fControls.Add(price);

            buy = new dcLabelImage(click_buy, new Vector2(dcXnaGameBase.widthDiv2, (int)(240 * dcXnaScaler.Factor)), dcImage.ImageType.ok, dcControl.ControlAlign.centerTop,
                dcXnaGameBase.myLocalizer.GetString("BuyMenu_Buy"));
            fControls.Add(buy);

            // Anchored by its bottom edge 30 scaled units plus the safe margin above the screen
            // bottom, so it sits apart from the Buy row.
            buyAll = new dcLabel(click_buyAll, new Vector2(dcXnaGameBase.widthDiv2, dcXnaGameBase.height - dcXnaScaler.Factor30 - dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcXnaGameBase.myLocalizer.GetString("BuyColMenu_BuyAll"), dcControl.ControlAlign.centerBottom, dcXnaGfx.FontSize.small);
            fControls.Add(buyAll);

            // Buy gets the starting focus, as it does again in Activate.
            ActiveControl = buy;
        }

        /// <summary>
        /// Called before each showing. Any message left from an earlier visit is closed, and the
        /// store is asked for the price, which arrives through UpdateInfo.
        /// </summary>
        internal void Init(dcMenu prevMenu, bool displayLogo, bool logoFadeIn, bool logoFadeOut, dcCollection colToBuy)
        {
            this.prevMenu = prevMenu;
            this.colToBuy = colToBuy;
            fDisplayLogo = displayLogo;
            fLogoFadeIn = logoFadeIn;
            fLogoFadeOut = logoFadeOut;
            // Cleared so that a flag left from an earlier visit cannot make this visit's first OK
            // leave the menu.
            quitAfterMessage = false;
            HideMessage();

            name.Text = colToBuy.NameE;
            // Blank until UpdateInfo arrives; if the store never answers, the price stays blank.
            price.Text = string.Empty;
            dcXnaGameBase.myTransactions.GetInfo(colToBuy.ID);
        }

        /// <summary>
        /// The store's answer to GetInfo (none comes for a product the store does not list). The
        /// store's price text already shows the currency; an empty one means the store could not
        /// be reached.
        /// </summary>
        internal void UpdateInfo(string localPrice, string currencyCode)
        {
            // For example, null or an empty string shows the localized CouldNotConnect_Short text,
            // while a store text such as 0.99 is shown unchanged.
            price.Text = string.IsNullOrEmpty(localPrice) ? dcXnaGameBase.myLocalizer.GetString("CouldNotConnect_Short") : localPrice;
        }

        internal void ShowCollectionBought()
        {
            // Set before the message opens, so the click on its OK raises OnBackClick.
            quitAfterMessage = true;
            SetMessageText(dcXnaGameBase.myLocalizer.GetString("Ok"), string.Empty, dcXnaGameBase.myLocalizer.GetString("BuyColMenu_Bought"));
            ShowOk();
        }

        internal void ShowBuyError()
        {
            quitAfterMessage = false;
            SetMessageText(dcXnaGameBase.myLocalizer.GetString("Error"), string.Empty, dcXnaGameBase.myLocalizer.GetString("BuyMenu_NotBought"));
            ShowOk();
        }

        internal override void Update(bool background)
        {
            base.Update(background);
        }

        /// <summary>
        /// Nothing is drawn beyond the controls themselves.
        /// </summary>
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
                    HideMessage();
                    if (quitAfterMessage)
                    {
                        // Reset before the event fires, so nothing the handler does can meet a
                        // stale flag.
                        quitAfterMessage = false;
                        OnBackClick?.Invoke(this, dcEvent.withoutTouch);
                    }
                    return true;
                }
                // Any other id, such as Back behind the message, is left unhandled while the
                // message shows.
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
                case click_buyAll:
                    OnBuyAllClick?.Invoke(this, dcEvent.withoutTouch);
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Dragging and scrolling do nothing on this fixed screen.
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
        /// Moves focus up one step, from Buy all to Buy to Back; on Back nothing changes.
        /// </summary>
        internal override void KeyMenuUp()
        {
            if (MessageVisible || fActiveControl == null)
            {
                return;
            }
            switch (fActiveControl.Id)
            {
                case click_buy:
                    ActiveControl = back;
                    break;
                case click_buyAll:
                    ActiveControl = buy;
                    break;
            }
        }

        internal override void KeyMenuDown()
        {
            if (MessageVisible || fActiveControl == null)
            {
                return;
            }
            switch (fActiveControl.Id)
            {
                case click_back:
                    ActiveControl = buy;
                    break;
                case click_buy:
                    ActiveControl = buyAll;
                    break;
            }
        }

        /// <summary>
        /// The column has no sideways neighbour, so left and right are passed to the base menu only
        /// while a message shows.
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
        /// Focus returns to Buy each time the menu becomes active; parentMenu is not used.
        /// </summary>
        internal override void Activate(dcMenu parentMenu)
        {
            ActiveControl = buy;
        }
    }
}
