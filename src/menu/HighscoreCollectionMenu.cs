/*
 * Builds one fixed page of controls and refills them each time a leaderboard answer arrives. The
 * constructor creates every label once, including ten row triples of place, name and score, and
 * shows the empty "connecting" state. RefreshCollection reads the collection's stored answer and
 * hands it to ShowScores, which HighscoreLevelMenu calls in the same way. ShowScores overwrites
 * the row texts, hides the rows the list does not fill, and picks the text of the rank line from
 * the error value. Back is the only clickable control; it raises OnBackClick, and drags, scrolling
 * and arrow keys do nothing.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DiamondCaves.gameEngine;
using DiamondCaves.menu.menuHelper;

namespace DiamondCaves.menu
{
    /// <summary>
    /// The high score list of a collection as the leaderboard answered it (place, icon, name and
    /// score, best first) and the player's own rank, with Back. HighscoreLevelMenu shows a level's
    /// list the same way.
    /// </summary>
    internal class HighscoreCollectionMenu : dcMenu
    {
        internal static HighscoreCollectionMenu myHighscoreCollectionMenu;

        internal event EventHandler<dcEvent> OnBackClick;

        /// <summary>
        /// ClickId matches this id; the labels get -1, so they never match it.
        /// </summary>
        private const int click_back = 0;
        /// <summary>
        /// The menus ask the leaderboard for the first ten places (dcXnaGameBase.version3).
        /// </summary>
        private const int rowCount = 10;

        internal dcMenu prevMenu;
        /// <summary>
        /// Set only by RefreshCollection; it holds the collection whose list is showing.
        /// </summary>
        internal dcCollection myCollection;

        private readonly dcLabelImage back;
        private readonly dcLabel title;
        private readonly dcLabel own;
        /// <summary>
        /// Parallel arrays: index i in each belongs to row i, which shows place i + 1 of the list.
        /// </summary>
        internal readonly dcLabel[] places;
        internal readonly dcLabelIcon[] names;
        internal readonly dcLabel[] scores;

        internal HighscoreCollectionMenu(GraphicsDevice gfd)
            : base(gfd, true, true, true, false, false, TransferType.none, TransferType.none)
        {
            // Sits 10 scaled units in from the top left corner, plus the safe area.
            back = new dcLabelImage(click_back, new Vector2(dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcImage.ImageType.backUp, dcControl.ControlAlign.leftTop, dcXnaGameBase.myLocalizer.GetString("Menu_back"));
            fControls.Add(back);

            // This fixed heading is not kept in a field, because its text never changes.
            fControls.Add(new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcXnaGameBase.myLocalizer.GetString("Menu_Highscore"), dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.small));
            // Stays empty until ShowScores sets the caption.
            title = new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, dcXnaScaler.Factor35 + dcXnaGameBase.mySystemSettings.SafeAreaVertical), string.Empty,
                dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(title);
            // At 80 base units, between the title at 35 and the first row at 128.
            own = new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, (int)(80 * dcXnaScaler.Factor) + dcXnaGameBase.mySystemSettings.SafeAreaVertical), string.Empty,
                dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.small);
            fControls.Add(own);

            // Ten rows of 36 base units, centred from 128 down, fit the 480 high base screen.
            // Place and score are right aligned around the name column.
            places = new dcLabel[rowCount];
            names = new dcLabelIcon[rowCount];
            scores = new dcLabel[rowCount];
            for (int i = 0; i < rowCount; i++)
            {
                // For example, i = 9 gives 128 + 324 = 452 base units, which leaves the last row's
                // centre 28 units above the bottom of the 480 high base screen.
                int y = (int)((128 + 36 * i) * dcXnaScaler.Factor + dcXnaGameBase.mySystemSettings.SafeAreaVertical);
                // The name column starts 20 scaled units right of the place column's edge, and
                // scores end at seven eighths of the width.
                places[i] = new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv4, y), string.Empty, dcControl.ControlAlign.rightCenter, dcXnaGfx.FontSize.small);
                names[i] = new dcLabelIcon(-1, new Vector2(dcXnaGameBase.widthDiv4 + dcXnaScaler.Factor20, y), dcLeaderboard.IconType.Empty, dcControl.ControlAlign.leftCenter, string.Empty);
                scores[i] = new dcLabel(-1, new Vector2(dcXnaGameBase.width - dcXnaGameBase.widthDiv4 / 2, y), string.Empty, dcControl.ControlAlign.rightCenter, dcXnaGfx.FontSize.small);
                fControls.Add(places[i]);
                fControls.Add(names[i]);
                fControls.Add(scores[i]);
            }
            // With a null list, every row is hidden and the rank line reads "Connecting" until the
            // first RefreshCollection.
            ShowScores(string.Empty, dcLeaderboard.LeaderboardError.none, null, -1, -1, 0);
        }

        /// <summary>
        /// Shows the collection's list as the leaderboard stored it with the collection; called
        /// again by dcXnaGameBase whenever a new answer for this collection arrives.
        /// </summary>
        internal void RefreshCollection(dcCollection col)
        {
            myCollection = col;
            // The German preference selects NameD; otherwise NameE is used.
            ShowScores(dcXnaGameBase.myPrefs.German ? col.NameD : col.NameE, col.LeaderboardError, col.GetLeaderboardHighscore(), col.LeaderboardRank, col.LeaderboardCount, col.TotalScore);
        }

        /// <summary>
        /// Fills the rows in the order of the list and the line with the player's rank. rank is
        /// zero-based with -1 for none; the count shown is never below the player's place, as in
        /// LevelgroupMenu.
        /// </summary>
        protected void ShowScores(string caption, dcLeaderboard.LeaderboardError error, List<dcLeaderboard.LeaderboardScore> list, int rank, int count, int ownScore)
        {
            title.Text = caption;
            // A null list counts as empty. With 14 entries, 10 rows show; with 3 entries, rows 3
            // to 9 are hidden.
            int shown = list == null ? 0 : Math.Min(list.Count, rowCount);
            for (int i = 0; i < rowCount; i++)
            {
                if (i < shown)
                {
                    // The place comes from the row's position in the list, not from the entry.
                    places[i].Text = (i + 1).ToString() + ".";
                    names[i].Text = list[i].Name;
                    names[i].Icon = dcLeaderboard.Int2Icon(list[i].Icon);
                    scores[i].Text = list[i].Score.ToString();
                }
                // Hidden rows keep their old text; only visibility hides them.
                places[i].Visible = i < shown;
                names[i].Visible = i < shown;
                scores[i].Visible = i < shown;
            }

            switch (error)
            {
                // none means no answer has arrived yet.
                case dcLeaderboard.LeaderboardError.none:
                    own.Text = dcXnaGameBase.myLocalizer.GetString("Connecting");
                    break;
                case dcLeaderboard.LeaderboardError.ok:
                // NoScoreFound is treated like ok: the list may be empty while the player still
                // has a rank.
                case dcLeaderboard.LeaderboardError.NoScoreFound:
                    if (rank > -1)
                    {
                        // Rank 4 with count 3 shows "5 of 5"; rank 4 with count 120 shows "5 of
                        // 120".
                        own.Text = string.Format("{0}: {1}  {2}  {3} ({4} {5})", dcXnaGameBase.myLocalizer.GetString("LvlGrpMenu_YourHighscore"), ownScore,
                            dcXnaGameBase.myLocalizer.GetString("Menu_Rank"), rank + 1, dcXnaGameBase.myLocalizer.GetString("Menu_of"), Math.Max(rank + 1, count));
                    }
                    else
                    {
                        own.Text = dcXnaGameBase.myLocalizer.GetString("Menu_noRank");
                    }
                    break;
                // Every other error value is reported as a failed connection.
                default:
                    own.Text = dcXnaGameBase.myLocalizer.GetString("CouldNotConnect_Short");
                    break;
            }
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
        /// Returns true for Back even when no handler is attached, and false for any other id.
        /// </summary>
        internal override bool ClickId(int id, object tag)
        {
            if (id == click_back)
            {
                OnBackClick?.Invoke(this, dcEvent.withoutTouch);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Back is the only control with a click id, so there is nothing to drag, scroll or move
        /// between.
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

        internal override void KeyMenuUp()
        {
        }

        internal override void KeyMenuDown()
        {
        }

        internal override void KeyMenuLeft()
        {
        }

        internal override void KeyMenuRight()
        {
        }

        /// <summary>
        /// parentMenu is ignored; the highlight always starts on Back.
        /// </summary>
        internal override void Activate(dcMenu parentMenu)
        {
            ActiveControl = back;
        }
    }
}
