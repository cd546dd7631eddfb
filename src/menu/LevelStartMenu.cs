using System;
using DiamondCaves.gameEngine;
using DiamondCaves.menu.menuHelper;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DiamondCaves.menu
{
    /// <summary>
    /// The start page of the level chosen in LevelgroupMenu: its number and collection, the
    /// player's score and rank and the world record, the stars won, the achievement, and the
    /// extras to take along (one extra each, paid when PlayMenu starts the game). Play, Help, the
    /// high scores, Skip (a main level not yet won or skipped), Buy (a collection not bought) and
    /// Back raise their events for dcXnaGameBase.
    /// </summary>
    internal class LevelStartMenu : dcMenu
    {
        internal static LevelStartMenu myLevelStartMenu;

        private const int click_back = 0;
        private const int click_help = 1;
        private const int click_highscore = 2;
        private const int click_extras = 3;
        internal const int click_play = 4;
        internal const int click_skip = 5;
        private const int click_buy = 6;
        /// <summary>
        /// Dynamite, hammer, time and force field take the ids from here on, in this order.
        /// </summary>
        internal const int click_dynamite = 10;

        private readonly dcLabelImage back;
        private readonly dcImage help;
        private readonly dcLabel title;
        private readonly dcLabel collection;
        private readonly dcImage world;
        private readonly dcLabel worldRecord;
        private readonly dcLabel rank;
        private readonly dcImage[] starOn;
        private readonly dcImage[] starOff;
        private readonly dcImage medalOn;
        private readonly dcImage medalOff;
        private readonly dcLabel achievement;
        /// <summary>
        /// Per extra the picture for taken and for not taken; only one of a pair is visible, and
        /// both carry the extra's id.
        /// </summary>
        private readonly dcImage[] extraOn;
        private readonly dcImage[] extraOff;
        private readonly dcLabel extraText;
        private readonly dcLabelImage skip;
        private readonly dcImage play;
        private readonly dcLabelImage buy;

        /// <summary>
        /// Rows of controls for the arrow keys; an extra stands in it by its not-taken picture.
        /// </summary>
        private readonly dcControl[][] keyRows;

        private readonly bool[] useExtra = new bool[4];
        private dcLevel level;

        internal event EventHandler<dcEvent> OnBackClick;
        internal event EventHandler<dcEvent> OnPlayClick;
        internal event EventHandler<dcEvent> OnRegGrpClick;
        internal event EventHandler<dcEvent> OnBuyExtrasClick;
        internal event EventHandler<dcEvent> OnHelpClick;
        internal event EventHandler<dcEvent> OnHighscoreClick;
        internal event EventHandler<dcLevelEvent> OnSkipClick;

        internal LevelStartMenu(GraphicsDevice gfd)
            : base(gfd, true, true, true, false, false, TransferType.down, TransferType.down)
        {
            int top = dcXnaScaler.Factor10 + (int)dcXnaGameBase.mySystemSettings.SafeAreaVertical;
            int bottom = dcXnaGameBase.height - dcXnaScaler.Factor10 - (int)dcXnaGameBase.mySystemSettings.SafeAreaVertical;

            back = new dcLabelImage(click_back, new Vector2(dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, top),
                dcImage.ImageType.backUp, dcControl.ControlAlign.leftTop, dcXnaGameBase.myLocalizer.GetString("Menu_back"));
            fControls.Add(back);
            help = new dcImage(click_help, new Vector2(dcXnaGameBase.width - dcXnaScaler.Factor10 - dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, top),
                dcImage.ImageType.help, dcControl.ControlAlign.rightTop);
            fControls.Add(help);

            // Each row below is placed under the one before it.
            title = new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, top), string.Empty, dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(title);
            collection = new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, title.Rect.Bottom), string.Empty, dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.small);
            fControls.Add(collection);

            // The record, its icon and the rank all open the high scores.
            worldRecord = new dcLabel(click_highscore, new Vector2(dcXnaGameBase.widthDiv2, collection.Rect.Bottom + dcXnaScaler.Factor20),
                string.Empty, dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.small);
            fControls.Add(worldRecord);
            world = new dcImage(click_highscore, new Vector2(dcXnaGameBase.widthDiv2, worldRecord.Rect.Center.Y), dcImage.ImageType.world, dcControl.ControlAlign.rightCenter);
            fControls.Add(world);
            rank = new dcLabel(click_highscore, new Vector2(dcXnaGameBase.widthDiv2, worldRecord.Rect.Bottom + dcXnaScaler.Factor4),
                string.Empty, dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.small);
            fControls.Add(rank);

            starOn = new dcImage[3];
            starOff = new dcImage[3];
            int starStep = dcXnaGameBase.myGfx.Star1Image.width + dcXnaScaler.Factor10;
            for (int i = 0; i < 3; i++)
            {
                Vector2 pos = new Vector2(dcXnaGameBase.widthDiv2 + (i - 1) * starStep, rank.Rect.Bottom + dcXnaScaler.Factor15);
                starOn[i] = new dcImage(-1, pos, dcImage.ImageType.star1, dcControl.ControlAlign.centerTop);
                starOff[i] = new dcImage(-1, pos, dcImage.ImageType.star2, dcControl.ControlAlign.centerTop);
                fControls.Add(starOn[i]);
                fControls.Add(starOff[i]);
            }

            achievement = new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, starOn[0].Rect.Bottom + dcXnaScaler.Factor15),
                string.Empty, dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.small);
            fControls.Add(achievement);
            medalOn = new dcImage(-1, new Vector2(dcXnaGameBase.widthDiv2, achievement.Rect.Center.Y), dcImage.ImageType.medal1, dcControl.ControlAlign.rightCenter);
            medalOff = new dcImage(-1, new Vector2(dcXnaGameBase.widthDiv2, achievement.Rect.Center.Y), dcImage.ImageType.medal2, dcControl.ControlAlign.rightCenter);
            fControls.Add(medalOn);
            fControls.Add(medalOff);

            dcLabel extrasCaption = new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, achievement.Rect.Bottom + dcXnaScaler.Factor20),
                dcXnaGameBase.myLocalizer.GetString("LvlStartMenu_Extras"), dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.small);
            fControls.Add(extrasCaption);
            dcImage.ImageType[] onTypes = { dcImage.ImageType.extraDynamite1, dcImage.ImageType.extraHammer1, dcImage.ImageType.extraTime1, dcImage.ImageType.extraShield1 };
            dcImage.ImageType[] offTypes = { dcImage.ImageType.extraDynamite2, dcImage.ImageType.extraHammer2, dcImage.ImageType.extraTime2, dcImage.ImageType.extraShield2 };
            extraOn = new dcImage[4];
            extraOff = new dcImage[4];
            for (int i = 0; i < 4; i++)
            {
                Vector2 pos = new Vector2(dcXnaGameBase.widthDiv2 + (2 * i - 3) * dcXnaScaler.Factor35, extrasCaption.Rect.Bottom + dcXnaScaler.Factor4);
                extraOn[i] = new dcImage(click_dynamite + i, pos, onTypes[i], dcControl.ControlAlign.centerTop);
                extraOff[i] = new dcImage(click_dynamite + i, pos, offTypes[i], dcControl.ControlAlign.centerTop);
                fControls.Add(extraOn[i]);
                fControls.Add(extraOff[i]);
            }

            // The extras still free after those taken. Where extras can be bought it opens the
            // shop.
            int extraId = dcXnaGameBase.mySystemSettings.BuyExtras ? click_extras : -1;
            dcImage extra = new dcImage(extraId, new Vector2(dcXnaGameBase.widthDiv2 + 5 * dcXnaScaler.Factor35, extraOn[0].Rect.Center.Y), dcImage.ImageType.extra, dcControl.ControlAlign.leftCenter);
            fControls.Add(extra);
            extraText = new dcLabel(extraId, new Vector2(extra.Rect.Right + dcXnaScaler.Factor4, extra.Rect.Center.Y), string.Empty, dcControl.ControlAlign.leftCenter, dcXnaGfx.FontSize.small);
            fControls.Add(extraText);

            skip = new dcLabelImage(click_skip, new Vector2(dcXnaGameBase.widthDiv4, bottom), dcImage.ImageType.skip, dcControl.ControlAlign.centerBottom,
                dcXnaGameBase.myLocalizer.GetString("Menu_Skip"));
            fControls.Add(skip);
            play = new dcWobbelImage(click_play, new Vector2(dcXnaGameBase.widthDiv2, bottom), dcImage.ImageType.play, dcControl.ControlAlign.centerBottom);
            fControls.Add(play);
            buy = new dcLabelImage(click_buy, new Vector2(dcXnaGameBase.width - dcXnaGameBase.widthDiv4, bottom), dcImage.ImageType.lockImg, dcControl.ControlAlign.centerBottom,
                dcXnaGameBase.myLocalizer.GetString("BuyMenu_Buy"));
            fControls.Add(buy);

            keyRows = new dcControl[][]
            {
                new dcControl[] { back, worldRecord, help },
                extraId < 0 ? new dcControl[] { extraOff[0], extraOff[1], extraOff[2], extraOff[3] }
                    : new dcControl[] { extraOff[0], extraOff[1], extraOff[2], extraOff[3], extraText },
                new dcControl[] { skip, play, buy }
            };

            ShowExtras();
        }

        internal bool UseExtraDynamite
        {
            get { return useExtra[0]; }
            set { useExtra[0] = value; ShowExtras(); }
        }

        internal bool UseExtraHammer
        {
            get { return useExtra[1]; }
            set { useExtra[1] = value; ShowExtras(); }
        }

        internal bool UseExtraTime
        {
            get { return useExtra[2]; }
            set { useExtra[2] = value; ShowExtras(); }
        }

        internal bool UseExtraForce
        {
            get { return useExtra[3]; }
            set { useExtra[3] = value; ShowExtras(); }
        }

        /// <summary>
        /// Shows a level; nothing is taken along at first.
        /// </summary>
        internal void SetLevel(dcLevel lvl)
        {
            level = lvl;
            Array.Clear(useExtra, 0, useExtra.Length);
            RefreshData();
        }

        /// <summary>
        /// Everything the page shows, read again from the level (after a purchase, for example).
        /// </summary>
        internal void RefreshData()
        {
            if (level == null)
            {
                return;
            }
            dcCollection col = level.Owner.Owner;
            title.Text = string.Format("{0}{1} {2}", level.Owner.IsBonus ? dcXnaGameBase.myLocalizer.GetString("LvlGrpMenu_Bonus") + " " : string.Empty,
                dcXnaGameBase.myLocalizer.GetString("Menu_Level"), level.LevelIndex + 1);
            collection.Text = dcXnaGameBase.myPrefs.German ? col.NameD : col.NameE;

            int stars = level.StarsWon;
            for (int i = 0; i < 3; i++)
            {
                starOn[i].Visible = i < stars;
                starOff[i].Visible = i >= stars;
            }

            if (level.Achievement != null)
            {
                achievement.Text = dcXnaGameBase.myPrefs.German ? level.Achievement.TextD : level.Achievement.TextE;
                medalOn.X = achievement.RealX - dcXnaScaler.Factor10;
                medalOff.X = medalOn.X;
                achievement.Visible = true;
                medalOn.Visible = level.AchievementComplete;
                medalOff.Visible = !level.AchievementComplete;
            }
            else
            {
                achievement.Visible = false;
                medalOn.Visible = false;
                medalOff.Visible = false;
            }

            skip.Visible = SkipMenu.CanSkip(level);
            buy.Visible = !dcXnaGameBase.myProgress.IsCollectionBought(col.ID);

            RefreshHighscore();
            RefreshExtras();
            if ((fActiveControl != null) && !fActiveControl.Visible)
            {
                ActiveControl = play;
            }
        }

        /// <summary>
        /// The player's best score and rank, and the world record, as the leaderboard stored them
        /// with the level. A collection without a leaderboard id shows the score alone.
        /// </summary>
        internal void RefreshHighscore()
        {
            if (level == null)
            {
                return;
            }
            dcLeaderboard.LeaderboardCollectionEntry entry = level.highscoreEntry;
            string own = string.Format("{0}: {1}", dcXnaGameBase.myLocalizer.GetString("LvlGrpMenu_YourHighscore"), level.Highscore);
            if (dcXnaGameBase.myLeaderboard.Guid2Int(level.Owner.Owner.ID) <= 0)
            {
                rank.Text = own;
                worldRecord.Visible = false;
                world.Visible = false;
                return;
            }

            // The rank is zero-based; the total shown is at least the rank, as a count can lag.
            int rnk = entry?.currentUserRank ?? -1;
            rank.Text = rnk > -1
                ? string.Format("{0}  {1} {2} ({3} {4})", own, dcXnaGameBase.myLocalizer.GetString("Menu_Rank"), rnk + 1,
                    dcXnaGameBase.myLocalizer.GetString("Menu_of"), Math.Max(rnk + 1, entry.count))
                : own;

            int hs = entry?.TopHighscore ?? -1;
            worldRecord.Visible = true;
            if (hs > 0)
            {
                worldRecord.Text = string.Format("{0}: {1} ({2})", dcXnaGameBase.myLocalizer.GetString("Menu_Highscore"), hs, entry.TopName);
                world.X = worldRecord.RealX - dcXnaScaler.Factor10;
                world.Visible = true;
            }
            else
            {
                // No list yet: waiting for the answer, or no connection at all.
                worldRecord.Text = entry != null ? string.Empty
                    : dcXnaGameBase.myLocalizer.GetString(dcXnaGameBase.myLeaderboard.IsAuthenticated ? "Connecting" : "CouldNotConnect_Short");
                world.Visible = false;
            }
        }

        /// <summary>
        /// After the extras held changed (a purchase, a sync, the payment at the start). The
        /// extras taken stay: PlayMenu pays for them first and hands them to the game after.
        /// </summary>
        internal void RefreshExtras()
        {
            ShowExtras();
        }

        private int ExtrasTaken
        {
            get
            {
                int count = 0;
                foreach (bool b in useExtra)
                {
                    if (b)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// An extra is taken only while one is free; taking it again puts it back.
        /// </summary>
        private void ToggleExtra(int index)
        {
            bool wasActive = (fActiveControl == extraOn[index]) || (fActiveControl == extraOff[index]);
            if (useExtra[index])
            {
                useExtra[index] = false;
            }
            else if (dcXnaGameBase.ExtraCount - ExtrasTaken >= 1)
            {
                useExtra[index] = true;
            }
            ShowExtras();
            if (wasActive)
            {
                ActiveControl = Shown(extraOff[index]);
            }
        }

        private void ShowExtras()
        {
            for (int i = 0; i < useExtra.Length; i++)
            {
                extraOn[i].Visible = useExtra[i];
                extraOff[i].Visible = !useExtra[i];
            }
            extraText.Text = Math.Max(0, dcXnaGameBase.ExtraCount - ExtrasTaken).ToString();
        }

        /// <summary>
        /// The picture of an extra that is showing, for its not-taken picture; any other control
        /// itself.
        /// </summary>
        private dcControl Shown(dcControl ctrl)
        {
            int i = Array.IndexOf(extraOff, ctrl);
            return (i >= 0 && useExtra[i]) ? extraOn[i] : ctrl;
        }

        /// <summary>
        /// Moves the highlight within its row (dRow 0) or to the nearest visible control of the
        /// next row with one (dCol 0), skipping hidden ones.
        /// </summary>
        private void MoveFocus(int dRow, int dCol)
        {
            for (int r = 0; r < keyRows.Length; r++)
            {
                for (int c = 0; c < keyRows[r].Length; c++)
                {
                    if (Shown(keyRows[r][c]) != fActiveControl)
                    {
                        continue;
                    }
                    if (dRow == 0)
                    {
                        for (int c2 = c + dCol; c2 >= 0 && c2 < keyRows[r].Length; c2 += dCol)
                        {
                            if (Shown(keyRows[r][c2]).Visible)
                            {
                                ActiveControl = Shown(keyRows[r][c2]);
                                return;
                            }
                        }
                        return;
                    }
                    for (int r2 = r + dRow; r2 >= 0 && r2 < keyRows.Length; r2 += dRow)
                    {
                        dcControl best = null;
                        foreach (dcControl ctrl in keyRows[r2])
                        {
                            dcControl shown = Shown(ctrl);
                            if (shown.Visible && (best == null ||
                                Math.Abs(shown.Rect.Center.X - fActiveControl.Rect.Center.X) < Math.Abs(best.Rect.Center.X - fActiveControl.Rect.Center.X)))
                            {
                                best = shown;
                            }
                        }
                        if (best != null)
                        {
                            ActiveControl = best;
                            return;
                        }
                    }
                    return;
                }
            }
            ActiveControl = play;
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
                case click_help:
                    OnHelpClick?.Invoke(this, dcEvent.withoutTouch);
                    return true;
                case click_highscore:
                    OnHighscoreClick?.Invoke(this, dcEvent.withoutTouch);
                    return true;
                case click_extras:
                    OnBuyExtrasClick?.Invoke(this, dcEvent.withoutTouch);
                    return true;
                case click_play:
                    OnPlayClick?.Invoke(this, dcEvent.withoutTouch);
                    return true;
                case click_skip:
                    // Checked again here, as a key select reaches this without the button.
                    if (SkipMenu.CanSkip(level))
                    {
                        OnSkipClick?.Invoke(this, new dcLevelEvent(level));
                    }
                    return true;
                case click_buy:
                    OnRegGrpClick?.Invoke(this, dcEvent.withoutTouch);
                    return true;
                default:
                    if (id >= click_dynamite && id < click_dynamite + useExtra.Length)
                    {
                        ToggleExtra(id - click_dynamite);
                        return true;
                    }
                    return false;
            }
        }

        internal override void Drag(int x, int y, int deltax, int deltay) { }
        internal override void DragEnd(int x, int y, int deltax, int deltay) { }
        internal override void Scroll(int x, int y, int delta) { }

        internal override void KeyMenuUp()
        {
            MoveFocus(-1, 0);
        }

        internal override void KeyMenuDown()
        {
            MoveFocus(1, 0);
        }

        internal override void KeyMenuLeft()
        {
            MoveFocus(0, -1);
        }

        internal override void KeyMenuRight()
        {
            MoveFocus(0, 1);
        }

        /// <summary>
        /// Coming from the level list the highlight starts on Play; coming back from a page
        /// opened here it stays where it was.
        /// </summary>
        internal override void Activate(dcMenu parentMenu)
        {
            if ((fActiveControl == null) || !fActiveControl.Visible || (parentMenu == LevelgroupMenu.myLevelgroupMenu))
            {
                ActiveControl = play;
            }
        }
    }
}
