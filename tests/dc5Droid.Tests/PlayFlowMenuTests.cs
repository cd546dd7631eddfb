/*
 * Drives the play flow's menus in the running game, each test body passed to fGame.Run so it runs
 * on the game's thread. The tests share static state through dcXnaGameBase (the current menu, the
 * extras count, the collection list and the progress statistics), so each test first sets the
 * values it relies on. OpenLevel is the common start: it opens the collection and selects a level,
 * leaving the level's start page current. Each click is then checked by which menu became current
 * and by the values it changed.
 */
using System.Linq;
using System.Reflection;
using DiamondCaves.gameEngine;
using DiamondCaves.menu;
using Microsoft.Xna.Framework;
using Xunit;

namespace dc5Droid.Tests
{
    /// <summary>
    /// The play flow's menus in the running program: dc5Android started as Program.cs starts it,
    /// each test clicking its way through the menus on the game's own thread, so every click
    /// goes where dcXnaGameBase wired it.
    /// </summary>
    [Collection(nameof(RunningGame))]
    public class PlayFlowMenuTests
    {
        /// <summary>
        /// Shared fixture from the RunningGame collection; its Run executes each test body.
        /// </summary>
        private readonly RunningGame fGame;

        public PlayFlowMenuTests(RunningGame game)
        {
            fGame = game;
        }

        /// <summary>
        /// The collection, then the level (LevelgroupMenu's level ids are 100 + the index); ends on
        /// the level's start page.
        /// </summary>
        private static dcLevel OpenLevel(int index)
        {
            RunningGame.OpenCollection();
            // Level ids start at 100, so index 0 clicks id 100 and index 3 clicks id 103.
            LevelgroupMenu.myLevelgroupMenu.ClickId(100 + index, null);
            Assert.Same(LevelStartMenu.myLevelStartMenu, dcXnaGameBase.myCurrentMenu);
            // The level the group menu recorded as selected; the tests compare later menu state
            // against this object.
            return LevelgroupMenu.myLevelgroupMenu.SelectedLevel;
        }

        [Fact]
        public void PlayStartsTheLevelWithTheExtrasChosenAndPaidFor()
        {
            fGame.Run(() =>
            {
                // Two extras held, which is exactly what the two choices below take.
                RunningGame.SetExtras(2);
                dcLevel level = OpenLevel(0);
                LevelStartMenu start = LevelStartMenu.myLevelStartMenu;
                start.ClickId(LevelStartMenu.click_dynamite + 2, null);
                start.ClickId(LevelStartMenu.click_dynamite, null);
                // Both extras held are taken, so the force field cannot be.
                start.ClickId(LevelStartMenu.click_dynamite + 3, null);
                Assert.False(start.UseExtraForce);

                start.ClickId(LevelStartMenu.click_play, null);

                Assert.Same(PlayMenu.myPlayMenu, dcXnaGameBase.myCurrentMenu);
                Assert.Same(level, PlayMenu.myLevel);
                // Both chosen extras are paid when play starts, so the count drops from 2 to 0.
                Assert.Equal(0, dcXnaGameBase.ExtraCount);
                // The map's time is the level's time plus half of it, with integer division: a
                // Time of 120 gives 180, and 91 gives 136.
                Assert.Equal(level.Time + level.Time / 2, PlayMenu.myGame.MyMap.Time);
                Assert.False(PlayMenu.myGame.MyPlayer[0].PlayShield);
            });
        }

        [Fact]
        public void NextAfterAWinOpensTheNextLevelsStartPage()
        {
            fGame.Run(() =>
            {
                dcLevel level = OpenLevel(0);
                LevelStartMenu.myLevelStartMenu.ClickId(LevelStartMenu.click_play, null);
                // What PlayMenu does when its game reports the win.
                PlayFinishedMenu.myPlayFinishedMenu.RefreshWon(PlayMenu.myGame, PlayMenu.myLevel);
                // RefreshWon records the win on the level itself, so Won becomes positive.
                Assert.True(level.Won > 0);

                PlayFinishedMenu.myPlayFinishedMenu.ClickId(PlayFinishedMenu.click_next, null);

                Assert.Same(LevelStartMenu.myLevelStartMenu, dcXnaGameBase.myCurrentMenu);
                // Next selects the following level of the same owner: index 0 leads to Level(1).
                Assert.Same(level.Owner.Level(1), LevelgroupMenu.myLevelgroupMenu.SelectedLevel);
            });
        }

