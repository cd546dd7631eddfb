/*
 * Builds and runs the game's main menu screen. The constructor places corner buttons, one or two
 * play buttons depending on the two-player setting, a connection label and an optional friends
 * button, and may open a welcome message on first start. Clicks and keyboard selection both end in
 * ClickId. While no message is shown, ClickId turns a control id into one of the public click
 * events; otherwise it handles Ok or Cancel on the message. The arrow-key methods move focus by
 * switching on the focused control's id, choosing targets by Has2Players and HasFriendsMenu. The
 * isQuitMessage flag, set when the quit confirmation opens, tells ClickId whether Ok quits or only
 * closes the message.
 */
using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace DiamondCaves.menu
{
    /// <summary>
    /// Main menu built on dcMessageMenu, whose message box (SetMessageText, ShowOk, ShowOkCancel,
    /// HideMessage, MessageVisible) is reused for both the welcome note and the quit confirmation.
    /// </summary>
    internal class MainMenu : dcMessageMenu
    {
        /// <summary>
        /// Each event is raised from ClickId with menuHelper.dcEvent.withoutTouch. OnQuitClick
        /// fires either directly when FastExit is set or after Ok on the quit confirmation.
        /// </summary>
        internal event EventHandler<menuHelper.dcEvent> OnPlaySingleClick;
        internal event EventHandler<menuHelper.dcEvent> OnPlayTeamClick;
        internal event EventHandler<menuHelper.dcEvent> OnSettingsClick;
        internal event EventHandler<menuHelper.dcEvent> OnInfoClick;
        internal event EventHandler<menuHelper.dcEvent> OnFacebookClick;
        internal event EventHandler<menuHelper.dcEvent> OnFriendsClick;
        internal event EventHandler<menuHelper.dcEvent> OnQuitClick;

        internal static MainMenu myMainMenu;

        /// <summary>
        /// Control ids handed to each control's constructor. ClickId and the KeyMenu methods switch
        /// on fActiveControl.Id against these values, so each must stay unique among the menu's
        /// controls. The connect label uses -1, which matches no case.
        /// </summary>
        private const int click_info = 0;
        private const int click_settings = 1;
        private const int click_facebook = 2;
        private const int click_play_single = 3;
        private const int click_play_team = 4;
        private const int click_friends = 5;
        private const int click_quit = 6;

        /// <summary>
        /// btn_play is assigned only without Has2Players, and btn_play_single and btn_play_team
        /// only with it; the unused ones stay null. btn_play also carries the id click_play_single,
        /// so every case on that id covers both layouts.
        /// </summary>
        private readonly dcImage btn_info;
        private readonly dcImage btn_settings;
        private readonly dcImage btn_facebook;
        private readonly dcImage btn_play;
        private readonly dcLabelImage btn_play_single;
        private readonly dcLabelImage btn_play_team;
        private readonly dcImage btn_quit;

        private dcLabel lbl_connect;
        /// <summary>
        /// Assigned only when HasFriendsMenu is on. Every use is guarded by that setting or reached
        /// through the click_friends id, which only exists then.
        /// </summary>
        private dcLabelImage btn_friends;

        /// <summary>
        /// True once the quit confirmation is open, so msgOk in ClickId raises OnQuitClick instead
        /// of just closing the message.
        /// </summary>
        private bool isQuitMessage;



        //------------------------------------------------------------------------------
        internal MainMenu(GraphicsDevice gfd, bool first, bool resetStats, bool logErrors) :
  base(gfd, true, true, true, false, false, dcMenu.TransferType.none, dcMenu.TransferType.none)
        {
            // Corner buttons sit Factor10 inside the safe-area insets. Each pairs its position
            // with the matching corner alignment: leftTop, leftBottom, rightBottom and rightTop.
            btn_info = new dcImage(click_info, new Vector2(dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal,
              dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical), dcImage.ImageType.info, dcControl.ControlAlign.leftTop);
            fControls.Add(btn_info);

            btn_settings = new dcImage(click_settings, new Vector2(dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal,
              dcXnaGameBase.height - dcXnaScaler.Factor10 - dcXnaGameBase.mySystemSettings.SafeAreaVertical), dcImage.ImageType.settings, dcControl.ControlAlign.leftBottom);
            fControls.Add(btn_settings);

            btn_facebook = new dcImage(click_facebook, new Vector2(dcXnaGameBase.width - dcXnaScaler.Factor10 - dcXnaGameBase.mySystemSettings.SafeAreaHorizontal,
              dcXnaGameBase.height - dcXnaScaler.Factor10 - dcXnaGameBase.mySystemSettings.SafeAreaVertical), dcImage.ImageType.facebook, dcControl.ControlAlign.rightBottom);
            fControls.Add(btn_facebook);

            if (dcXnaGameBase.mySystemSettings.Has2Players)
            {
                // With two players the single and team buttons stack around the screen centre.
                // Single is bottom-aligned Factor35 above the centre and team is top-aligned
                // Factor35 below it, leaving a gap of twice Factor35 between them.
                btn_play_single = new dcLabelImage(click_play_single, new Vector2((float)dcXnaGameBase.widthDiv2, (float)(dcXnaGameBase.heightDiv2 - dcXnaScaler.Factor35)), dcImage.ImageType.play, dcControl.ControlAlign.centerBottom, dcXnaGameBase.myLocalizer.GetString("SinglePlayer"));
                fControls.Add(btn_play_single);

                btn_play_team = new dcLabelImage(click_play_team, new Vector2((float)dcXnaGameBase.widthDiv2, (float)(dcXnaGameBase.heightDiv2 + dcXnaScaler.Factor35)), dcImage.ImageType.next, dcControl.ControlAlign.centerTop, dcXnaGameBase.myLocalizer.GetString("Teamwork"));
                fControls.Add(btn_play_team);
            }
            else
            {
                // In the single layout one centred dcWobbelImage is stored in the dcImage field
                // btn_play. It uses the click_play_single id, so its clicks raise
                // OnPlaySingleClick.
                btn_play = new dcWobbelImage(click_play_single, new Vector2((float)(dcXnaGameBase.widthDiv2), (float)(dcXnaGameBase.heightDiv2)), dcImage.ImageType.play, dcControl.ControlAlign.center);
                fControls.Add(btn_play);
            }

            btn_quit = new dcImage(click_quit, new Vector2(dcXnaGameBase.width - dcXnaScaler.Factor10 - dcXnaGameBase.mySystemSettings.SafeAreaHorizontal,
              dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical), dcImage.ImageType.quit, dcControl.ControlAlign.rightTop);
            fControls.Add(btn_quit);

            lbl_connect = new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical),  // volle Zeilenhöhe verwenden, damit beim Refresh die Bounds nicht ständig springen
              dcXnaGameBase.myLocalizer.GetString("Connecting"), dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(lbl_connect);

            if (dcXnaGameBase.mySystemSettings.HasFriendsMenu)
            {
                // Placed up from the bottom edge by the connect label's height, so lbl_connect
                // must be created first. centerBottom anchors the button's lower edge at that
                // point.
                btn_friends = new dcLabelImage(click_friends, new Vector2((float)dcXnaGameBase.widthDiv2, (float)(dcXnaGameBase.height - lbl_connect.Rect.Height)), dcImage.ImageType.friends, dcControl.ControlAlign.centerBottom, dcXnaGameBase.myLocalizer.GetString("MainMenu_Friends"));
                fControls.Add(btn_friends);
            }

            // Without Has2Players, btn_play_single is still null here, so focus starts empty.
            // Activate then falls back to btn_play.
            ActiveControl = btn_play_single;

            // The welcome message appears only on the first construction, and only if at least one
            // flag is set. An unset flag contributes an empty line; for example, resetStats alone
            // gives the reset text followed by an empty second line.
            if (first && (resetStats || logErrors))
            {
                string text1 = resetStats ? dcXnaGameBase.myLocalizer.GetString("MainMenu_resetStats") : string.Empty;
                string text2 = logErrors ? dcXnaGameBase.myLocalizer.GetString("MainMenu_logErrors") : string.Empty;
                SetMessageText(dcXnaGameBase.myLocalizer.GetString("MainMenu_WelcomeShort"), new string[] { text1, text2 });
                ShowOk();
            }

            // Ok on the welcome message must only close it, so the quit flag starts false.
            isQuitMessage = false;
        }



        //------------------------------------------------------------------------------
        internal void RefreshConnect()
        {
            // Replaces the initial Connecting text. An authenticated leaderboard session shows the
            // first player's name; otherwise the short connection-failure text is shown.
            if (dcXnaGameBase.myLeaderboard.IsAuthenticated)
            {
                lbl_connect.Text = dcXnaGameBase.myPrefs.PlayerName1;
            }
            else
            {
                lbl_connect.Text = dcXnaGameBase.myLocalizer.GetString("CouldNotConnect_Short");
            }
        }



        //------------------------------------------------------------------------------
        internal void SetFriendsInviteCount(int invites)
        {
            // Without the friends menu btn_friends is null, so this guard makes the call a no-op
            // there. A positive count is appended after a space: 3 invites turns the localized
            // label into the label followed by " 3". Zero or a negative count restores the plain
            // label.
            if (dcXnaGameBase.mySystemSettings.HasFriendsMenu)
            {
                string text = dcXnaGameBase.myLocalizer.GetString("MainMenu_Friends");
                if (invites > 0)
                {
                    btn_friends.Text = string.Format("{0} {1}", text, invites);
                }
                else
                {
                    btn_friends.Text = text;
                }
            }
        }



        //------------------------------------------------------------------------------
        internal override void Update(bool background)
        {
            // Adds nothing to the base update. The empty draw hooks below likewise leave all
            // drawing to the base class.
            base.Update(background);
        }



        //------------------------------------------------------------------------------
        protected override void DrawMenuBefore(bool background)
        { }



        //--------------------------------------------------------------------------
        protected override void DrawMenuAfter(bool background)
        { }



        //------------------------------------------------------------------------------
        internal override bool ClickId(int id, object tag)
        {

            // ClickId works in two modes. While no message is open, the ids map to click events
            // and return true. While a message is open, only msgOk and msgCancel are handled, and
            // this path returns false.
            if (!MessageVisible)
            {
                switch (id)
                {
                    case click_play_single:
                        OnPlaySingleClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                        return true;

                    case click_play_team:
                        OnPlayTeamClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                        return true;

                    case click_info:
                        OnInfoClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                        return true;

                    case click_settings:
                        OnSettingsClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                        return true;

                    case click_facebook:
                        OnFacebookClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                        return true;

                    case click_friends:
                        OnFriendsClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                        return true;

                    case click_quit:
                        // With FastExit the quit event fires at once. Otherwise the Ok/Cancel
                        // confirmation opens and isQuitMessage marks it, so the event waits for
                        // msgOk.
                        if (!dcXnaGameBase.myPrefs.FastExit)
                        {
                            SetMessageText(dcXnaGameBase.myLocalizer.GetString("MainMenu_Confirmation"), new string[] { string.Empty,
                                dcXnaGameBase.myLocalizer.GetString("MainMenu_Quit")});
                            ShowOkCancel();
                            isQuitMessage = true;
                        }
                        else
                        {
                            OnQuitClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                        }
                        return true;
                }
            }
            else
            {
                switch (id)
                {
                    // Ok on the quit confirmation raises the quit event without hiding the
                    // message. Ok on the welcome message just closes it.
                    case msgOk:
                        if (isQuitMessage)
                        {
                            OnQuitClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                        }
                        else
                        {
                            HideMessage();
                        }
                        break;

                    // Cancel closes the message whichever one is shown.
                    case msgCancel:
                        HideMessage();
                        break;
                }
            }
            return false;
        }



        //------------------------------------------------------------------------------
        internal override void Drag(int x, int y, int deltax, int deltay)
        { }



        //------------------------------------------------------------------------------
        internal override void DragEnd(int x, int y, int deltax, int deltay)
        { }



        //------------------------------------------------------------------------------
        internal override void Scroll(int x, int y, int delta)
        { }



        //------------------------------------------------------------------------------
        internal override void KeyMenuUp()
        {
            // Up moves toward the top row. From play (single or the lone btn_play) it goes to
            // info, from the bottom row to team or the lone play button, and from team to single.
            // Any other id leaves focus unchanged.
            if (this.fActiveControl != null)
            {
                switch (this.fActiveControl.Id)
                {
                    case click_play_single:
                        this.ActiveControl = btn_info;
                        break;
                    case click_settings:
                    case click_facebook:
                    case click_friends:
                        if (dcXnaGameBase.mySystemSettings.Has2Players)
                        {
                            this.ActiveControl = btn_play_team;
                        }
                        else
                        {
                            this.ActiveControl = btn_play;
                        }
                        break;
                    case click_play_team:
                        this.ActiveControl = btn_play_single;
                        break;
                }
            }
        }



        //------------------------------------------------------------------------------
        internal override void KeyMenuDown()
        {
            // Down mirrors Up. The top-row buttons go to team or the lone play button; single goes
            // to team if present, else friends, else settings; team goes to friends or settings.
            // For example, in the single layout with the friends menu, focus on btn_play moves to
            // btn_friends.
            if (this.fActiveControl != null)
            {
                switch (this.fActiveControl.Id)
                {
                    case click_info:
                    case click_quit:
                        if (dcXnaGameBase.mySystemSettings.Has2Players)
                        {
                            this.ActiveControl = btn_play_team;
                        }
                        else
                        {
                            this.ActiveControl = btn_play;
                        }
                        break;
                    case click_play_single:
                        if (dcXnaGameBase.mySystemSettings.Has2Players)
                        {
                            this.ActiveControl = btn_play_team;
                        }
                        else if (dcXnaGameBase.mySystemSettings.HasFriendsMenu)
                        {
                            this.ActiveControl = btn_friends;
                        }
                        else
                        {
                            this.ActiveControl = btn_settings;
                        }
                        break;
                    case click_play_team:
                        if (dcXnaGameBase.mySystemSettings.HasFriendsMenu)
                        {
                            this.ActiveControl = btn_friends;
                        }
                        else
                        {
                            this.ActiveControl = btn_settings;
                        }
                        break;
                }
            }
        }



        //------------------------------------------------------------------------------
        internal override void KeyMenuLeft()
        {
            // While a message is open, horizontal keys are left to the base class's message
            // handling.
            if (MessageVisible)
            {
                base.KeyMenuLeft();
                return;
            }

            if (this.fActiveControl != null)
            {
                switch (this.fActiveControl.Id)
                {
                    // Along the bottom row, left goes from facebook to friends (or to settings
                    // without the friends menu) and from friends to settings. On the top row, quit
                    // goes to info.
                    case click_facebook:
                        if (dcXnaGameBase.mySystemSettings.HasFriendsMenu)
                        {
                            this.ActiveControl = btn_friends;
                        }
                        else
                        {
                            this.ActiveControl = btn_settings;
                        }
                        break;

                    case click_quit:
                        this.ActiveControl = btn_info;
                        break;

                    case click_friends:
                        this.ActiveControl = btn_settings;
                        break;
                }
            }
        }



        //------------------------------------------------------------------------------
        internal override void KeyMenuRight()
        {
            if (MessageVisible)
            {
                base.KeyMenuRight();
                return;
            }

            if (this.fActiveControl != null)
            {
                switch (this.fActiveControl.Id)
                {
                    // Right walks the rows the other way: info goes to quit, settings to friends
                    // or facebook, and friends to facebook.
                    case click_info:
                        this.ActiveControl = btn_quit;
                        break;

                    case click_settings:
                        if (dcXnaGameBase.mySystemSettings.HasFriendsMenu)
                        {
                            this.ActiveControl = btn_friends;
                        }
                        else
                        {
                            this.ActiveControl = btn_facebook;
                        }
                        break;

                    case click_friends:
                        this.ActiveControl = btn_facebook;
                        break;
                }
            }
        }



        //------------------------------------------------------------------------------
        internal override void KeyMenuSelect()
        {
            // While a message is open, selection goes to the base class. Otherwise the focused
            // control's id and tag are passed to ClickId, so keyboard selection takes the same
            // path as a click.
            if (MessageVisible)
            {
                base.KeyMenuSelect();
                return;
            }

            if (fActiveControl != null)
            {
                ClickId(fActiveControl.Id, fActiveControl.Tag);
            }
        }



        //-------------------------------------------------------------------------
        internal override bool GetLogoFadeIn(dcMenu prevMenu)
        {
            // The logo fades in when arriving from dpLogo or PlayMenu.
            return prevMenu is dpLogo || prevMenu is PlayMenu;
        }



        //-------------------------------------------------------------------------
        internal override bool GetLogoFadeOut(dcMenu nextMenu)
        {
            // The logo fades out only when leaving for PlayMenu.
            return nextMenu is PlayMenu;
        }



        //------------------------------------------------------------------------------
        internal override void Activate(dcMenu parentMenu)
        {
            // Casting both sides to object forces a reference comparison with the settings menu's
            // shared instance. Returning from it puts focus on the settings button. Any other
            // parent keeps the current focus and only fills an empty one, such as the null left by
            // the constructor in the single layout.
            if ((object)parentMenu == (object)SettingsMenu.mySettingsMenu)
            {
                ActiveControl = btn_settings;
            }
            else
            {
                if (ActiveControl == null)
                {
                    if (dcXnaGameBase.mySystemSettings.Has2Players)
                    {
                        ActiveControl = btn_play_single;
                    }
                    else
                    {
                        ActiveControl = btn_play;
                    }
                }
            }
        }
    }
}
