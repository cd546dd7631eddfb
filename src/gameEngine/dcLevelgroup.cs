/*
 * Holds one group of levels in a collection: titles in two languages, single or team mode,
 * difficulty, and the ordered list of dcLevel objects, plus statistics summed over that list. A
 * group is stored in a binary format: an eight-character signature, a version number and header
 * fields, followed by the levels. LoadHeaderFromReader and SaveToWriter must keep the same field
 * order. A group can know its level count from the header alone, so Count switches from the header
 * count to the list once levels are loaded or added. In normal groups a level unlocks through wins
 * on earlier levels, and in bonus groups through the collection's YingYangCount.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DiamondCaves.gameEngine
{
    class dcLevelgroup : dcHashItem
    {
        /// <summary>
        /// LoadHeaderFromReader returns lvgOK, lvgWrongVersion or lvgNoDC5Group from these codes.
        /// </summary>
        public enum LoadLevelGroupError
        {
            lvgOK,
            lvgFileNotFound,
            lvgLoadError,
            lvgNoDC5Group,
            lvgWrongVersion,
            lvgUnknown
        }

        /// <summary>
        /// Answer of CanPlayLevel for a level index.
        /// </summary>
        public enum NextLevelStatus
        {
            CanPlay,
            NotUnlocked,
            OutOfRange
        }

        /// <summary>
        /// Written char by char at the start of every saved group and compared char for char on
        /// load.
        /// </summary>
        protected const string LevelGroupHeader = "DC5LVLGR";
        internal const string DC5Extension = ".dc5";
        /// <summary>
        /// Only a header with exactly this version is accepted; any other value gives
        /// lvgWrongVersion.
        /// </summary>
        protected const short LevelGroupVersion = 1;

        protected Guid fID;

        protected bool fIsSingle;
        protected bool fHasChanged;

        protected short fRegNum;
        protected string fNameD;
        protected string fNameE;

        /// <summary>
        /// Level count read from the header; Count reports it until the levels themselves are in
        /// the list.
        /// </summary>
        protected short fCount;
        protected bool fCanLoad;
        /// <summary>
        /// Set after a full load or after a level is added; switches Count from fCount to the list
        /// size.
        /// </summary>
        protected bool fFullLoaded;
        protected dcCollection fOwner;
        protected List<dcLevel> fLevels;
        internal Difficulty.Items fDifficulty;

        /// <summary>
        /// Creates an empty group with a fresh ID, single mode and Medium difficulty; Clear marks
        /// it changed, so a new group counts as unsaved.
        /// </summary>
        internal dcLevelgroup(dcCollection owner)
        {
            fOwner = owner;
            fCount = 0;
            fIsSingle = true;
            fCanLoad = false;
            fFullLoaded = false;
            fDifficulty = Difficulty.Items.Medium;
            fLevels = new List<dcLevel>();
            fID = Guid.NewGuid();
            Clear();
        }

        /// <summary>
        /// Reads the header and then the levels; error carries the header result, and levels are
        /// read only when it is lvgOK.
        /// </summary>
        internal dcLevelgroup(dcCollection owner, BinaryReader myReader, out LoadLevelGroupError error)
        {
            fOwner = owner;
            fCanLoad = true;
            fLevels = new List<dcLevel>();
            error = LoadFromReader(myReader, true);
            fFullLoaded = true;
        }

        internal bool SingleMode
        {
            get { return fIsSingle; }
            set { fIsSingle = value; }
        }

        internal bool TeamMode
        {
            get { return !fIsSingle; }
            set { fIsSingle = !value; }
        }

        /// <summary>
        /// Returns null rather than throwing for an index outside the loaded list.
        /// </summary>
        internal dcLevel Level(int index)
        {
            if ((index >= 0) & (index < fLevels.Count))
                return fLevels[index];
            else
                return null;
        }

        internal dcCollection Owner { get { return fOwner; } }

        /// <summary>
        /// The owning collection decides bonus status, so a group needs its owner to answer this.
        /// </summary>
        internal bool IsBonus { get { return Owner.IsBonusGroup(this); } }

        /// <summary>
        /// Fills a new level with default scores, times and star thresholds, then gives the outer
        /// ring of map cells one value and the interior another; on a 4 by 3 map only the two
        /// middle cells of the centre row are interior.
        /// </summary>
        internal static void InitLvl(dcLevel lvl)
        {
            lvl.EmeraldScore = 1;
            lvl.RubyScore = 2;
            lvl.DiamondScore = 3;
            lvl.PearlScore = 5;
            lvl.CrystalScore = 8;
            lvl.NutScore = 4;
            lvl.RobotScore = 13;
            lvl.EaterScore = 15;
            lvl.BugScore = 11;
            lvl.ShipScore = 11;
            lvl.SlimeScore = 21;
            lvl.DynamitScore = 18;
            lvl.HammerScore = 19;
            lvl.KeyScore = 17;

            lvl.RestTimeScore = 43;
            lvl.Time = 200;
            lvl.ExtraTime = 1;
            lvl.WheelTimeMax = 1;
            lvl.LightTimeMax = 1;
            lvl.TimeWheelTimeMax = 1;
            lvl.ShieldTime = 1;
            lvl.Emeralds = 10;
            lvl.Stars2 = 1000;
            lvl.Stars3 = 3000;
            for (int i = 0; i < lvl.Height; i++)
                for (int j = 0; j < lvl.Width; j++)
                    if ((i == 0) || (j == 0) || (i == (lvl.Height - 1)) || (j == (lvl.Width - 1)))
                        lvl.Map.SetMap1(j, i, 21400);
                    else
                        lvl.Map.SetMap1(j, i, 20115);
            // Runs after the map is filled, over the whole area from (0,0) with the full width and
            // height.
            lvl.CheckEarthArea(0, 0, lvl.Width, lvl.Height);
        }

        /// <summary>
        /// Marks the group as fully loaded so Count reports the list size including the new level.
        /// </summary>
        internal dcLevel Add()
        {
            dcLevel lvl = new dcLevel(this);
            fLevels.Add(lvl);
            fFullLoaded = true;
            return lvl;
        }

        internal int Add(dcLevel lvl)
        {
            fLevels.Add(lvl);
            fFullLoaded = true;
            // IndexOf finds the first occurrence, so adding the same level twice returns the
            // earlier index.
            return fLevels.IndexOf(lvl);
        }

        /// <summary>
        /// One-based position; a level not in this group gives 0.
        /// </summary>
        internal int LevelNum(dcLevel lvl)
        {
            return fLevels.IndexOf(lvl) + 1;
        }

        /// <summary>
        /// Zero-based position, or -1 when the level is not in the list.
        /// </summary>
        internal int LevelIndex(dcLevel lvl)
        {
            return fLevels.IndexOf(lvl);
        }
 
        internal Guid ID { get { return fID; } }
        /// <summary>
        /// 1 for a bonus group and 0 otherwise; log lines use it to tell the group kind.
        /// </summary>
        internal int IDint { get { if (IsBonus) return 1; else return 0; } }

        internal string TitleD
        {
            get
            {
                return fNameD;
            }
            set
            {
                // Only a real change sets fHasChanged, so assigning the same title leaves the
                // group clean; TitleE works the same way.
                if (value != fNameD)
                {
                    fNameD = value;
                    fHasChanged = true;
                }
            }
        }

        internal string TitleE
        {
            get
            {
                return fNameE;
            }
            set
            {
                if (value != fNameE)
                {
                    fNameE = value;
                    fHasChanged = true;
                }
            }
        }

        internal bool HasChanged
        {
            get { return fHasChanged; }
        }

        internal int Count
        {
            // Before levels are loaded, the header count stands in for the list size.
            get { if (fFullLoaded) return fLevels.Count; else return fCount; }
        }

        /// <summary>
        /// Number of leading levels with status lvlOk: for statuses ok, ok, other, ok it returns 2.
        /// Until the group is marked loaded it returns the list size without checking.
        /// </summary>
        internal int RealCount
        {
            get
            {
                if (fFullLoaded)
                {
                    for (int i=0; i<fLevels.Count; i++)
                        if (fLevels[i].LevelStatus != dcLevel.tLevelStatus.lvlOk)
                            return i;

                }
                return fLevels.Count;
            }
        }
        internal void Clear()
        {
            fLevels.Clear();
            fHasChanged = true;
        }

        /// <summary>
        /// Like the other totals below, sums over the levels in the list only; an empty list gives
        /// 0.
        /// </summary>
        internal int StarsWon
        {
            get
            {
                int ret = 0;
                for (int i=0; i<fLevels.Count; i++)
                    ret += fLevels[i].StarsWon;
                return ret;
            }
        }

        /// <summary>
        /// Counts levels won at least once, while LevelsWon adds up every win.
        /// </summary>
        internal  int DistincLevelsWon
        {
            get
            {
                int ret = 0;
                for (int i = 0; i < fLevels.Count; i++)
                    if (fLevels[i].Won > 0)
                        ret++;
                return ret;
            }
        }

        internal int LevelsWon
        {
            get
            {
                int ret = 0;
                for (int i = 0; i < fLevels.Count; i++)
                    ret += fLevels[i].Won;
                return ret;
            }
        }

        internal int LevelsPlayed
        {
            get
            {
                int ret = 0;
                for (int i = 0; i < fLevels.Count; i++)
                    ret += fLevels[i].Played;
                return ret;
            }
        }

        /// <summary>
        /// Index of the last level won or skipped, or -1 if none; gaps are ignored, so winning only
        /// the fourth level gives 3 even when earlier levels were never played.
        /// </summary>
        internal int HighestLevelWon
        {
            get
            {
                int ret = -1;
                for (int i = 0; i < fLevels.Count; i++)
                    if ((fLevels[i].Won > 0) || (fLevels[i].Skipped))
                        ret = i;
                return ret;
            }
        }

        internal int YingYangCount
        {
            get
            {
                int ret = 0;
                for (int i = 0; i < fLevels.Count; i++)
                    if (fLevels[i].YingYangCollected)
                        ret++;
                return ret;
            }
        }

        internal int TotalScore
        {
            get
            {
                int ret = 0;
                for (int i = 0; i < fLevels.Count; i++)
                    ret += fLevels[i].Highscore;
                return ret;
            }
        }

        /// <summary>
        /// Range is checked against Count, so a header-only group uses the header count.
        /// </summary>
        internal NextLevelStatus CanPlayLevel(int index)
        {
            if ((index >= Count) || (index < 0))
                return NextLevelStatus.OutOfRange;
            if (IsBonus)
            {
                // Every four YingYangCount in the collection unlock one bonus level: with 9, 9 / 4
                // = 2, so indexes 0 and 1 are playable.
                if ((Owner.YingYangCount / 4) >= index + 1)                   
                    return NextLevelStatus.CanPlay;
            }
            else
            if (HighestLevelWon >= index - 1)
                return NextLevelStatus.CanPlay;

            return NextLevelStatus.NotUnlocked;
        }
        /// <summary>
        /// Reads the signature, the version, then ID, both titles, fRegNum, mode, level count and
        /// difficulty, in the order SaveToWriter writes them; with a wrong signature or version
        /// those fields stay unchanged.
        /// </summary>
        private LoadLevelGroupError LoadHeaderFromReader(BinaryReader myReader)
        {
            LoadLevelGroupError ret;

            string LevelGroupString = string.Empty;
            char signChar;
            {
                // Reads exactly as many chars as the signature has, one ReadChar each, before
                // comparing.
                for (int i = 1; i <= LevelGroupHeader.Length; i++)
                {
                    signChar = (char)myReader.ReadChar();
                    LevelGroupString += signChar;
                }
            }

            if (LevelGroupString == LevelGroupHeader)
            {
                int fileVersion = myReader.ReadInt16();

                if (fileVersion == LevelGroupVersion)
                {
                    fID = new Guid(myReader.ReadString());
                    fNameD = myReader.ReadString();
                    fNameE = myReader.ReadString();
                    fRegNum = myReader.ReadInt16();
                    fIsSingle = myReader.ReadBoolean();
                    fCount = myReader.ReadInt16();
                    // Cast straight from the stored short; a value outside Items reaches the
                    // default case of ToStringE and ToStringD, which gives medium.
                    fDifficulty = (Difficulty.Items)myReader.ReadInt16();
                    ret = LoadLevelGroupError.lvgOK;
                }
                else
                {
                    ret = LoadLevelGroupError.lvgWrongVersion;
                }
            }
            else
            {
                ret = LoadLevelGroupError.lvgNoDC5Group;
            }

            return ret;
        }

        /// <summary>
        /// With full false only the header is read, leaving the levels on the stream for a later
        /// LoadLevelsFromReader.
        /// </summary>
        internal LoadLevelGroupError LoadFromReader(BinaryReader myReader, bool full)
        {
            LoadLevelGroupError res = LoadHeaderFromReader(myReader);
            if ((res == LoadLevelGroupError.lvgOK) & full)
                LoadLevelsFromReader(myReader);
            return res;
        }

        /// <summary>
        /// Needs fCount from an earlier header read; replaces the list with that many levels read
        /// in sequence and leaves the group marked unchanged.
        /// </summary>
        internal void LoadLevelsFromReader(BinaryReader myReader)
        {
            Clear();
            if (fCount > 0)
                for (int i = 1; i <= fCount; i++)
                {
                    dcLevel lvl = new dcLevel(this);
                    lvl.LoadFromReader(myReader);
                    fLevels.Add(lvl);
                }
            fHasChanged = false;
        }

        /// <summary>
        /// Writes nothing at all for a group without levels. Null titles are written as empty
        /// strings so the reader's ReadString still finds a value.
        /// </summary>
        internal override void SaveToWriter(BinaryWriter myWriter)
        {
            if (fLevels.Count > 0)
            {
                // Header
                for (int i = 0; i < LevelGroupHeader.Length; i++)
                    myWriter.Write(LevelGroupHeader[i]);

                myWriter.Write((Int16)LevelGroupVersion);
                myWriter.Write(fID.ToString());
                if (fNameD == null)
                    myWriter.Write("");
                else
                    myWriter.Write(fNameD);
                if (fNameE == null)
                    myWriter.Write("");
                else
                    myWriter.Write(fNameE);
                myWriter.Write(fRegNum);
                myWriter.Write(fIsSingle);
                // The header count is refreshed from the list before writing, so it matches the
                // number of levels that follow.
                fCount = (Int16)fLevels.Count;
                myWriter.Write(fCount);
                myWriter.Write((short)fDifficulty);
                SaveLevelsToWriter(myWriter);

                fHasChanged = false;
                fCanLoad = true;
            }
        }

        /// <summary>
        /// Clears each level's change flag right after writing it.
        /// </summary>
        internal void SaveLevelsToWriter(BinaryWriter myWriter)
        {
            for (int i = 0; i < fLevels.Count; i++)
            {
                fLevels[i].SaveToWriter(myWriter);
                fLevels[i].HasChanged = false;
            }
        }

        /// <summary>
        /// Makes config.Levels at least as long as the level list, keeping existing entries in
        /// place. A null entry is replaced by an empty one, and that level loads no progress: with
        /// 3 stored entries and 5 levels, the fourth and fifth levels get fresh entries and keep
        /// their own state.
        /// </summary>
        internal void LoadProgress(CollectionsCollectionLevelgroup config)
        {
            if (config.Levels == null)
            {
                config.Levels = new CollectionsCollectionLevelgroupLevel[fLevels.Count];
            }
            else if (config.Levels.Length < fLevels.Count)
            {
                CollectionsCollectionLevelgroupLevel[] tmpArray = new CollectionsCollectionLevelgroupLevel[fLevels.Count];
                for (int i = 0; i < config.Levels.Length; i++)
                {
                    tmpArray[i] = config.Levels[i];
                }
                config.Levels = tmpArray;
            }

            for (int i = 0; i < fLevels.Count; i++)
                if (config.Levels[i] == null)
                {
                    config.Levels[i] = new CollectionsCollectionLevelgroupLevel();
                }
                else
                    fLevels[i].LoadProgress(config.Levels[i]);
        }

        /// <summary>
        /// Grows the progress array to the level count keeping existing entries; a missing entry
        /// is created empty before the level saves its progress into it.
        /// </summary>
        internal void SaveProgress(CollectionsCollectionLevelgroup config)
        {
            if ((config.Levels == null) || (config.Levels.Length < fLevels.Count))
            {
                CollectionsCollectionLevelgroupLevel[] tmpArray = config.Levels;
                // Array.Resize on a null array creates a new one of the given length.
                Array.Resize(ref tmpArray, fLevels.Count);
                config.Levels = tmpArray;
            }

            for (int i = 0; i < fLevels.Count; i++)
            {
                if (config.Levels[i] == null)
                    config.Levels[i] = new CollectionsCollectionLevelgroupLevel();
                fLevels[i].SaveProgress(config.Levels[i]);
            }
        }

        internal bool Remove(dcLevel lvl)
        {
            return fLevels.Remove(lvl);
        }

        /// <summary>
        /// An index outside the list throws; the object found there is removed by equality, which
        /// takes its first occurrence.
        /// </summary>
        internal bool Remove(int index)
        {
            return fLevels.Remove(fLevels[index]);
        }

        /// <summary>
        /// Runs each level's own CheckLevel in list order.
        /// </summary>
        internal void CheckLevels()
        {
            foreach (var item in fLevels)
            {
                item.CheckLevel();
            }
        }

        /// <summary>
        /// Items is stored as a short in the group header, so the enum order sets the file values,
        /// with Medium stored as 3.
        /// </summary>
        internal static class Difficulty
        {
            internal enum Items { VeryEasy, Easy, EasyMedium, Medium, MediumHard, Hard, VeryHard };

            /// <summary>
            /// English label; an undefined value falls back to "medium".
            /// </summary>
            internal static string ToStringE(Items item)
            {
                switch (item)
                {
                    case Items.VeryEasy:
                        return "very easy";
                    case Items.Easy:
                        return "easy";
                    case Items.EasyMedium:
                        return "easy / medium";
                    case Items.Medium:
                        return "medium";
                    case Items.MediumHard:
                        return "medium / hard";
                    case Items.Hard:
                        return "hard";
                    case Items.VeryHard:
                        return "very hard";
                    default:
                        return "medium";
                }
            }

            /// <summary>
            /// German label, with the same fallback to "mittel" for an undefined value.
            /// </summary>
            internal static string ToStringD(Items item)
            {
                switch (item)
                {
                    case Items.VeryEasy:
                        return "sehr leicht";
                    case Items.Easy:
                        return "leicht";
                    case Items.EasyMedium:
                        return "leicht / mittel";
                    case Items.Medium:
                        return "mittel";
                    case Items.MediumHard:
                        return "mittel / schwer";
                    case Items.Hard:
                        return "schwer";
                    case Items.VeryHard:
                        return "sehr schwer";
                    default:
                        return "mittel";
                }
            }
        }
    }
}
