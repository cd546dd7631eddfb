/*
 * Shows one leaderboard friend and lets the player change the friend's alias or remove the friend,
 * both as asynchronous leaderboard requests. Init loads the friend. A tap on the alias rows opens
 * the on-screen keyboard, and a confirmed OnInputFinished result starts ChangeFriendName, whose
 * outcome comes back through AliasChangeCompleted. A tap on remove shows an OK/Cancel question,
 * and OK there starts RemoveFriend, answered by RemoveCompleted. While a request runs, the wait
 * spinner is shown and Click drops every tap; a failed request ends in a one-button error message.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;



namespace DiamondCaves.menu {
    internal class FriendsDetailMenu : dcKeyboardMenu {
        internal static FriendsDetailMenu myFriendsDetailMenu = null;
        /// <summary>
        /// Raised by the back control and again after a successful removal, each time with
        /// dcEvent.withoutTouch.
        /// </summary>
        internal event EventHandler<menuHelper.dcEvent> OnBackClick;

        /// <summary>
        /// The captions and values on the name and alias rows all use click_alias, so a tap on any
        /// of them opens the alias editor.
        /// </summary>
        private const int click_back = 0;
        private const int click_alias = 1;
        private const int click_remove = 2;

        private gameEngine.dcLeaderboard.LeaderboardFriend friend;
        /// <summary>
        /// Holds the typed alias from the moment the request is sent until AliasChangeCompleted,
        /// which copies it into the label only if the server answered ok.
        /// </summary>
        private string newAlias;
        /// <summary>
        /// Set only while the remove question is on screen. It lets ClickId tell an OK on that
        /// question, which starts the removal, from an OK on an error message, which only closes
        /// it.
        /// </summary>
        private bool confirmRemove;

        private dcLabelImage back;
        private dcLabelIcon friendName;
        private dcLabel friendAlias;
        private dcImage removeBtn;
        private dcLabel remove;
        /// <summary>
        /// A centered spinner with id -1, so no ClickId case reacts to it. Its Visible flag doubles
        /// as the busy state that Click checks.
        /// </summary>
        private dcRotateImage wait;

        internal FriendsDetailMenu(GraphicsDevice gfd) : base(gfd, true, true, true, false, false, TransferType.down, TransferType.down) {
            back = new dcLabelImage(click_back, new Vector2(gameEngine.dcXnaScaler.Factor10 + gameEngine.dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, gameEngine.dcXnaScaler.Factor10 + gameEngine.dcXnaGameBase.mySystemSettings.SafeAreaVertical), dcImage.ImageType.backUp, dcControl.ControlAlign.leftTop, gameEngine.dcXnaGameBase.myLocalizer.GetString("Menu_back"));
            fControls.Add(back);

            // Each caption is right-aligned at x = 100 * Factor, and its value starts Factor4 to
            // the right of the caption's right edge. The name row sits Factor30 below the back
            // control, and the alias row sits Factor20 below the name row.
            dcLabel label = new dcLabel(click_alias, new Vector2(gameEngine.dcXnaScaler.Factor * 100, back.Rect.Bottom + gameEngine.dcXnaScaler.Factor30), gameEngine.dcXnaGameBase.myLocalizer.GetString("Friend_name") + ":", dcControl.ControlAlign.rightCenter, gameEngine.dcXnaGfx.FontSize.small);
            fControls.Add(label);
            friendName = new dcLabelIcon(click_alias, new Vector2(label.Rect.Right + gameEngine.dcXnaScaler.Factor4, back.Rect.Bottom + gameEngine.dcXnaScaler.Factor30), gameEngine.dcLeaderboard.IconType.Empty, dcControl.ControlAlign.leftCenter, string.Empty);
            fControls.Add(friendName);
            label = new dcLabel(click_alias, new Vector2(gameEngine.dcXnaScaler.Factor * 100, friendName.Rect.Bottom + gameEngine.dcXnaScaler.Factor20), gameEngine.dcXnaGameBase.myLocalizer.GetString("Friend_alias") + ":", dcControl.ControlAlign.rightCenter, gameEngine.dcXnaGfx.FontSize.small);
            fControls.Add(label);
            friendAlias = new dcLabel(click_alias, new Vector2(label.Rect.Right + gameEngine.dcXnaScaler.Factor4, friendName.Rect.Bottom + gameEngine.dcXnaScaler.Factor20), string.Empty, dcControl.ControlAlign.leftCenter, gameEngine.dcXnaGfx.FontSize.small);
            fControls.Add(friendAlias);

            // The remove icon and its text sit Factor30 below the vertical middle of the real
            // screen and share click_remove, so tapping either one asks for confirmation.
            removeBtn = new dcImage(click_remove, new Vector2(gameEngine.dcXnaScaler.Factor10 + gameEngine.dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, gameEngine.dcXnaScaler.realScreenHeight / 2 + gameEngine.dcXnaScaler.Factor30), dcImage.ImageType.cancel, dcControl.ControlAlign.leftCenter);
            fControls.Add(removeBtn);
            remove = new dcLabel(click_remove, new Vector2(removeBtn.Rect.Right + gameEngine.dcXnaScaler.Factor4, gameEngine.dcXnaScaler.realScreenHeight / 2 + gameEngine.dcXnaScaler.Factor30), gameEngine.dcXnaGameBase.myLocalizer.GetString("Friend_remove"), dcControl.ControlAlign.leftCenter, gameEngine.dcXnaGfx.FontSize.small);
            fControls.Add(remove);

            wait = new dcRotateImage(-1, new Vector2(gameEngine.dcXnaGameBase.widthDiv2, gameEngine.dcXnaGameBase.heightDiv2), dcImage.ImageType.wait, dcControl.ControlAlign.center);
            fControls.Add(wait);
            wait.Visible = false;

            SetMessageText(new string[] { string.Empty });

            OnInputFinished += FriendsDetailMenu_OnInputFinished;
        }

        /// <summary>
        /// Must run before the menu is used, because ClickId and the input handler read
        /// friend.friendID. It also hides a spinner that may still be visible from an earlier
        /// friend.
        /// </summary>
        internal void Init(gameEngine.dcLeaderboard.LeaderboardFriend friend) {
            this.friend = friend;
            wait.Visible = false;
            friendName.Text = friend.Name;
            friendName.Icon = gameEngine.dcLeaderboard.Int2Icon(friend.icon);
            friendAlias.Text = friend.Alias;
        }
        /// <summary>
        /// Besides hiding the menu, this brings the remove controls back in case an alias input was
        /// left open and had hidden them.
        /// </summary>
        internal void Finish() {
            HideMenu();
            ChangeVisibleSettings(true);
        }

        /// <summary>
        /// On confirmed input (e.ok) the alias request is sent, and the spinner blocks taps until
        /// AliasChangeCompleted. On cancel nothing is sent.
        /// </summary>
        private void FriendsDetailMenu_OnInputFinished(object sender, dcKeyboardMenu.InputFinishedEventArgs e) {
            if (e.ok) {
                newAlias = e.text;
                wait.Visible = true;
                gameEngine.dcXnaGameBase.myLeaderboard.ChangeFriendName(friend.friendID, newAlias);
            }
            // Runs on OK and on cancel alike, undoing the ChangeVisibleSettings(false) done when
            // input started.
            ChangeVisibleSettings(true);
        }
        /// <summary>
        /// Callback for ChangeFriendName. It clears the busy state, then either shows newAlias or
        /// reports the connection error.
        /// </summary>
        internal void AliasChangeCompleted(gameEngine.dcLeaderboard.LeaderboardError result) {
            wait.Visible = false;
            if (result == gameEngine.dcLeaderboard.LeaderboardError.ok) {
                friendAlias.Text = newAlias;
                // Asks the list menu to rewrite the row of its selected friend. This relies on
                // FriendsMenu.myFriendsMenu being set.
                FriendsMenu.myFriendsMenu.UpdateSelectedFriend();
            }
            else {
                // A four-line error text with a blank second line. confirmRemove is false at this
                // point, so the OK that closes the message starts nothing.
                SetMessageText(gameEngine.dcXnaGameBase.myLocalizer.GetString("Error"), string.Empty, gameEngine.dcXnaGameBase.myLocalizer.GetString("CouldNotConnect_Long1"), gameEngine.dcXnaGameBase.myLocalizer.GetString("CouldNotConnect_Long2"));
                ShowOk();
            }
        }
        /// <summary>
        /// Callback for RemoveFriend. On success it asks the leaderboard for a fresh friend list,
        /// then leaves through OnBackClick without calling HideMenu itself.
        /// </summary>
        internal void RemoveCompleted(gameEngine.dcLeaderboard.LeaderboardError result) {
            wait.Visible = false;
            if (result == gameEngine.dcLeaderboard.LeaderboardError.ok) {
                friendAlias.Text = newAlias;
                gameEngine.dcXnaGameBase.myLeaderboard.GetFriendsList();
                OnBackClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
            }
            else {
                SetMessageText(gameEngine.dcXnaGameBase.myLocalizer.GetString("Error"), string.Empty, gameEngine.dcXnaGameBase.myLocalizer.GetString("CouldNotConnect_Long1"), gameEngine.dcXnaGameBase.myLocalizer.GetString("CouldNotConnect_Long2"));
                ShowOk();
            }
        }

        /// <summary>
        /// Shows or hides only the remove icon and its label; the name and alias rows stay as they
        /// are.
        /// </summary>
        private void ChangeVisibleSettings(bool value) {
            remove.Visible = value;
            removeBtn.Visible = value;
        }

        internal override void Update(bool background) {
            base.Update(background);
        }
        protected override void DrawMenuBefore(bool background) {
        }
        protected override void DrawMenuAfter(bool background) {
        }

        /// <summary>
        /// Ids 1000 and 1001 are handled only while a message is visible. On the remove
        /// confirmation, 1000 starts the removal and 1001 just closes the message. For the error
        /// message shown by ShowOk, the same id 1000 only closes the message.
        /// </summary>
        internal override bool ClickId(int id, object tag) {
            if (MessageVisible) {
                switch (id) {
                    // The flag is cleared before RemoveFriend is called, so the same confirmation
                    // cannot start a second request.
                    case msgOk:
                        HideMessage();
                        if (confirmRemove) {
                            confirmRemove = false;
                            wait.Visible = true;
                            gameEngine.dcXnaGameBase.myLeaderboard.RemoveFriend(friend.friendID);
                        }
                        return true;
                    case msgCancel:
                        HideMessage();
                        confirmRemove = false;
                        return true;
                }
            }
            else {
                switch (id) {
                    case click_back:
                        HideMenu();
                        OnBackClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                        return true;
                    case click_alias:
                        // Input opens only when KeyboardMode is 0. In any other keyboard state the
                        // tap does nothing, but it is still reported as handled.
                        if (KeyboardMode == 0) {
                            // The current alias is the starting text. The remove controls stay
                            // hidden until OnInputFinished restores them.
                            StartInput(4, 32, friendAlias.Text, InputMode.Name);
                            ChangeVisibleSettings(false);
                        }
                        return true;
                    case click_remove:
                        if (KeyboardMode == 0) {
                            // A three-line question with a blank first line, shown with OK and
                            // Cancel buttons.
                            SetMessageText(new string[] { string.Empty, gameEngine.dcXnaGameBase.myLocalizer.GetString("Friend_remove1"), gameEngine.dcXnaGameBase.myLocalizer.GetString("Friend_remove2") });
                            confirmRemove = true;
                            ShowOkCancel();
                        }
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// While the spinner shows, every tap is dropped. Otherwise the on-screen keyboard gets the
        /// tap first, and only a tap it does not take reaches the menu controls.
        /// </summary>
        internal override void Click(int x, int y) {
            if (!wait.Visible)
                if (!CheckKeyboardClick(x, y))
                    base.Click(x, y);
        }
        /// <summary>
        /// Drag, drag end and scroll are empty, so this screen ignores those gestures.
        /// </summary>
        internal override void Drag(int x, int y, int deltax, int deltay) {
        }
        internal override void DragEnd(int x, int y, int deltax, int deltay) {
        }
        internal override void Scroll(int x, int y, int delta) {
        }

        /// <summary>
        /// The key handlers have empty switches, so arrow keys change nothing on this screen.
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

        internal override void Activate(dcMenu parentMenu) {
            ActiveControl = null;
        }
    }
}
