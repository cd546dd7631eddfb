/*
 * Runs inside the live program through RunningGame, with each body executed on the game's thread
 * by Run. The tests check that the main menu came up, and that prefs and level progress saved
 * through the shared dcXnaGameBase objects are read back by freshly made dcPrefsAndroid and
 * dcProgressAndroid objects. They also check that the localizer answers in the language the prefs
 * take from the current UI culture; that test puts the culture and the shared prefs back in a
 * finally block so later tests of the collection see them unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content.Res;
using DiamondCaves.gameEngine;
using Xunit;

namespace dc5Droid.Tests
{
    /// <summary>
    /// The Android side in the running program: its start, its files in the app folder and its
    /// texts.
    /// </summary>
    [Collection(nameof(RunningGame))]
    public class AndroidTests
    {
        /// <summary>
        /// Picks out the starter collection among those GetCollections returns, and names the
        /// collection whose progress is written and read.
        /// </summary>
        private static readonly Guid starter = new Guid(dcLeaderboard.regGrp_starter);
        private readonly RunningGame fGame;

        /// <summary>
        /// xUnit hands in the one RunningGame fixture shared by every class in the RunningGame
        /// collection.
        /// </summary>
        public AndroidTests(RunningGame game)
        {
            fGame = game;
        }

        [Fact]
        public void ProgramStartReachesTheMainMenu()
        {
            // MainMenuShown is a result the fixture computes; this test only reads it.
            Assert.True(fGame.MainMenuShown, "the main menu was not current and visible within a minute");
        }

        [Fact]
        public void PrefsAndProgressSavedByOneRunAreReadByTheNext()
        {
            fGame.Run(() =>
            {
                // Writing the opposite of the current value makes sure the read-back value can
                // only match if the save really happened, not because the default agrees.
                bool classic = !dcXnaGameBase.myPrefs.ClassicScoreText;
                dcXnaGameBase.myPrefs.ClassicScoreText = classic;
                Assert.True(dcXnaGameBase.myPrefs.Save());
                dcLevelgroup saved = dcXnaGameBase.GetCollectionByGuid(starter).MainGroup;
                dcLevel level = saved.Level(2);
                level.Won = 2;
                level.Played = 5;
                level.Highscore = 4321;
                // Every flag is set to true, so a flag the save or load dropped would come back
                // false and fail the tuple comparison below.
                level.Skipped = level.YingYangCollected = level.AchievementComplete = level.FullStarsComplete = true;
                dcXnaGameBase.myProgress.Save();

                // The next run loads them as dc5Android does.
                dcPrefsAndroid prefs = new dcPrefsAndroid();
                // A fresh instance has none of the changes made above in memory, so it can only
                // have the flipped value from the file that Save wrote.
                Assert.True(prefs.Load());
                Assert.Equal(classic, prefs.ClassicScoreText);
                dcProgressAndroid progress = new dcProgressAndroid("progress.xml");
                progress.Load();
                // Init applies the loaded progress onto these newly loaded collections; without it
                // their levels would show no progress at all.
                List<dcCollection> collections = dcCollectionAndroid.GetCollections(true, new AssetManager());
                progress.Init(collections);
                dcLevelgroup read = collections.Single(c => c.ID == starter).MainGroup;
                Assert.Equal((2, 5, 4321, true, true, true, true), State(read.Level(2)));
                // Compares every level of the group, not just level 2, so a load that shifted or
                // lost the progress of other levels also fails.
                Assert.Equal(Enumerable.Range(0, saved.Count).Select(i => State(saved.Level(i))), Enumerable.Range(0, read.Count).Select(i => State(read.Level(i))));
            });
        }

        /// <summary>
        /// Packs the seven progress fields into one tuple, so a single Assert.Equal compares them
        /// all and reports the whole set on a mismatch.
        /// </summary>
        private static (int, int, int, bool, bool, bool, bool) State(dcLevel l)
        {
            return (l.Won, l.Played, l.Highscore, l.Skipped, l.YingYangCollected, l.AchievementComplete, l.FullStarsComplete);
        }

        [Fact]
        public void GetStringAnswersInThePrefsLanguage()
        {
            fGame.Run(() =>
            {
                dcXnaPrefs prefs = dcXnaGameBase.myPrefs;
                // Kept so the finally block can restore the culture the program ran with.
                CultureInfo culture = CultureInfo.CurrentUICulture;
                try
                {
                    // dcPrefsAndroid takes the system's language.
                    CultureInfo.CurrentUICulture = new CultureInfo("en-US");
                    // A new prefs object is made after each culture change so that it picks up
                    // that language; the old one would keep the earlier one.
                    dcXnaGameBase.myPrefs = new dcPrefsAndroid();
                    Assert.Equal("Back", dcXnaGameBase.myLocalizer.GetString("Menu_back"));
                    CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
                    dcXnaGameBase.myPrefs = new dcPrefsAndroid();
                    Assert.Equal("Zurück", dcXnaGameBase.myLocalizer.GetString("Menu_back"));
                }
                finally
                {
                    // Restores both the culture and the program's own prefs object even when an
                    // assertion fails, because the game and other tests share them.
                    CultureInfo.CurrentUICulture = culture;
                    dcXnaGameBase.myPrefs = prefs;
                }
            });
        }
    }
}
