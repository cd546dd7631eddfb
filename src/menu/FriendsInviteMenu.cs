/*
 * Searches leaderboard players by name and lists up to ten matches. A tap on the search caption or
 * the search text opens the on-screen keyboard. Confirmed text clears the result rows, shows the
 * spinner and calls SearchFriends, and SearchCompleted later fills the rows. A row's Tag marks
 * whether the row is in use: null means unused, so ChangeVisibleSettings can hide every row while
 * the keyboard is open and bring back only the used ones.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DiamondCaves.gameEngine;



namespace DiamondCaves.menu {
    internal class FriendsInviteMenu : dcKeyboardMenu {
        /// <summary>
        /// The number of result rows, built once in the constructor. SearchCompleted shows at most
        /// this many matches.
        /// </summary>
        private const int maxResult = 10;

        internal static FriendsInviteMenu myFriendsInviteMenu = null;
        internal event EventHandler<menuHelper.dcEvent> OnBackClick;

        private const int click_back = 0;
        private const int click_search = 1;
        /// <summary>
        /// Result rows get ids click_result + i, so the ten rows use ids 10 to 19.
        /// </summary>
        private const int click_result = 10;

        private dcLabelImage back;
        private dcLabel search;
        /// <summary>
        /// Shares click_search with the caption, so tapping the last query also reopens the editor.
        /// </summary>
        private dcLabel searchText;
        private dcRotateImage wait;
        private System.Collections.Generic.List<dcLabelIcon> results;

        internal FriendsInviteMenu(GraphicsDevice gfd) : base(gfd, true, true, true, false, false, TransferType.left, TransferType.left) {
            back = new dcLabelImage(click_back, new Vector2(gameEngine.dcXnaScaler.Factor10 + gameEngine.dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, gameEngine.dcXnaScaler.Factor10 + gameEngine.dcXnaGameBase.mySystemSettings.SafeAreaVertical), dcImage.ImageType.backLeft, dcControl.ControlAlign.leftTop, gameEngine.dcXnaGameBase.myLocalizer.GetString("Menu_back"));
            fControls.Add(back);

            search = new dcLabel(click_search, new Vector2(gameEngine.dcXnaScaler.Factor10 + gameEngine.dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, back.Rect.Bottom + gameEngine.dcXnaScaler.Factor20), gameEngine.dcXnaGameBase.myLocalizer.GetString("Friend_search"), dcControl.ControlAlign.leftTop, gameEngine.dcXnaGfx.FontSize.small);
            fControls.Add(search);
            searchText = new dcLabel(click_search, new Vector2(search.Rect.Right + gameEngine.dcXnaScaler.Factor20, back.Rect.Bottom + gameEngine.dcXnaScaler.Factor20), string.Empty, dcControl.ControlAlign.leftTop, gameEngine.dcXnaGfx.FontSize.small);
            fControls.Add(searchText);
            results = new System.Collections.Generic.List<dcLabelIcon>(maxResult);
            for (int i = 0; i < maxResult; i++) {
                int height;
                // The first row sits Factor10 under the search line, and each later row sits
                // Factor2 under the bottom of the row before it, which stacks the rows by their
                // real height.
                if (i == 0) {
                    height = search.Rect.Bottom + gameEngine.dcXnaScaler.Factor10;
                }
                else {
                    height = results[i - 1].Rect.Bottom + gameEngine.dcXnaScaler.Factor2;
                }
                dcLabelIcon result = new dcLabelIcon(click_result + i, new Vector2(back.Rect.Right + gameEngine.dcXnaScaler.Factor10, height), dcLeaderboard.IconType.Player1, dcControl.ControlAlign.leftTop, string.Empty);
                results.Add(result);
                fControls.Add(result);
                // A null Tag marks the row as unused, so ChangeVisibleSettings keeps it hidden.
                result.Tag = null;
                result.Visible = false;
            }

            // A spinner with id -1. While it is visible, Click drops all taps until
            // SearchCompleted hides it.
            wait = new dcRotateImage(-1, new Vector2(gameEngine.dcXnaGameBase.widthDiv2, gameEngine.dcXnaGameBase.heightDiv2), dcImage.ImageType.wait, dcControl.ControlAlign.center);
            fControls.Add(wait);
            wait.Visible = false;

            OnInputFinished += FriendsInviteMenu_OnInputFinished;
        }
        internal void Finish() {
            HideMenu();
            ChangeVisibleSettings(true);
        }

        /// <summary>
        /// On confirmed input the query is shown and every row is cleared before the request, so
        /// results from an older search cannot mix with the new ones.
        /// </summary>
        private void FriendsInviteMenu_OnInputFinished(object sender, dcKeyboardMenu.InputFinishedEventArgs e) {
            if (e.ok) {
                searchText.Text = e.text;
                wait.Visible = true;
                foreach (var result in results) {
                    result.Tag = null;
                    result.Visible = false;
                }
                dcXnaGameBase.myLeaderboard.SearchFriends(e.text);
            }
            // Runs on OK and on cancel alike, showing again only the rows whose Tag is set.
            ChangeVisibleSettings(true);
        }
        internal void SearchCompleted(System.Collections.Generic.List<dcLeaderboard.LeaderboardFriend> friends, dcLeaderboard.LeaderboardError error) {
            wait.Visible = false;
            // After an error the message box opens, and the row filling below still runs. With a
            // null or empty list, the nothing-found row also appears under the message.
            if (error != dcLeaderboard.LeaderboardError.ok) {
                SetMessageText(gameEngine.dcXnaGameBase.myLocalizer.GetString("Error"), string.Empty, gameEngine.dcXnaGameBase.myLocalizer.GetString("CouldNotConnect_Long1"), gameEngine.dcXnaGameBase.myLocalizer.GetString("CouldNotConnect_Long2"));
                ShowOk();
            }
            if (friends?.Count > 0) {
                // Copies at most maxResult matches. With 14 friends, Min(10, 14) fills rows 0 to
                // 9, and the other four matches are not shown.
                for (int i = 0; i < System.Math.Min(maxResult, friends.Count); i++) {
                    results[i].Text = friends[i].Name;
                    results[i].Icon = dcLeaderboard.Int2Icon(friends[i].icon);
                    results[i].Tag = friends[i];
                    results[i].Visible = true;
                }
            }
            else {
                results[0].Text = gameEngine.dcXnaGameBase.myLocalizer.GetString("Friends_nothingFound");
                results[0].Icon = dcLeaderboard.IconType.Empty2;
                // Tag is set to the menu itself rather than null, so this row counts as used and
                // survives ChangeVisibleSettings(true) while carrying no friend.
                results[0].Tag = this;
                results[0].Visible = true;
            }
        }

        /// <summary>
        /// With value false every row hides. With true, only the rows whose Tag is not null appear.
        /// </summary>
        private void ChangeVisibleSettings(bool value) {
            foreach (var result in results) {
                result.Visible = value && result.Tag != null;
            }
        }

        internal override void Update(bool background) {
            base.Update(background);
        }
        protected override void DrawMenuBefore(bool background) {
        }
        protected override void DrawMenuAfter(bool background) {
        }

        internal override bool ClickId(int id, object tag) {
            if (MessageVisible) {
                switch (id) {
                    // Both message buttons only close the message; no message on this screen
                    // starts an action.
                    case msgOk:
                        HideMessage();
                        return true;
                    case msgCancel:
                        HideMessage();
                        return true;
                }
            }
            else {
                switch (id) {
                    case click_back:
                        OnBackClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                        return true;
                    case click_search:
                        // Input opens here without a KeyboardMode check. The last query is the
                        // starting text, and the result rows stay hidden until input ends.
                        StartInput(4, 32, searchText.Text, InputMode.Name);
                        ChangeVisibleSettings(false);
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Taps are dropped while the spinner shows. Otherwise the keyboard gets the first chance
        /// at each tap.
        /// </summary>
        internal override void Click(int x, int y) {
            if (!wait.Visible)
                if (!CheckKeyboardClick(x, y))
                    base.Click(x, y);
        }
        /// <summary>
        /// Gestures other than taps are ignored on this screen.
        /// </summary>
        internal override void Drag(int x, int y, int deltax, int deltay) {
        }
        internal override void DragEnd(int x, int y, int deltax, int deltay) {
        }
        internal override void Scroll(int x, int y, int delta) {
        }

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
