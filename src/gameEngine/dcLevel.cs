using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// A level of a group: its map, its settings (scores, times, gems needed, star limits, the
    /// players' starts, an achievement or none), the player's progress on it and what the
    /// leaderboard noted for it. The map is saved through dcMap, the settings after it.
    /// </summary>
    class dcLevel : dcHashItem
    {
        internal enum tLevelStatus { lvlOk, lvlError }

        protected dcLevelgroup fOwner;
        protected dcMap fMap;
        protected tLevelStatus fLevelStatus;
        protected List<dcLevelError> fErrors;

        internal bool HasChanged;

        // The players' start cells; -1 for none.
        internal int Start1X;
        internal int Start1Y;
        internal int Start2X;
        internal int Start2Y;

        internal int Emeralds;
        internal int Time;
        internal int ExtraTime;
        internal int ShieldTime;
        internal int WallTime;
        internal int WheelTimeMax;
        internal int TimeWheelTimeMax;
        internal int LightTimeMax;
        internal int TurnCooldownTimeMax;
        internal int Amoeba1Time;
        internal int Amoeba2Time;
        internal int GrassTime;

        internal int EmeraldScore;
        internal int RubyScore;
        internal int DiamondScore;
        internal int PearlScore;
        internal int CrystalScore;
        internal int NutScore;
        internal int RobotScore;
        internal int EaterScore;
        internal int BugScore;
        internal int ShipScore;
        internal int SlimeScore;
        internal int DynamitScore;
        internal int HammerScore;
        internal int KeyScore;
        internal int RestTimeScore;

        /// <summary>
        /// The highscores that earn the second and the third star.
        /// </summary>
        internal int Stars2;
        internal int Stars3;

        internal dcAchievement Achievement;

        // Progress (progress.xml)
        internal int Won;
        internal int Played;
        internal int Highscore;
        internal bool Skipped;
        internal bool YingYangCollected;
        internal bool AchievementComplete;
        internal bool FullStarsComplete;

        // Set by the leaderboard
        internal bool newHighscore;
        internal bool newAchievement;
        internal bool newYingYang;
        internal bool newFullStars;
        internal dcLeaderboard.LeaderboardCollectionEntry highscoreEntry;

        /// <summary>
        /// A new level has a 10 by 10 empty map and no player start; owner may be null (a level
        /// outside any group, as a quick save holds).
        /// </summary>
        internal dcLevel(dcLevelgroup owner)
        {
            fOwner = owner;
            fMap = new dcMap();
            fErrors = new List<dcLevelError>();
            fLevelStatus = tLevelStatus.lvlOk;
            Start1X = -1;
            Start1Y = -1;
            Start2X = -1;
            Start2Y = -1;
        }

        internal dcLevelgroup Owner { get { return fOwner; } }
        internal dcMap Map { get { return fMap; } }
        internal int Width { get { return fMap.Map.fMapWidthPlus; } }
        internal int Height { get { return fMap.Map.fMapHeightPlus; } }

        /// <summary>
        /// The index in the owner group; -1 without one.
        /// </summary>
        internal int LevelIndex { get { return fOwner == null ? -1 : fOwner.LevelIndex(this); } }

        /// <summary>
        /// lvlOk until CheckLevel finds an error.
        /// </summary>
        internal tLevelStatus LevelStatus { get { return fLevelStatus; } }
        internal bool IsOk { get { return fLevelStatus == tLevelStatus.lvlOk; } }
        internal List<dcLevelError> Errors { get { return fErrors; } }

        /// <summary>
        /// Stars for the best result: none before a win or a score, one for a win, two and three
        /// from the highscores Stars2 and Stars3 on.
        /// </summary>
        internal int StarsWon
        {
            get
            {
                if (Won == 0 && Highscore <= 0)
                    return 0;
                return StarsFor(Highscore);
            }
        }

        /// <summary>
        /// Stars for a won game's score: one for the win, two and three from Stars2 and Stars3 on.
        /// </summary>
        internal int StarsFor(int score)
        {
            if (score >= Stars3)
                return 3;
            if (score >= Stars2)
                return 2;
            return 1;
        }

        internal bool Has3Stars { get { return StarsWon == 3; } }

        /// <summary>
        /// Hands the level's settings to its map, which a game copies (dcMap.Assign) before it
        /// starts.
        /// </summary>
        internal void InitMap()
        {
            fMap.Emeralds = Emeralds;
            fMap.Time = Time;
            fMap.ExtraTime = ExtraTime;
            fMap.ShieldTime = ShieldTime;
            fMap.WallTime = WallTime;
            fMap.WheelTimeMax = WheelTimeMax;
            fMap.TimeWheelTimeMax = TimeWheelTimeMax;
            fMap.LightTimeMax = LightTimeMax;
            fMap.TurnCooldownTimeMax = TurnCooldownTimeMax;
            fMap.Amoeba1Time = Amoeba1Time;
            fMap.Amoeba2Time = Amoeba2Time;
            fMap.GrassTime = GrassTime;
            fMap.EmeraldScore = EmeraldScore;
            fMap.RubyScore = RubyScore;
            fMap.DiamondScore = DiamondScore;
            fMap.PearlScore = PearlScore;
            fMap.CrystalScore = CrystalScore;
            fMap.NutScore = NutScore;
            fMap.RobotScore = RobotScore;
            fMap.EaterScore = EaterScore;
            fMap.BugScore = BugScore;
            fMap.ShipScore = ShipScore;
            fMap.SlimeScore = SlimeScore;
            fMap.DynamitScore = DynamitScore;
            fMap.HammerScore = HammerScore;
            fMap.KeyScore = KeyScore;
            fMap.RestTimeScore = RestTimeScore;
        }

        /// <summary>
        /// Gives the earth, mine and grass cells of the area the edges that their neighbours call
        /// for.
        /// </summary>
        internal void CheckEarthArea(int x, int y, int width, int height)
        {
            for (int j = y; j < y + height; j++)
                for (int i = x; i < x + width; i++)
                    fMap.CheckEarth(i, j);
        }

        /// <summary>
        /// Looks for what makes the level unplayable: a player start off the map, a second start
        /// off the map or on the first, no exit, more than one yin-yang, a teleporter without its
        /// one partner. Errors lists them; LevelStatus is lvlError when there is any.
        /// </summary>
        internal void CheckLevel()
        {
            fErrors.Clear();
            tMap map = fMap.Map;
            if (!map.IsInMap(Start1X, Start1Y))
                AddError(dcLevelError.tLevelError.Start1Error);
            if ((Start2X > -1 || Start2Y > -1) && (!map.IsInMap(Start2X, Start2Y) || (Start2X == Start1X && Start2Y == Start1Y)))
                AddError(dcLevelError.tLevelError.Start2Error);

            int exits = 0;
            int yingYangs = 0;
            int[] teleporters = new int[dcConsts.TeleportMax];
            for (int y = 0; y <= map.fMapHeight; y++)
            {
                for (int x = 0; x <= map.fMapWidth; x++)
                {
                    short block = map.fMap[x, y];
                    if ((block >= dcConsts.ExitOpen && block <= dcConsts.SteelExitClosed) || block == dcConsts.WallExit || block == dcConsts.WallExitOpen)
                        exits++;
                    else if (block == dcConsts.YingYang)
                        yingYangs++;
                    else if (block >= dcConsts.Teleportr && block < dcConsts.Teleportr + dcConsts.TeleportMax)
                        teleporters[block - dcConsts.Teleportr]++;
                }
            }
            if (exits == 0)
                AddError(dcLevelError.tLevelError.ExitError);
            if (yingYangs > 1)
                AddError(dcLevelError.tLevelError.YinYangError);
            // The teleporter errors follow the order of the teleporter objects.
            for (int i = 0; i < teleporters.Length; i++)
                if (teleporters[i] != 0 && teleporters[i] != 2)
                    AddError(dcLevelError.tLevelError.TelerError + i);

            fLevelStatus = fErrors.Count == 0 ? tLevelStatus.lvlOk : tLevelStatus.lvlError;
        }

        private void AddError(dcLevelError.tLevelError typ)
        {
            dcLevelError error = new dcLevelError();
            error.typ = typ;
            fErrors.Add(error);
        }

        /// <summary>
        /// True when both levels save the same: the same map and the same settings.
        /// </summary>
        internal bool Compare(dcLevel other)
        {
            return GetBytes().SequenceEqual(other.GetBytes());
        }

        /// <summary>
        /// Layout: the map (dcMap.SaveToWriter), the four start coordinates (Int16), the times and
        /// scores (Int32, in the order below), Stars2, Stars3, then a flag for an achievement and
        /// the achievement. LoadFromReader reads the same order.
        /// </summary>
        internal override void SaveToWriter(BinaryWriter myWriter)
        {
            fMap.SaveToWriter(myWriter);
            myWriter.Write((short)Start1X);
            myWriter.Write((short)Start1Y);
            myWriter.Write((short)Start2X);
            myWriter.Write((short)Start2Y);
            foreach (int value in new int[] { Emeralds, Time, ExtraTime, ShieldTime, WallTime, WheelTimeMax, TimeWheelTimeMax, LightTimeMax, TurnCooldownTimeMax, Amoeba1Time, Amoeba2Time, GrassTime,
                EmeraldScore, RubyScore, DiamondScore, PearlScore, CrystalScore, NutScore, RobotScore, EaterScore, BugScore, ShipScore, SlimeScore, DynamitScore, HammerScore, KeyScore, RestTimeScore,
                Stars2, Stars3 })
            {
                myWriter.Write(value);
            }
            myWriter.Write(Achievement != null);
            if (Achievement != null)
                Achievement.SaveToWriter(myWriter);
        }

        internal void LoadFromReader(BinaryReader myReader)
        {
            fMap.LoadFromReader(myReader);
            Start1X = myReader.ReadInt16();
            Start1Y = myReader.ReadInt16();
            Start2X = myReader.ReadInt16();
            Start2Y = myReader.ReadInt16();
            Emeralds = myReader.ReadInt32();
            Time = myReader.ReadInt32();
            ExtraTime = myReader.ReadInt32();
            ShieldTime = myReader.ReadInt32();
            WallTime = myReader.ReadInt32();
            WheelTimeMax = myReader.ReadInt32();
            TimeWheelTimeMax = myReader.ReadInt32();
            LightTimeMax = myReader.ReadInt32();
            TurnCooldownTimeMax = myReader.ReadInt32();
            Amoeba1Time = myReader.ReadInt32();
            Amoeba2Time = myReader.ReadInt32();
            GrassTime = myReader.ReadInt32();
            EmeraldScore = myReader.ReadInt32();
            RubyScore = myReader.ReadInt32();
            DiamondScore = myReader.ReadInt32();
            PearlScore = myReader.ReadInt32();
            CrystalScore = myReader.ReadInt32();
            NutScore = myReader.ReadInt32();
            RobotScore = myReader.ReadInt32();
            EaterScore = myReader.ReadInt32();
            BugScore = myReader.ReadInt32();
            ShipScore = myReader.ReadInt32();
            SlimeScore = myReader.ReadInt32();
            DynamitScore = myReader.ReadInt32();
            HammerScore = myReader.ReadInt32();
            KeyScore = myReader.ReadInt32();
            RestTimeScore = myReader.ReadInt32();
            Stars2 = myReader.ReadInt32();
            Stars3 = myReader.ReadInt32();
            Achievement = myReader.ReadBoolean() ? new dcAchievement(myReader) : null;
            InitMap();
            HasChanged = false;
        }

        internal void LoadProgress(CollectionsCollectionLevelgroupLevel config)
        {
            AchievementComplete = config.AchievementComplete;
            FullStarsComplete = config.FullStarsComplete;
            YingYangCollected = config.YingYangCollected;
            Skipped = config.Skipped;
            Highscore = config.Highscore;
            Played = config.Played;
            Won = config.Won;
        }

        /// <summary>
        /// A missing entry (null) is left out.
        /// </summary>
        internal void SaveProgress(CollectionsCollectionLevelgroupLevel config)
        {
            if (config == null)
                return;
            config.AchievementComplete = AchievementComplete;
            config.FullStarsComplete = FullStarsComplete;
            config.YingYangCollected = YingYangCollected;
            config.Skipped = Skipped;
            config.Highscore = Highscore;
            config.Played = Played;
            config.Won = Won;
        }
    }
}
