/*
 * Holds one level collection: a main and a bonus level group, two names and a small title map,
 * read from and written to a binary stream. The stream holds the GUID as a string, the two names,
 * the title map as highest indexes followed by its cells, the hash strings of both groups, and
 * then the two groups' own data. Loading compares each group's stored hash with the one recomputed
 * after reading it, and stops at the first error or mismatch. Progress is exchanged with a config
 * entry found by this collection's GUID string, with the main group at index 0 and the bonus group
 * at index 1. Leaderboard values come from an entry set separately and fall back to -1, an empty
 * string, 0 or none while no entry is set.
 */
using System;

namespace DiamondCaves.gameEngine
{
    abstract class dcCollection : dcHashItem
    {

        #region Constants

        /// <summary>
        /// CollectionSize compares the main group's level count with these four values; any other
        /// count gives unknown.
        /// </summary>
        internal const int MainLevelCountS = 20;
        internal const int MainLevelCountM = 40;
        internal const int MainLevelCountL = 60;
        internal const int MainLevelCountXL = 80;

        internal const int BonusLevelCountS = 5;
        internal const int BonusLevelCountM = 10;
        internal const int BonusLevelCountL = 15;
        internal const int BonusLevelCountXL = 20;

        internal enum ColSize { small = 0, medium = 1, large = 2, veryLarge = 3, unknown = 4 }

        internal const string fileExtension = ".dc5col";
        internal const string folderPrefix = "dc5_";
        #endregion

        #region Variables
        protected Guid   fID;
        protected string fNameE;
        protected string fNameD;
        protected short[,] fTitleMap;

        internal dcLevelgroup fMainGrp;
        internal dcLevelgroup fBonusGrp;

        /// <summary>
        /// Once true, LoadHeaderFromReader only reads past the header, so the ID, names and title
        /// map from the first read are kept.
        /// </summary>
        protected bool headerLoaded;
        internal dcLeaderboard.LeaderboardCollectionEntry leaderboardEntry;
        #endregion

        
        #region Constructor / Destructor
        internal dcCollection()
        {
            // A new collection gets a fresh GUID and an empty 0x0 title map; the names and both
            // groups stay null until they are set.
            fID = Guid.NewGuid();
            fTitleMap = new short[0, 0];
            this.headerLoaded = false;
        }

        /// <summary>
        /// The boolean result of LoadFromReader is not kept here, so fields set before a failing
        /// step stay set.
        /// </summary>
        internal dcCollection(System.IO.BinaryReader reader)
        {
            this.headerLoaded = false;
            LoadFromReader(reader);
        }
        #endregion

        #region abstract Methods
        /// <summary>
        /// IsBonusGroup uses this to treat every group as a bonus group.
        /// </summary>
        internal abstract bool IsDc3Group();
        internal abstract bool Load();
        internal abstract void Save();
        #endregion

        #region Methods
        internal void SetLeaderboardEntry(dcLeaderboard.LeaderboardCollectionEntry leaderboardEntry)
        {
            this.leaderboardEntry = leaderboardEntry;
        }


        protected void LoadHeaderFromReader(System.IO.BinaryReader myReader)
        {
            if (!headerLoaded)
            {
                // The GUID is stored as its string form, the same text SaveToWriter writes.
                fID = new Guid(myReader.ReadString());
                fNameE = dcHelper.CheckString(myReader.ReadString(), 64);
                fNameD = dcHelper.CheckString(myReader.ReadString(), 64);

                fTitleMap = new short[0, 0];
                // The stream stores the highest index, not the size, so adding 1 gives the count:
                // a stored 19 gives 20 columns and a stored -1 gives 0. The result goes through
                // dcHelper.CheckInt with the bounds -1 and 31.
                int width = dcHelper.CheckInt(myReader.ReadInt32() + 1, -1, 31);
                int height = dcHelper.CheckInt(myReader.ReadInt32() + 1, -1, 31);
                fTitleMap = new short[width, height];

                // Cells are read row by row with the column index first, which is the order
                // SaveToWriter writes them in.
                for (int row = 0; row < height; row++)
                {
                    for (int i = 0; i < width; i++)
                    {
                        fTitleMap[i, row] = dcHelper.CorrectBlock(myReader.ReadInt16(), dcBlock.Block.ySTITLE);
                    }
                }
                headerLoaded = true;

            } else
            {
                // Reads and discards the same header fields so the stream ends up at the group
                // hashes. Here the sizes are used as read, without CheckInt.
                myReader.ReadString();
                myReader.ReadString();
                myReader.ReadString();

                int width1 = myReader.ReadInt32() + 1;
                int height1 = myReader.ReadInt32() + 1;

                for (int row = 0; row < height1; row++)
                {
                    for (int i = 0; i < width1; i++)
                    {
                        myReader.ReadInt16();
                    }
                }

            }
        }

