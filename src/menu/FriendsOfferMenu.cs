/*
 * A friend offers screen that holds a back control and one label that opens the on-screen
 * keyboard. The back control raises OnBackClick for the owner to handle, and Click gives the
 * keyboard the first claim on each tap.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DiamondCaves.gameEngine;



namespace DiamondCaves.menu {
    internal class FriendsOfferMenu : dcKeyboardMenu {
        internal static FriendsOfferMenu myFriendsOfferMenu = null;
        internal event EventHandler<menuHelper.dcEvent> OnBackClick;

        /// <summary>
        /// click_test matches the id 1 given to the label in the constructor, so tapping that label
        /// starts keyboard input.
        /// </summary>
        private const int click_back = 0;
        private const int click_test = 1;

        private readonly dcLabelImage back;

        internal FriendsOfferMenu(GraphicsDevice gfd) : base(gfd, true, true, true, false, false, TransferType.right, TransferType.right) {
            back = new dcLabelImage(click_back, new Vector2(gameEngine.dcXnaScaler.Factor10 + gameEngine.dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, gameEngine.dcXnaScaler.Factor10 + gameEngine.dcXnaGameBase.mySystemSettings.SafeAreaVertical), dcImage.ImageType.backLeft, dcControl.ControlAlign.leftTop, gameEngine.dcXnaGameBase.myLocalizer.GetString("Menu_back"));
            fControls.Add(back);
            fControls.Add(new dcLabel(1, new Vector2(100, 200), "TEST", dcControl.ControlAlign.leftTop, dcXnaGfx.FontSize.big));
        }

        internal void SetFriendsOffers(List<dcLeaderboard.LeaderboardFriend> friends) {
        }

        internal override void Update(bool background) {
            base.Update(background);
        }
        protected override void DrawMenuBefore(bool background) {
        }
        protected override void DrawMenuAfter(bool background) {
        }

        internal override bool ClickId(int id, object tag) {
            switch (id) {
                case click_back:
                    OnBackClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                    return true;
                case click_test:
                    StartInput(4, 32, "Popel", InputMode.Name);
                    return true;
            }
            return false;
        }
        /// <summary>
        /// This screen has no spinner, so every tap goes to the keyboard first and, if the keyboard
        /// does not take it, to the controls.
        /// </summary>
        internal override void Click(int x, int y) {
            if (!CheckKeyboardClick(x, y))
                base.Click(x, y);
        }
        /// <summary>
        /// Drag, drag end and scroll gestures are ignored on this screen.
        /// </summary>
        internal override void Drag(int x, int y, int deltax, int deltay) {
        }
        internal override void DragEnd(int x, int y, int deltax, int deltay) {
        }
        internal override void Scroll(int x, int y, int delta) {
        }

        /// <summary>
        /// The key handlers have empty switches, so arrow keys have no effect here.
        /// </summary>
        internal override void KeyMenuUp() {
            if (fActiveControl != null) {
                switch (fActiveControl.Id) {
                }
            }
        }
        internal override void KeyMenuDown() {
            if (fActiveControl != null) {
                switch (fActiveControl.Id) {
                }
            }
        }
        internal override void KeyMenuLeft() {
            if (fActiveControl != null) {
                switch (fActiveControl.Id) {
                }
            }
        }
        internal override void KeyMenuRight() {
            if (fActiveControl != null) {
                switch (fActiveControl.Id) {
                }
            }
        }

        /// <summary>
        /// Each activation starts with no active control.
        /// </summary>
        internal override void Activate(dcMenu parentMenu) {
            ActiveControl = null;
        }
    }
}
