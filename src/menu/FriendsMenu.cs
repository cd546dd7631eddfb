/*
 * The main friends screen. It holds a back control, an invite label, an offers label shown only
 * while invites are pending, and a scrollable stack of up to twenty friend rows. SetFriends fills
 * the rows from a leaderboard list and records maxFriend, the index of the last used row, which
 * Drag and Scroll use both as a guard and as a bound. A tap on a row stores that row's friend in
 * selectedFriend and raises OnFriendClick. After a rename, UpdateSelectedFriend rewrites the text
 * of that row. The remaining controls only raise events for the owner to handle.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DiamondCaves.gameEngine;



namespace DiamondCaves.menu {
    internal class FriendsMenu : dcMenu {
        /// <summary>
        /// The size of the fixed row pool, built once. SetFriends writes one row per list entry
        /// into this pool.
        /// </summary>
        private const int friendMaxCount = 20;

        internal static FriendsMenu myFriendsMenu = null;
        internal event EventHandler<menuHelper.dcEvent> OnBackClick;
        internal event EventHandler<menuHelper.dcEvent> OnInviteClick;
        internal event EventHandler<menuHelper.dcEvent> OnShowOffersClick;
        internal event EventHandler<menuHelper.dcEvent> OnFriendClick;

        private const int click_back = 0;
        private const int click_invite = 1;
        private const int click_showinvites = 2;
        /// <summary>
        /// Rows get ids click_friend + i, that is 10 to 29, and ClickId treats any id from 10
        /// upward as a friend row.
        /// </summary>
        private const int click_friend = 10;

        private dcLabelImage back;
        private readonly dcLabel invite;
        private dcLabel showOffers;
        private List<dcLabelIcon> friends;
        /// <summary>
        /// The index of the last used row, or -1 when there are none. Drag and Scroll do nothing at
        /// -1.
        /// </summary>
        private int maxFriend;

        /// <summary>
        /// The top of the list area, taken from the first row's build position. Rows scrolled above
        /// it are hidden.
        /// </summary>
        private readonly int dragStartY;
        /// <summary>
        /// The lowest top edge the last used row may be scrolled up to: one row height above the
        /// bottom of the real screen.
        /// </summary>
        private readonly int dragEndY;
        /// <summary>
        /// One wheel step: a row's height plus the Factor2 gap between rows.
        /// </summary>
        private readonly int friendHeight;

        private dcLeaderboard.LeaderboardFriend selectedFriend;

        internal dcLeaderboard.LeaderboardFriend SelectedFriend => selectedFriend;

        internal FriendsMenu(GraphicsDevice gfd) : base(gfd, true, true, true, false, false, TransferType.down, TransferType.down) {
            back = new dcLabelImage(click_back, new Vector2(dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical), dcImage.ImageType.backUp, dcControl.ControlAlign.leftTop, gameEngine.dcXnaGameBase.myLocalizer.GetString("Menu_back"));
            fControls.Add(back);

            fControls.Add(new dcLabel(-1, new Vector2(gameEngine.dcXnaGameBase.widthDiv2, gameEngine.dcXnaScaler.Factor10), gameEngine.dcXnaGameBase.myLocalizer.GetString("Friend_title"), dcControl.ControlAlign.centerTop, gameEngine.dcXnaGfx.FontSize.small));

            // The ids 1 and 2 used here equal click_invite and click_showinvites, which ClickId
            // switches on.
            invite = new dcLabel(1, new Vector2(gameEngine.dcXnaScaler.Factor20 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, back.Rect.Bottom + dcXnaScaler.Factor10), gameEngine.dcXnaGameBase.myLocalizer.GetString("Friends_invite"), dcControl.ControlAlign.leftTop, gameEngine.dcXnaGfx.FontSize.big);
            fControls.Add(invite);

            showOffers = new dcLabel(2, new Vector2(dcXnaGameBase.width - dcXnaScaler.Factor20, back.Rect.Bottom + dcXnaScaler.Factor10), gameEngine.dcXnaGameBase.myLocalizer.GetString("Friend_showOffers"), dcControl.ControlAlign.rightTop, dcXnaGfx.FontSize.big);
            fControls.Add(showOffers);
            showOffers.Visible = false;

            friends = new List<dcLabelIcon>(friendMaxCount);
            for (int i = 0; i < friendMaxCount; i++) {
                int height;
                if (i == 0) {
                    // The rows start under the offers label even while that label is hidden, so
                    // the list does not move when the label appears.
                    height = showOffers.Rect.Bottom + gameEngine.dcXnaScaler.Factor10;
                }
                else {
                    height = friends[i - 1].Rect.Bottom + gameEngine.dcXnaScaler.Factor2;
                }
                dcLabelIcon friend = new dcLabelIcon(click_friend + i, new Vector2(back.Rect.Right + dcXnaScaler.Factor10, height), dcLeaderboard.IconType.Player1, dcControl.ControlAlign.leftTop, string.Empty);
                friends.Add(friend);
                fControls.Add(friend);
                friend.Visible = false;
            }

            dragStartY = friends[0].Rect.Top;
            dragEndY = dcXnaScaler.realScreenHeight - friends[0].Rect.Height;
            friendHeight = friends[0].Rect.Height + gameEngine.dcXnaScaler.Factor2;

            maxFriend = -1;
        }

        /// <summary>
        /// Fills row i from entry i and hides the remaining rows; a null list hides every row and
        /// sets maxFriend to -1. Rows keep any scroll offset from earlier drags, because only their
        /// text, icon, tag and visibility change here.
        /// </summary>
        internal void SetFriends(List<dcLeaderboard.LeaderboardFriend> friendList) {
            if (friendList != null) {
                for (int i = 0; i < friendList.Count; i++) {
                    friends[i].Visible = true;
                    // Rows here show CompleteName, while the detail and invite menus show Name.
                    friends[i].Text = friendList[i].CompleteName;
                    friends[i].Icon = dcLeaderboard.Int2Icon(friendList[i].icon);
                    friends[i].Tag = friendList[i];
                }
                maxFriend = friendList.Count - 1;
                for (int i = friendList.Count; i < friends.Count; i++) {
                    friends[i].Visible = false;
                }
            }
            else {
                maxFriend = -1;
                foreach (var friend in friends) {
                    friend.Visible = false;
                }
            }
        }
        /// <summary>
        /// With invites = 3 the label reads the localized text followed by " 3". A count of zero or
        /// less hides the label.
        /// </summary>
        internal void SetFriendsInviteCount(int invites) {
            if (invites > 0) {
                showOffers.Text = $"{dcXnaGameBase.myLocalizer.GetString("Friend_showOffers")} {invites}";
                showOffers.Visible = true;
            }
            else {
                showOffers.Visible = false;
            }
        }
        /// <summary>
        /// Called by the detail menu after an alias change. It finds the row whose tagged friend
        /// has the same friendID as selectedFriend, sets that row's text from
        /// selectedFriend.CompleteName, and stops at the first match.
        /// </summary>
        internal void UpdateSelectedFriend() {
            foreach (var friend in friends) {
                if (((dcLeaderboard.LeaderboardFriend)friend.Tag).friendID == selectedFriend.friendID) {
                    friend.Text = selectedFriend.CompleteName;
                    break;
                }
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
            if (id >= click_friend) {
                // The tag is the LeaderboardFriend stored by SetFriends. The detail menu reads it
                // through SelectedFriend.
                selectedFriend = (dcLeaderboard.LeaderboardFriend)tag;
                OnFriendClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                return true;
            }
            switch (id) {
                case click_back:
                    OnBackClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                    return true;
                case click_invite:
                    OnInviteClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                    return true;
                case click_showinvites:
                    OnShowOffersClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                    return true;
            }
            return false;
        }
        /// <summary>
        /// A drag at or below dragStartY moves every row by deltay. The move is clamped so the
        /// first row never goes below dragStartY and the last used row never goes above dragEndY.
        /// </summary>
        internal override void Drag(int x, int y, int deltax, int deltay) {
            if (maxFriend > -1 && y >= dragStartY) {
                if (deltay > 0) { // down -> show over
                    if (friends[0].Rect.Y < dragStartY) {
                        // Example: with dragStartY 200 and the first row at 180, a deltay of 30
                        // gives 210, so deltay becomes 20 and the first row lands exactly on 200.
                        if (friends[0].Rect.Y + deltay > dragStartY) {
                            deltay = dragStartY - friends[0].Rect.Y;
                        }
                        foreach (var friend in friends) {
                            friend.Y += deltay;
                            // A row shows only when its top is at or below dragStartY and its
                            // index is not beyond maxFriend.
                            friend.Visible = friend.Y >= dragStartY && friends.IndexOf(friend) <= maxFriend;
                        }
                    }
                }
                else if (deltay < 0) { // up -> show under
                    if (friends[maxFriend].Rect.Y > dragEndY) {
                        // Example: with dragEndY 680 and the last used row at 700, a deltay of -30
                        // gives 670, so deltay becomes -20 and that row stops at 680.
                        if (friends[maxFriend].Rect.Y + deltay < dragEndY) {
                            deltay = dragEndY - friends[maxFriend].Rect.Y;
                        }
                        foreach (var friend in friends) {
                            friend.Y += deltay;
                            friend.Visible = friend.Y >= dragStartY && friends.IndexOf(friend) <= maxFriend;
                        }
                    }
                }
            }
        }
        internal override void DragEnd(int x, int y, int deltax, int deltay) {
        }
        /// <summary>
        /// The wheel moves the list by one whole row. A positive delta scrolls up while the last
        /// used row is still below dragEndY, and other values scroll down while the first row is
        /// above the top. Like Drag, it shows only used rows at or below dragStartY.
        /// </summary>
        internal override void Scroll(int x, int y, int delta) {
            if (maxFriend > -1 && y >= dragStartY) {
                if (delta > 0) {
                    // Example with friendHeight 42 and dragEndY 680: a last row at 700 moves to
                    // 658, after which this test fails and the wheel stops moving the list up.
                    if (friends[maxFriend].Rect.Y > dragEndY) {
                        foreach (var friend in friends) {
                            friend.Y -= friendHeight;
                            friend.Visible = friend.Y >= dragStartY && friends.IndexOf(friend) <= maxFriend;
                        }
                    }
                }
                else {
                    if (friends[0].Y < dragStartY) {
                        foreach (var friend in friends) {
                            friend.Y += friendHeight;
                            friend.Visible = friend.Y >= dragStartY && friends.IndexOf(friend) <= maxFriend;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The key handlers have empty switches, so arrow keys have no effect on this screen.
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