        [Fact]
        public void SkipTakesFiveExtrasAndMarksTheLevelSkippedOnlyWhenThereAreFive()
        {
            fGame.Run(() =>
            {
                // Four extras, one short of the five a skip costs.
                RunningGame.SetExtras(4);
                dcLevel level = OpenLevel(3);
                LevelStartMenu.myLevelStartMenu.ClickId(LevelStartMenu.click_skip, null);
                Assert.Same(SkipMenu.mySkipMenu, dcXnaGameBase.myCurrentMenu);

                // With only four extras the skip is refused: the level stays unskipped, the count
                // stays 4 and the skip page stays open.
                SkipMenu.mySkipMenu.ClickId(SkipMenu.click_skip, null);
                Assert.False(level.Skipped);
                Assert.Equal(4, dcXnaGameBase.ExtraCount);
                Assert.Same(SkipMenu.mySkipMenu, dcXnaGameBase.myCurrentMenu);

                RunningGame.SetExtras(7);
                // RefreshExtras lets the open skip page see the new count of 7 before the second
                // click.
                SkipMenu.mySkipMenu.RefreshExtras();
                SkipMenu.mySkipMenu.ClickId(SkipMenu.click_skip, null);
                Assert.True(level.Skipped);
                // 7 extras minus the 5 the skip costs leaves 2.
                Assert.Equal(2, dcXnaGameBase.ExtraCount);
                Assert.Same(LevelgroupMenu.myLevelgroupMenu, dcXnaGameBase.myCurrentMenu);

                // A tap on the page dots leaves the page as it was.
                Rectangle dots = ((dcControl)typeof(LevelgroupMenu).GetField("levelDots", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(LevelgroupMenu.myLevelgroupMenu)).Rect;
                // Clicks the centre of the private levelDots control's rectangle, read above
                // through reflection.
                LevelgroupMenu.myLevelgroupMenu.Click(dots.Center.X, dots.Center.Y);
                Assert.Same(LevelgroupMenu.myLevelgroupMenu, dcXnaGameBase.myCurrentMenu);
            });
        }

        [Fact]
        public void CollectionListPagingEndsOnACentredCollection()
        {
            fGame.Run(() =>
            {
                // The shipped collection twice, so the list has a second page.
                dcXnaGameBase.myCollections.Add(dcXnaGameBase.myCollections[0]);
                // The finally block removes the added duplicate, so later tests see the original
                // list even if an assertion fails.
                try
                {
                    using CollectionListMenu list = new CollectionListMenu(dcXnaGameBase.myGfx.myGraphicsDevice);
                    // The X that a settled active control should have, for example 200 when the
                    // width is 800.
                    int centred = dcXnaGameBase.width / 4;

                    // Toward the second collection, then back past the threshold and let go.
                    list.Drag(0, 0, -dcXnaScaler.Factor10 - 1, 0);
                    // One update between the drags, so the second drag acts on a list that has
                    // already moved.
                    list.Update(false);
                    list.Drag(0, 0, dcXnaScaler.Factor10 + 1, 0);
                    list.DragEnd(0, 0, 0, 0);
                    // 500 updates give the slide time to finish before the position is checked.
                    for (int i = 0; i < 500; i++) list.Update(false);
                    Assert.Equal(0, list.CollectionIndex);
                    Assert.Equal(centred, list.ActiveControl.Rect.X);

                    // Right pressed again while its slide runs pages once.
                    list.KeyMenuRight();
                    // A single update, so the first slide is still running when Right is pressed
                    // again.
                    list.Update(false);
                    list.KeyMenuRight();
                    for (int i = 0; i < 50; i++) list.Update(false);
                    // Two presses during one slide move only one collection, from index 0 to 1.
                    Assert.Equal(1, list.CollectionIndex);
                    Assert.Equal(centred, list.ActiveControl.Rect.X);
                }
                finally
                {
                    // The duplicate was appended, so it is the last entry.
                    dcXnaGameBase.myCollections.RemoveAt(dcXnaGameBase.myCollections.Count - 1);
                }
            });
        }

        [Fact]
        public void InfoShowsTheStatisticsProgressHolds()
        {
            fGame.Run(() =>
            {
                Collections stats = dcXnaGameBase.myProgress.myXmlCollections;
                stats.Score = 12345;
                // 3725 seconds is 1 hour, 2 minutes and 5 seconds, shown as 1:02:05.
                stats.SecondsPlayed = 3725;
                stats.EmeraldCollected = 3;
                stats.RubyCollected = 0;
                stats.DiamondCollected = 4;
                stats.PearlCollected = 0;
                stats.CrystalCollected = 0;
                stats.DynamiteUsed = 9;

                // MainMenu's click_info
                MainMenu.myMainMenu.ClickId(0, null);

                Assert.Same(InfoMenu.myInfoMenu, dcXnaGameBase.myCurrentMenu);
                // The text of each statistic line on the info page.
                string[] lines = InfoMenu.myInfoMenu.statistic.Select(l => l.Text).ToArray();
                Assert.Contains(lines, l => l.EndsWith(": 12345"));
                Assert.Contains(lines, l => l.EndsWith(": 1:02:05"));
                // The collected counts add to 3 + 4 = 7, which is what one line is expected to end
                // with.
                Assert.Contains(lines, l => l.EndsWith(": 7"));
                Assert.Contains(lines, l => l.EndsWith(": 9"));
            });
        }
    }
}
