/*
 * Builds a fixed-size end-of-game panel once and refills it for each game. RefreshWon or
 * RefreshLost stores the level, records the result through myLeaderboard unless in edit mode, and
 * calls Show. Show sets the texts and chooses which image of each on/off star and medal pair is
 * visible. After Show, the refresh method sets which buttons are visible and which has focus.
 * ClickId turns a button id into one of four events, checking the stored level again before Skip.
 * Left and right keys move the focus along the visible buttons.
 */
using System;
using DiamondCaves.gameEngine;
using DiamondCaves.menu.menuHelper;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DiamondCaves.menu
{
    /// <summary>
    /// The panel PlayMenu shows over the board when a game ends: won or lost, the score, the stars
    /// of this game and the achievement. RefreshWon and RefreshLost also count the game in the
    /// player's progress (not in edit mode). Buttons: Quit, Restart, Skip (a lost level that may
    /// be skipped, not in edit mode) and Next (not in edit mode).
    /// </summary>
    internal class PlayFinishedMenu : dcMenu
    {
        internal static PlayFinishedMenu myPlayFinishedMenu;

        /// <summary>
        /// Each id equals the button's index in buttons, because the constructor gives button i the
        /// id i. The types and texts arrays there must keep this order.
        /// </summary>
        private const int click_quit = 0;
        private const int click_restart = 1;
        private const int click_skip = 2;
        internal const int click_next = 3;

        /// <summary>
        /// The panel's size; PlayMenu centres it with these.
        /// </summary>
        internal static int FinishWidth
        {
            // Base size 520 by 320, scaled and truncated to int. With a Factor of 1.5 the panel is
            // 780 by 480.
            get { return (int)(520 * dcXnaScaler.Factor); }
        }

        internal static int FinishHeight
        {
            get { return (int)(320 * dcXnaScaler.Factor); }
        }

        /// <summary>
        /// In edit mode nothing is recorded in the leaderboard, and Skip and Next stay hidden.
        /// </summary>
        private readonly bool editMode;
        /// <summary>
        /// Set by each refresh call. Show reads its achievement, and the Skip case of ClickId
        /// passes it on. Before the first refresh it is null, and CanSkip returns false for null,
        /// so no skip is raised.
        /// </summary>
        private dcLevel level;

        private readonly dcLabel title;
        private readonly dcLabel score;
        private readonly dcLabel newHighscore;
        /// <summary>
        /// Each on/off pair shares one position, and Show makes exactly one image of each pair
        /// visible.
        /// </summary>
        private readonly dcImage[] starOn;
        private readonly dcImage[] starOff;
        private readonly dcLabel achievement;
        private readonly dcImage medalOn;
        private readonly dcImage medalOff;
        /// <summary>
        /// Quit, restart, skip and next, left to right.
        /// </summary>
        private readonly dcLabelImage[] buttons;

        internal event EventHandler<dcEvent> OnNextClick;
        internal event EventHandler<dcEvent> OnQuitClick;
        internal event EventHandler<dcEvent> OnRestartClick;
        internal event EventHandler<dcLevelEvent> OnSkipClick;

        internal PlayFinishedMenu(GraphicsDevice gfd, bool editMode)
            : base(gfd, FinishWidth, FinishHeight)
        {
            this.editMode = editMode;
            // Every control below is centred on this x. Each y is taken from the Rect of the
            // control above, so the controls must be created in this order. newHighscore has its
            // text from the start, so the stars keep their place whether it is shown or hidden.
            int middle = FinishWidth / 2;

            title = new dcLabel(-1, new Vector2(middle, dcXnaScaler.Factor10), string.Empty, dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(title);
            score = new dcLabel(-1, new Vector2(middle, title.Rect.Bottom + dcXnaScaler.Factor4), string.Empty, dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.small);
            fControls.Add(score);
            newHighscore = new dcLabel(-1, new Vector2(middle, score.Rect.Bottom), dcXnaGameBase.myLocalizer.GetString("FinishMenu_NewHighscore"),
                dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.small);
            fControls.Add(newHighscore);

            starOn = new dcImage[3];
            starOff = new dcImage[3];
            int starStep = dcXnaGameBase.myGfx.Star1Image.width + dcXnaScaler.Factor10;
            for (int i = 0; i < 3; i++)
            {
                // (i - 1) gives -1, 0 and 1, so the three stars sit left of, on and right of the
                // middle. With Factor 1, a 40-pixel star and a Factor10 of 10, the step is 50 and
                // the x values are 210, 260 and 310.
                Vector2 pos = new Vector2(middle + (i - 1) * starStep, newHighscore.Rect.Bottom + dcXnaScaler.Factor10);
                starOn[i] = new dcImage(-1, pos, dcImage.ImageType.star1, dcControl.ControlAlign.centerTop);
                starOff[i] = new dcImage(-1, pos, dcImage.ImageType.star2, dcControl.ControlAlign.centerTop);
                fControls.Add(starOn[i]);
                fControls.Add(starOff[i]);
            }

            achievement = new dcLabel(-1, new Vector2(middle, starOn[0].Rect.Bottom + dcXnaScaler.Factor10), string.Empty, dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.small);
            fControls.Add(achievement);
            // Both medals start at the middle. Show moves them to the left of the achievement text
            // once that text is set.
            medalOn = new dcImage(-1, new Vector2(middle, achievement.Rect.Center.Y), dcImage.ImageType.medal1, dcControl.ControlAlign.rightCenter);
            medalOff = new dcImage(-1, new Vector2(middle, achievement.Rect.Center.Y), dcImage.ImageType.medal2, dcControl.ControlAlign.rightCenter);
            fControls.Add(medalOn);
            fControls.Add(medalOff);

            dcImage.ImageType[] types = { dcImage.ImageType.backLeft, dcImage.ImageType.restart, dcImage.ImageType.skip, dcImage.ImageType.next };
            string[] texts = { "PlayPauseMenu_Quit", "PlayPauseMenu_Restart", "Menu_Skip", "FinishMenu_Next" };
            buttons = new dcLabelImage[4];
            for (int i = 0; i < buttons.Length; i++)
            {
                // FinishWidth * (2i + 1) / 8 puts each button at the centre of one of four equal
                // columns. For a width of 520 that gives 65, 195, 325 and 455.
                buttons[i] = new dcLabelImage(i, new Vector2(FinishWidth * (2 * i + 1) / 8, FinishHeight - dcXnaScaler.Factor10), types[i],
                    dcControl.ControlAlign.centerBottom, dcXnaGameBase.myLocalizer.GetString(texts[i]));
                fControls.Add(buttons[i]);
            }
        }

        /// <summary>
        /// A won game: counts it (its score, achievement, yin-yang, stars) in the progress, then
        /// shows it. The score is the map's score when the game reports the win.
        /// </summary>
        internal void RefreshWon(dcXnaGame game, dcLevel lvl)
        {
            level = lvl;
            dcMap map = game.MyMap;
            // This one score value drives the achievement check, the leaderboard record, the star
            // count and the score label.
            int points = map.Score;
            // Short-circuits when the level has no achievement, so Won is never called on null.
            bool achievementWon = (lvl.Achievement != null) && lvl.Achievement.Won(map, map.Time, points);
            bool isNewHighscore = false;
            if (!editMode)
            {
                // Only the newHighscore flag of the result is used. In edit mode the flag stays
                // false and the line stays hidden.
                isNewHighscore = dcXnaGameBase.myLeaderboard.LevelWon(lvl, map, points, achievementWon, map.YingYangCollected,
                    dcXnaGameBase.mySystemSettings.AlwaysSaveScore).newHighscore;
            }

            int stars = lvl.StarsFor(points);
            Show(dcXnaGameBase.myLocalizer.GetString("FinishMenu_Won"), points, isNewHighscore, stars, achievementWon);

            buttons[click_skip].Visible = false;
            buttons[click_next].Visible = !editMode;
            // Next is hidden in edit mode, so the focus goes to Restart there.
            ActiveControl = buttons[editMode ? click_restart : click_next];
        }

        /// <summary>
        /// A lost game: counted as played, without a score. Next stays offered where the next
        /// level is open already (this one won or skipped before).
        /// </summary>
        internal void RefreshLost(dcXnaGame game, dcLevel lvl)
        {
            level = lvl;
            if (!editMode)
            {
                dcXnaGameBase.myLeaderboard.LevelLost(lvl, game.MyMap);
            }
            // A lost game still shows its current score. With 0 stars all three off-stars show,
            // the highscore line hides, and a level with an achievement shows its unwon medal.
            Show(dcXnaGameBase.myLocalizer.GetString("FinishMenu_Lost"), game.MyMap.Score, false, 0, false);

            buttons[click_skip].Visible = !editMode && SkipMenu.CanSkip(lvl);
            buttons[click_next].Visible = !editMode && ((lvl.Won > 0) || lvl.Skipped);
            // Restart is visible in every case, so it always gets the focus.
            ActiveControl = buttons[click_restart];
        }

        private void Show(string text, int points, bool isNewHighscore, int stars, bool achievementWon)
        {
            title.Text = text;
            score.Text = string.Format("{0}: {1}", dcXnaGameBase.myLocalizer.GetString("FinishMenu_Score"), points);
            newHighscore.Visible = isNewHighscore;
            for (int i = 0; i < 3; i++)
            {
                // The stars fill from the left. With 2 stars, i = 0 and 1 show the on image and i
                // = 2 the off image. A value of 3 or more shows all on; 0 or less shows all off.
                starOn[i].Visible = i < stars;
                starOff[i].Visible = i >= stars;
            }

            if (level.Achievement != null)
            {
                // The text is set before RealX is read below, so the medal is placed against the
                // new text.
                achievement.Text = dcXnaGameBase.myPrefs.German ? level.Achievement.TextD : level.Achievement.TextE;
                // The medal is right-aligned, so it ends Factor10 to the left of the label's
                // RealX, leaving a gap before the text.
                medalOn.X = achievement.RealX - dcXnaScaler.Factor10;
                medalOff.X = medalOn.X;
                achievement.Visible = true;
                medalOn.Visible = achievementWon;
                medalOff.Visible = !achievementWon;
            }
            else
            {
                achievement.Visible = false;
                medalOn.Visible = false;
                medalOff.Visible = false;
            }
        }

        /// <summary>
        /// A dark panel with a white frame, as the pause menu has.
        /// </summary>
        protected override void DrawMenuBefore(bool background)
        {
            // The white bitmap tinted to (70, 50, 50) with alpha 200 gives a dark reddish fill
            // that leaves the board partly visible.
            dcXnaGameBase.spriteBatch.Draw(dcXnaGameBase.myGfx.bitmapWhite.texture, fRenderRect, dcXnaGameBase.myGfx.bitmapWhite.rect, new Color(70, 50, 50, 200));
        }

        protected override void DrawMenuAfter(bool background)
        {
            // Four one-pixel strips for the top, bottom, left and right edges, built from the
            // panel's width and height with the origin at 0, 0.
            Rectangle[] frame =
            {
                new Rectangle(0, 0, fRenderRect.Width, 1),
                new Rectangle(0, fRenderRect.Height - 1, fRenderRect.Width, 1),
                new Rectangle(0, 0, 1, fRenderRect.Height),
                new Rectangle(fRenderRect.Width - 1, 0, 1, fRenderRect.Height)
            };
            foreach (Rectangle r in frame)
            {
                dcXnaGameBase.spriteBatch.Draw(dcXnaGameBase.myGfx.bitmapWhite.texture, r, dcXnaGameBase.myGfx.bitmapWhite.rect, Color.White);
            }
        }

        internal override bool ClickId(int id, object tag)
        {
            // Returns true for the four button ids even when no handler is attached, and false for
            // any other id.
            switch (id)
            {
                case click_quit:
                    OnQuitClick?.Invoke(this, dcEvent.withoutTouch);
                    return true;
                case click_restart:
                    OnRestartClick?.Invoke(this, dcEvent.withoutTouch);
                    return true;
                case click_skip:
                    // Checked again here, as a key select reaches this without the button.
                    if (!editMode && SkipMenu.CanSkip(level))
                    {
                        OnSkipClick?.Invoke(this, new dcLevelEvent(level));
                    }
                    return true;
                case click_next:
                    OnNextClick?.Invoke(this, dcEvent.withoutTouch);
                    return true;
                default:
                    return false;
            }
        }

        internal override void Drag(int x, int y, int deltax, int deltay) { }
        internal override void DragEnd(int x, int y, int deltax, int deltay) { }
        internal override void Scroll(int x, int y, int delta) { }
        /// <summary>
        /// Up and down do nothing, because all the buttons share one row.
        /// </summary>
        internal override void KeyMenuUp() { }
        internal override void KeyMenuDown() { }

        /// <summary>
        /// The buttons stand in one row; left and right move to the next shown one.
        /// </summary>
        internal override void KeyMenuLeft()
        {
            MoveFocus(-1);
        }

        internal override void KeyMenuRight()
        {
            MoveFocus(1);
        }

        private void MoveFocus(int step)
        {
            // IndexOf gives -1 when the focus is not on a button. A step of 1 then starts the
            // search at the first button; a step of -1 ends it at once.
            int i = Array.IndexOf(buttons, fActiveControl);
            // Stops at either end without wrapping. With focus on Restart, Skip hidden and Next
            // shown, a step of 1 tests index 2, passes over it, and focuses index 3.
            for (i += step; i >= 0 && i < buttons.Length; i += step)
            {
                if (buttons[i].Visible)
                {
                    ActiveControl = buttons[i];
                    return;
                }
            }
        }

        /// <summary>
        /// RefreshWon or RefreshLost, which PlayMenu calls next, set the highlight.
        /// </summary>
        internal override void Activate(dcMenu parentMenu)
        {
        }
    }
}
