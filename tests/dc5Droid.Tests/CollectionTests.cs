/*
 * Loads the starter collection from the shipped assets through dcCollectionAndroid.GetCollections
 * and checks its names, groups and levels. It also writes the collection with GetBytes into a
 * temporary asset folder and reads it back, and checks that a collection whose group hash text was
 * altered in those bytes is not loaded at all. The last test traces CanPlayLevel's unlock rules
 * for main and bonus levels. Each test calls LoadShipped for its own instance before changing any
 * level.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Android.Content.Res;
using DiamondCaves.gameEngine;
using Xunit;

namespace dc5Droid.Tests
{
    /// <summary>
    /// The shipped level collections, read as dcCollectionAndroid reads them with the running
    /// program's md5, and their progress.
    /// </summary>
    [Collection(nameof(RunningGame))]
    public class CollectionTests
    {
        /// <summary>
        /// Id used to pick the starter collection out of everything GetCollections loads.
        /// </summary>
        static readonly Guid StarterId = new Guid("e767af32-c419-4671-9078-af245db628a9");

        /// <summary>
        /// Single throws when no collection, or more than one, has this id, so a missing starter
        /// pack fails the test here.
        /// </summary>
        static dcCollection LoadShipped()
        {
            return dcCollectionAndroid.GetCollections(true, new AssetManager()).Single(c => c.ID == StarterId);
        }

        /// <summary>
        /// A random folder name under the temp path keeps runs apart; the folder holds just this
        /// one .dc5col file and is returned for use as the AssetManager's root.
        /// </summary>
        static string WriteAsset(byte[] bytes)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, "dc5_copy.dc5col"), bytes);
            return dir;
        }

        [Fact]
        public void ShippedCollectionLoadsWithBothGroupsAndTheirLevels()
        {
            dcCollection col = LoadShipped();

            Assert.Equal("Starter Pack", col.NameE);
            Assert.Equal("Einsteigerpaket", col.NameD);
            Assert.NotEmpty(col.TitleMap);
            Assert.Equal(6, col.MainGroup.Count);
            Assert.Equal(1, col.BonusGroup.Count);
            // The six main levels followed by the single bonus level, matching the counts asserted
            // just above.
            foreach (dcLevel lvl in Enumerable.Range(0, 6).Select(col.MainGroup.Level).Append(col.BonusGroup.Level(0)))
            {
                // CheckLevel runs first because IsOk is then read as its outcome.
                lvl.CheckLevel();
                Assert.True(lvl.IsOk);
                Assert.True(lvl.Emeralds > 0);
                Assert.NotNull(lvl.Achievement);
            }
        }

        [Fact]
        public void CollectionWrittenWithSaveToWriterReadsBackEqual()
        {
            dcCollection col = LoadShipped();

            string dir = WriteAsset(col.GetBytes());
            // The temporary folder holds only the written copy, so Single expects exactly one
            // collection from it.
            dcCollection copy = dcCollectionAndroid.GetCollections(true, new AssetManager(dir)).Single();

            Assert.Equal(col.ID, copy.ID);
            Assert.Equal(col.TitleMap, copy.TitleMap);
            Assert.Equal(col.MainGroup.Count, copy.MainGroup.Count);
            for (int i = 0; i < col.MainGroup.Count; i++)
                Assert.True(col.MainGroup.Level(i).Compare(copy.MainGroup.Level(i)));
            Assert.True(col.BonusGroup.Level(0).Compare(copy.BonusGroup.Level(0)));
            // A negative case: two different levels must not compare equal, so the matches above
            // are not the result of Compare always returning true.
            Assert.False(col.MainGroup.Level(0).Compare(copy.MainGroup.Level(1)));
        }

        [Fact]
        public void ChangedGroupHashMakesTheLoadFail()
        {
            dcCollection col = LoadShipped();
            byte[] bytes = col.GetBytes();
            // The main group's hash text, as UTF-8 bytes, is searched for inside the serialized
            // collection.
            byte[] hash = Encoding.UTF8.GetBytes(col.MainGroup.GetHash());
            // Finds the first offset at which the hash bytes appear; First throws if they are not
            // found, which fails the test before any change is made.
            int at = Enumerable.Range(0, bytes.Length - hash.Length).First(i => bytes.Skip(i).Take(hash.Length).SequenceEqual(hash));
            // Changes that first byte to a different character: an 'A' becomes 'B' and anything
            // else becomes 'A', so the byte always differs from before.
            bytes[at] = (byte)(bytes[at] == 'A' ? 'B' : 'A');

            // With the hash no longer matching, the collection is dropped instead of loaded, so
            // the list comes back empty rather than holding a damaged collection.
            Assert.Empty(dcCollectionAndroid.GetCollections(true, new AssetManager(WriteAsset(bytes))));
        }

        [Fact]
        public void CanPlayLevelUnlocksMainLevelsByWinOrSkipAndBonusLevelsByYingYangs()
        {
            dcCollection col = LoadShipped();
            dcLevelgroup main = col.MainGroup;

            // Trace: level 0 is always playable; level 1 opens once level 0 is skipped, level 2
            // once level 1 is won, and an index equal to Count is OutOfRange.
            Assert.Equal(dcLevelgroup.NextLevelStatus.CanPlay, main.CanPlayLevel(0));
            Assert.Equal(dcLevelgroup.NextLevelStatus.NotUnlocked, main.CanPlayLevel(1));
            main.Level(0).Skipped = true;
            Assert.Equal(dcLevelgroup.NextLevelStatus.CanPlay, main.CanPlayLevel(1));
            Assert.Equal(dcLevelgroup.NextLevelStatus.NotUnlocked, main.CanPlayLevel(2));
            main.Level(1).Won = 1;
            Assert.Equal(dcLevelgroup.NextLevelStatus.CanPlay, main.CanPlayLevel(2));
            Assert.Equal(dcLevelgroup.NextLevelStatus.OutOfRange, main.CanPlayLevel(main.Count));

            // Ying-yangs from three main levels leave the bonus level locked; a fourth one unlocks
            // it.
            for (int i = 0; i < 3; i++)
                main.Level(i).YingYangCollected = true;
            Assert.Equal(dcLevelgroup.NextLevelStatus.NotUnlocked, col.BonusGroup.CanPlayLevel(0));
            main.Level(3).YingYangCollected = true;
            Assert.Equal(dcLevelgroup.NextLevelStatus.CanPlay, col.BonusGroup.CanPlayLevel(0));
        }
    }
}
