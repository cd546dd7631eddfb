using Microsoft.Xna.Framework.Graphics;
using DiamondCaves.gameEngine;

namespace DiamondCaves.menu
{
    /// <summary>
    /// The high score list of one level, laid out as HighscoreCollectionMenu lays out a
    /// collection's list, with Back.
    /// </summary>
    internal class HighscoreLevelMenu : HighscoreCollectionMenu
    {
        internal static HighscoreLevelMenu myHighscoreLevelMenu;

        internal HighscoreLevelMenu(GraphicsDevice gfd)
            : base(gfd)
        {
        }

        /// <summary>
        /// Shows the level's list as the leaderboard stored it with the level; called again by
        /// dcXnaGameBase whenever a new answer for a level arrives. Without a list yet it shows
        /// that it is still connecting.
        /// </summary>
        internal void RefreshLevel(dcLevel lvl)
        {
            string caption = string.Format("{0} - {1}{2} {3}", dcXnaGameBase.myPrefs.German ? lvl.Owner.Owner.NameD : lvl.Owner.Owner.NameE,
                lvl.Owner.IsBonus ? dcXnaGameBase.myLocalizer.GetString("LvlGrpMenu_Bonus") + " " : string.Empty,
                dcXnaGameBase.myLocalizer.GetString("Menu_Level"), lvl.LevelIndex + 1);
            dcLeaderboard.LeaderboardCollectionEntry entry = lvl.highscoreEntry;
            if (entry == null)
            {
                ShowScores(caption, dcLeaderboard.LeaderboardError.none, null, -1, -1, lvl.Highscore);
            }
            else
            {
                // The leaderboard keeps a level's list only from an ok answer.
                ShowScores(caption, entry.highscore != null ? dcLeaderboard.LeaderboardError.ok : entry.error,
                    entry.highscore, entry.currentUserRank, entry.count, lvl.Highscore);
            }
        }
    }
}