        /// <summary>
        /// The two hash strings sit in the stream before the group data, so both are read first and
        /// checked only after each group has loaded. CheckLevels runs on the bonus group only after
        /// both groups have passed.
        /// </summary>
        protected bool LoadFromReader(System.IO.BinaryReader myReader)
        {
            LoadHeaderFromReader(myReader);

            string sMainGrpHash = myReader.ReadString();
            string sBonusGrpHash = myReader.ReadString();
            dcLevelgroup.LoadLevelGroupError error;

            fMainGrp = new dcLevelgroup(this, myReader, out error);
            if (error != dcLevelgroup.LoadLevelGroupError.lvgOK)
            {
                return false;
            }
            // The hash recomputed from the loaded group must equal the stored one.
            if (sMainGrpHash != fMainGrp.GetHash())
            {
                return false;
            }
            fBonusGrp = new dcLevelgroup(this, myReader, out error);
            if (error != dcLevelgroup.LoadLevelGroupError.lvgOK)
            {
                return false;
            }
            if (sBonusGrpHash != fBonusGrp.GetHash())
            {
                return false;
            }
            fBonusGrp.CheckLevels();
            return true;
        }

        internal override void SaveToWriter(System.IO.BinaryWriter myWriter)
        {
            myWriter.Write(fID.ToString());
            myWriter.Write(fNameE);
            myWriter.Write(fNameD);

            // GetUpperBound returns the highest index, so a 20x12 map writes 19 and 11, and an
            // empty 0x0 map writes -1 and -1 and no cells, which loads back as 0x0.
            int mapWidth = fTitleMap.GetUpperBound(0);  // Hole größten Index für X-Dimension
            int mapHeight = fTitleMap.GetUpperBound(1); // Hole größten Index für Y-Dimension

            myWriter.Write(mapWidth); 
            myWriter.Write(mapHeight);

            for (int row = 0; row <= mapHeight; row++)
            {
                for (int i = 0; i <= mapWidth; i++)
                {
                    myWriter.Write(fTitleMap[i, row]);
                }
            }

            // The hashes go before the group data because LoadFromReader reads them in that order.
            myWriter.Write(fMainGrp.GetHash());
            myWriter.Write(fBonusGrp.GetHash());

            fMainGrp.SaveToWriter(myWriter);
            fBonusGrp.SaveToWriter(myWriter);
        }


        /// <summary>
        /// Searches the entries for this GUID's string and loads from the first match only; if no
        /// entry matches, no progress is loaded.
        /// </summary>
        internal void LoadProgress(Collections config)
        {
            for (int i = 0; i < config.Collection.Length; i++)
            {
                if (string.Compare(fID.ToString(), config.Collection[i].guid) == 0)
                {
                   LoadProgress(config.Collection[i]);
                   return;
                }
            }            
        }

        internal void LoadProgress(CollectionsCollection config)
        {
            // The two empty entries are stored back into the config, so a later SaveProgress on it
            // finds indexes 0 and 1.
            if (config.Levelgroups == null)
            {
                // Create empty progress config. This may happen after an update.
                config.Levelgroups = new CollectionsCollectionLevelgroup[2];
                config.Levelgroups[0] = new CollectionsCollectionLevelgroup();
                config.Levelgroups[1] = new CollectionsCollectionLevelgroup();
            }
            fMainGrp.LoadProgress(config.Levelgroups[0]);
            fBonusGrp.LoadProgress(config.Levelgroups[1]);
        }


        internal void SaveProgress(Collections config)
        {
            for (int i = 0; i < config.Collection.Length; i++)
            {
                if (fID.ToString() == config.Collection[i].guid)
                {
                    SaveProgress(config.Collection[i]);
                    return;
                }
            }
        }

