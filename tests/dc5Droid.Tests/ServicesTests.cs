/*
 * Tests of the purchase check, the player's key and volume settings, and sound playback. They run
 * in the RunningGame collection, so they never overlap the other device and game tests. The
 * purchase test marks one product bought through CrossInAppBilling, waits for five answers from
 * the check and consumes the purchase in finally. The other tests build dcPrefsAndroid or
 * dcXnaSoundEffect objects on their own and check the values these end with.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Plugin.InAppBilling;
using Xunit;

namespace dc5Droid.Tests
{
    /// <summary>
    /// The services the game runs on: purchases through the billing stand-in, the player's key and
    /// volume settings, and the sound samples; beside the running program.
    /// </summary>
    [Collection(nameof(RunningGame))]
    public class ServicesTests
    {
        /// <summary>
        /// The id compared with each answer's item; only this collection is expected to come back
        /// as Purchased.
        /// </summary>
        private static readonly Guid mini = new Guid(dcLeaderboard.regGrp_mini);

        private static Task<T> Answer<T>(TaskCompletionSource<T> answer)
        {
            // WaitAsync throws TimeoutException after ten seconds, so a missing answer fails the
            // test instead of hanging it.
            return answer.Task.WaitAsync(TimeSpan.FromSeconds(10));
        }

        [Fact]
        public async Task ACollectionMarkedAsPaidIsFoundBoughtAtTheCheck()
        {
            InAppBillingPurchase purchase = CrossInAppBilling.Current.MarkPurchased("lvlgrp_mini");
            try
            {
                dcTransactions shop = new dcTransactionsPhone();
                var answers = new List<dcTransactions.TransactionGuidEventArgs>();
                var all = new TaskCompletionSource<bool>();
                shop.OnCollectionChecked += (sender, e) =>
                {
                    // Answers may arrive on other threads; the lock guards the list, and the fifth
                    // answer completes the awaited task.
                    lock (answers)
                    {
                        answers.Add(e);
                        if (answers.Count == 5) all.TrySetResult(true);
                    }
                };

                shop.CheckCollectionsBought();
                await Answer(all);
                foreach (dcTransactions.TransactionGuidEventArgs e in answers)
                {
                    Assert.Equal(e.item == mini ? dcTransactions.TransactionError.Purchased : dcTransactions.TransactionError.notPurchased, e.error);
                }
            }
            finally
            {
                // Runs even when an assert fails, so the purchase marked above is always consumed.
                await CrossInAppBilling.Current.ConsumePurchaseAsync(purchase.ProductId, purchase.PurchaseToken);
            }
        }

        [Fact]
        public void RemappingAKeyTakesItFromTheOtherAction()
        {
            dcPrefsAndroid prefs = new dcPrefsAndroid();
            prefs.Load();
            prefs.Player1_KeyUp = Keys.W;
            prefs.Player1_KeyDown = Keys.S;

            // Down now shares W with up; RemoveDuplicateKey for down1 keeps down's key and clears
            // the other, leaving up at Keys.None and Player1_Up at 0.
            prefs.Player1_KeyDown = Keys.W;
            prefs.RemoveDuplicateKey(dcXnaPrefs.KeyType.down1);

            Assert.Equal(Keys.W, prefs.Player1_KeyDown);
            Assert.Equal(Keys.None, prefs.Player1_KeyUp);
            Assert.Equal(0, prefs.Player1_Up);
        }

        [Fact]
        public void VolumeStepsStayWithinTheirBounds()
        {
            dcPrefsAndroid prefs = new dcPrefsAndroid();
            prefs.Load();
            prefs.SoundVolume = 0.4f;
            prefs.MusicVolume = 0.4f;

            // From 0.4, each step is checked to stay within 0 to 1 until Dec reports no further
            // step; the integer forms then read 0 and, after stepping up, 100.
            while (prefs.DecSoundVolume())
                Assert.InRange(prefs.SoundVolume, 0f, 1f);
            while (prefs.DecMusicVolume())
                Assert.InRange(prefs.MusicVolume, 0f, 1f);
            Assert.Equal(0, prefs.SoundVolInt);
            Assert.Equal(0, prefs.MusicVolInt);

            while (prefs.IncSoundVolume())
                Assert.InRange(prefs.SoundVolume, 0f, 1f);
            while (prefs.IncMusicVolume())
                Assert.InRange(prefs.MusicVolume, 0f, 1f);
            Assert.Equal(100, prefs.SoundVolInt);
            Assert.Equal(100, prefs.MusicVolInt);
        }

        [Fact]
        public void ASampleWhileSoundIsOffPlaysNothing()
        {
            dcXnaSoundEffect sound = new dcXnaSoundEffect(1);
            // Samples load from the Content folder beside the test binaries.
            sound.LoadContent(new ContentManager(new GameServiceContainer(), Path.Combine(AppContext.BaseDirectory, "Content")));
            sound.SetGameVolume(0.4f);
            dcMap map = new dcMap(new dcXnaRandom(1), sound, 10, 10);

            sound.SoundEnabled = false;
            // With sound off the request plays nothing; with sound on, the same call starts the
            // instance in fSoundMap[0, 0], and NoSound(0) stops it.
            map.NewSoundAlways(0);
            Assert.Equal(SoundState.Stopped, sound.fSoundMap[0, 0].State);

            sound.SoundEnabled = true;
            map.NewSoundAlways(0);
            Assert.Equal(SoundState.Playing, sound.fSoundMap[0, 0].State);
            map.NoSound(0);
            Assert.Equal(SoundState.Stopped, sound.fSoundMap[0, 0].State);
        }
    }
}
