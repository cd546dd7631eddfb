using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using DiamondCaves.gameEngine;
using DiamondCaves.menu;
using Xunit;

namespace dc5Droid.Tests
{
    /// <summary>
    /// Buying a collection and the high score lists in the running program, clicked through on
    /// the game's own thread, so every click goes where dcXnaGameBase wired it.
    /// </summary>
    [Collection(nameof(RunningGame))]
    public class BuyHighscoreMenuTests
    {
        private static readonly Guid starter = new Guid(dcLeaderboard.regGrp_starter);
        private readonly RunningGame fGame;

        public BuyHighscoreMenuTests(RunningGame game)
        {
            fGame = game;
        }

        [Fact]
        public void BuyingWithTheUnpaidStoreEndsInTheErrorAndTheLevelsStayLocked()
        {
            BuyCollectionMenu buy = fGame.Run(() =>
            {
                RunningGame.OpenCollection();
                // The fifth level (LevelgroupMenu's id 100 + 4) is the first one to buy.
                LevelgroupMenu.myLevelgroupMenu.ClickId(104, null);
                Assert.Same(BuyCollectionMenu.myBuyCollectionMenu, dcXnaGameBase.myCurrentMenu);
                // Buy (click_buy)
                BuyCollectionMenu.myBuyCollectionMenu.ClickId(1, null);
                Assert.True(BuyCollectionMenu.myBuyCollectionMenu.MessageVisible);
                return BuyCollectionMenu.myBuyCollectionMenu;
            });

            PressOkOnTheStoresAnswer(buy);

            fGame.Run(() =>
            {
                // OK on the error stays on the page; OK on "bought" would have gone back.
                Assert.Same(buy, dcXnaGameBase.myCurrentMenu);
                Assert.False(dcXnaGameBase.myProgress.IsCollectionBought(starter));
                // Back (click_back), and the level still asks to be bought.
                buy.ClickId(0, null);
                Assert.Same(LevelgroupMenu.myLevelgroupMenu, dcXnaGameBase.myCurrentMenu);
                LevelgroupMenu.myLevelgroupMenu.ClickId(104, null);
                Assert.Same(buy, dcXnaGameBase.myCurrentMenu);
            });
        }

        [Fact]
        public void BuyAllEndsInTheErrorWhenNoProductIsThere()
        {
            BuyCollectionMenu buy = fGame.Run(() =>
            {
                RunningGame.OpenCollection();
                LevelgroupMenu.myLevelgroupMenu.ClickId(104, null);
                // Buy all collections (click_buyAll)
                BuyCollectionMenu.myBuyCollectionMenu.ClickId(2, null);
                Assert.True(BuyCollectionMenu.myBuyCollectionMenu.MessageVisible);
                return BuyCollectionMenu.myBuyCollectionMenu;
            });

            PressOkOnTheStoresAnswer(buy);
            // OK on the error stays on the page.
            Assert.Same(buy, fGame.Run(() => dcXnaGameBase.myCurrentMenu));
            fGame.Run(() => buy.ClickId(0, null));
        }

        /// <summary>
        /// Select presses the message's OK, which only comes with the store's answer (the wait
        /// message has none).
        /// </summary>
        private void PressOkOnTheStoresAnswer(BuyCollectionMenu buy)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (fGame.Run(() =>
            {
                buy.KeyMenuSelect();
                return buy.MessageVisible;
            }))
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20), "the store did not answer");
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void HighscoreMenusShowTheListTheLeaderboardAnsweredInItsOrder()
        {
            fGame.Run(() =>
            {
                RunningGame.OpenCollection();
                // LevelgroupMenu's click_highscore
                LevelgroupMenu.myLevelgroupMenu.ClickId(1, null);
                HighscoreCollectionMenu collection = HighscoreCollectionMenu.myHighscoreCollectionMenu;
                Assert.Same(collection, dcXnaGameBase.myCurrentMenu);
                Answer(-1, -1, ("Ann", 1000), ("Bob", 900), ("Cid", 500));
                Assert.Equal(new[] { "1. Ann 1000", "2. Bob 900", "3. Cid 500" }, Rows(collection));

                // Back, the first level's start page and its high score (LevelStartMenu's
                // click_highscore, 2).
                collection.ClickId(0, null);
                LevelgroupMenu.myLevelgroupMenu.ClickId(100, null);
                LevelStartMenu.myLevelStartMenu.ClickId(2, null);
                HighscoreLevelMenu level = HighscoreLevelMenu.myHighscoreLevelMenu;
                Assert.Same(level, dcXnaGameBase.myCurrentMenu);
                Answer(0, 0, ("Bob", 900), ("Cid", 500), ("Ann", 300));
                Assert.Equal(new[] { "1. Bob 900", "2. Cid 500", "3. Ann 300" }, Rows(level));
            });
        }

        /// <summary>
        /// The leaderboard's answer to a score list request of the starter collection (group and
        /// level -1) or of one of its levels, handed on as dcXnaLeaderboardWeb hands on its replies.
        /// </summary>
        private static void Answer(int group, int level, params (string name, int score)[] rows)
        {
            var scores = rows.Select((r, i) => new dcLeaderboard.LeaderboardScore(r.score, dcLeaderboard.OsType.Android, "de", r.name, 100 + i, "2025-01-01", i)).ToList();
            dcXnaGameBase.myLeaderboard.OnGetScoreList(dcXnaGameBase.myLeaderboard,
                new dcLeaderboard.LeaderboardScoreListEventArgs(scores, starter, group, level, rows.Length, dcLeaderboard.LeaderboardError.ok));
        }

        private static string[] Rows(HighscoreCollectionMenu menu)
        {
            return Enumerable.Range(0, menu.names.Length).Where(i => menu.names[i].Visible)
                .Select(i => menu.places[i].Text + " " + menu.names[i].Text + " " + menu.scores[i].Text).ToArray();
        }
    }
}