        /// <summary>
        /// Unlike LoadProgress, this does not create Levelgroups; it expects entries at indexes 0
        /// and 1 to exist already.
        /// </summary>
        internal void SaveProgress(CollectionsCollection config)
        {
            fMainGrp.SaveProgress(config.Levelgroups[0]);
            fBonusGrp.SaveProgress(config.Levelgroups[1]);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns 0 while either group is null. YingYangCount and StarsWon below have no such
        /// check, and YingYangCount counts the main group only.
        /// </summary>
        internal int TotalScore
        {
            get {
                if (fMainGrp != null && fBonusGrp != null)
                {
                    return fMainGrp.TotalScore + fBonusGrp.TotalScore;
                }
                return 0;
            }
        }

        internal int YingYangCount
        {
            get { return fMainGrp.YingYangCount; }
        }

        internal int StarsWon
        {
            get { return fMainGrp.StarsWon + fBonusGrp.StarsWon; }
        }



        /// <summary>
        /// Only the main group's count decides the size: 40 levels give medium, while 30 give
        /// unknown.
        /// </summary>
        internal ColSize CollectionSize
        {
            get { 
                if (MainGroup != null)
                {
                    if (MainGroup.Count == MainLevelCountS) {return ColSize.small; }
                    if (MainGroup.Count == MainLevelCountM) {return ColSize.medium; }
                    if (MainGroup.Count == MainLevelCountL) {return ColSize.large; }
                    if (MainGroup.Count == MainLevelCountXL) {return ColSize.veryLarge; }
                }
                return ColSize.unknown;
            }
        }

        /// <summary>
        /// A value of -1 means no leaderboard entry has been set.
        /// </summary>
        internal int LeaderboardRank
        {
            get { 
                if (leaderboardEntry != null)
				{
                    return leaderboardEntry.currentUserRank;
				} else
				{
                    return -1;
				}
            }
        }

        internal int LeaderboardScore
        {
            get { 
                if (leaderboardEntry != null)
                {
                    return leaderboardEntry.currentUserScore;
                } else
                {
                    return -1;
                }
            }
        }

        internal int LeaderboardHighScore
        {
            get { 
                if (leaderboardEntry != null)
                {
                    return leaderboardEntry.TopHighscore;
                } else
                {
                    return -1;
                }
            }
        }


        internal string LeaderboardHighscoreName
        {
            get { 
                if (leaderboardEntry != null)
                {
                    return leaderboardEntry.TopName;
                } else
                {
                    return string.Empty;
                }
            }
        }

		internal int LeaderboardCount
		{
			get
			{
                if (leaderboardEntry != null)
                {
                    return leaderboardEntry.count;
                }
                else
                {
                    return 0;
                }
            }
		}

		/// <summary>
		/// Returns the entry's own list, or null when no entry is set.
		/// </summary>
		internal System.Collections.Generic.List<dcLeaderboard.LeaderboardScore> GetLeaderboardHighscore()
		{
            if (leaderboardEntry != null)
            {
                return leaderboardEntry.highscore;
            }
            else
            {
                return null;
            }
        }

        internal dcLeaderboard.LeaderboardError LeaderboardError
		{
			get
			{
                if (leaderboardEntry != null)
                {
                    return leaderboardEntry.error;
                } else
				{
                    return dcLeaderboard.LeaderboardError.none;
				}
            }
		}


        /// <summary>
        /// Compares by reference, so only this collection's own bonus group object matches, unless
        /// IsDc3Group returns true.
        /// </summary>
        internal bool IsBonusGroup(dcLevelgroup group)
        {
            return (group == this.fBonusGrp) || IsDc3Group();
        }

        internal dcLevelgroup MainGroup { get { return fMainGrp; } }
        internal dcLevelgroup BonusGroup {get { return fBonusGrp; }}
        internal short[,] TitleMap { get {return fTitleMap; }}
        /// <summary>
        /// Replaces the map with a new array whose cells are all zero; the old cells are not copied
        /// over.
        /// </summary>
        internal void ResizeTitleMap(int width, int height)
        {
            fTitleMap = new short[width, height];
        }


        internal Guid ID { get {return fID; } }
        /// <summary>
        /// Loaded names are passed through CheckString with a limit of 64, but these setters store
        /// the value unchanged.
        /// </summary>
        internal string NameE { get { return fNameE; } set { fNameE = value; } }
        internal string NameD { get { return fNameD; } set { fNameD = value; } }
        /// <summary>
        /// Both difficulty strings read the main group's fDifficulty, so they need fMainGrp to be
        /// set.
        /// </summary>
        internal string DifficultyE {get { return dcLevelgroup.Difficulty.ToStringE(this.fMainGrp.fDifficulty);}}
		internal string DifficultyD { get { return dcLevelgroup.Difficulty.ToStringD(this.fMainGrp.fDifficulty); } }
		#endregion
	}
}
