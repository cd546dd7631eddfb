/*
 * Abstract leaderboard client for the game: subclasses supply the remote calls, account storage
 * and local saving through the abstract members, and this base class holds the shared logic that
 * merges local level results with the data coming back. Requests are void methods; their results
 * come back later as EventArgs subclasses through the delegate fields, each carrying a
 * LeaderboardError. The Sync, Refresh and Update methods take those args and merge them into
 * levels, groups and cached collection entries. Collections are keyed by GUID locally but by small
 * integer ids in requests, and Guid2Int and Int2Guid convert between the two through a lazily
 * filled cache. The usual order is Login, then InitAfterAuthenticate, then LevelWon or LevelLost
 * after each game, each of which updates local state, queues uploads and calls SaveProgress.
 */
using System;

using System.Collections.Generic;

using Microsoft.Xna.Framework;

using System.Collections.Concurrent;

namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// Base class whose abstract members perform the actual requests and storage, while the
    /// concrete members below decide what to request and how to reconcile the results with local
    /// level data.
    /// </summary>
    internal abstract class dcLeaderboard
    {

        #region Constants
        // Use Guid2Int to find the Id a GUID used in game.
        internal const string regGrp_starter = "e767af32-c419-4671-9078-af245db628a9"; // Starter pack
        /// <summary>
        /// The regGrp GUID strings must stay lowercase and hyphenated, because Guid2Int matches
        /// them against Guid.ToString(), which produces exactly that format; an uppercase or braced
        /// constant would never match and would map to -1.
        /// </summary>
        internal const string regGrp_mini = "516e644c-dec1-47ee-856e-f193f25ac705"; // Mini pack
        internal const string regGrp_advanced = "6cd6d326-b240-4bf7-8840-e0f6fc0c598c"; // Fun pack
        internal const string regGrp_team_starter = "ff0b8e1b-2160-4457-b3ff-3fece0cdefda"; // True team starter pack
        internal const string regGrp_team_advanced = "9d531939-2c50-41c1-abbf-40d20caaccba"; // True team advanced pack
        internal const string regGrp_emeraldCaves = "310c3b13-6c8c-42b9-ba11-464e7edd17ee"; // Emerald Caves (not finished)
        internal const string regGrp_diamondMines = "9ebd414d-1aab-4ec3-a7c5-9d8c4b5ee660"; // Diamond Mines (not finished)
        /// <summary>
        /// Hash strings paired one-to-one with the registered pack GUIDs above; nothing in this
        /// class reads them.
        /// </summary>
        internal const string hash_starter = "07-33-3B-51-EB-46-8F-16-90-42-D1-2A-5A-F0-D1-C0";
        internal const string hash_mini = "99-A9-DE-22-12-45-69-CF-4F-BD-39-5A-E5-3B-C6-AD";
        internal const string hash_advanced = "80-EB-29-5B-E2-76-85-45-D7-F9-F7-C2-6E-05-91-E6";
        internal const string hash_team_starter = "8A-EF-C5-8A-03-7F-34-CD-D5-FD-18-82-AF-F8-A1-91";
        internal const string hash_team_advanced = "E4-D5-6A-6F-39-70-05-F9-71-3B-C7-6A-A8-B5-1D-F6";
        internal const string hash_emeraldCaves = "86-20-66-34-56-A2-8D-4E-0A-7F-90-AD-F6-DA-B2-0D";
        internal const string hash_diamondMines = "02-F8-CB-6B-A5-EF-1A-0F-26-B3-B2-A9-0F-C9-64-81";
        /// <summary>
        /// Equals the first workshop id that Guid2Int hands out (100); registered packs use 1 to 7,
        /// which stay below this value.
        /// </summary>
        internal const int wkrGrp = 100; // Abbruch für die Nutzerlevels (first grp)
        /// <summary>
        /// Workshop GUIDs that Guid2Int maps to ids 100 to 109, 200 to 202, 210 and 220 to 223;
        /// Int2Guid can only turn those ids back into GUIDs once Guid2Int has cached them.
        /// </summary>
        internal const string wrkGrp_dc3minis = "8d8d9b09-ba6c-4afe-b8cc-d5a697d1d777"; // DC3 minis
        internal const string wrkGrp_dc2classic = "4d2e676b-459b-48c1-a7d3-cf6ebe8b7c3b"; // DC2 classic
        internal const string wrkGrp_smallEasy = "b244cc0d-fbf7-462d-9ae3-30f26e5d4d1c"; // Small and easy
        internal const string wrkGrp_boulderDash = "095c26a3-c795-40d1-9f8d-f491de710392"; // Boulder Dash
        internal const string wrkGrp_insanity = "e5935460-3e0a-4d26-a7cb-eb36092d3559"; // Insanity
        internal const string wrkGrp_aztecJoolSingle = "245eecb5-81a3-421c-ab6e-f828063b3535"; // Jooles Revenge
        internal const string wrkGrp_aztecJoolTeam = "db4403ef-7eaa-45cb-8703-175b140cfcb7"; // Jooles Revenge Team
        internal const string wrkGrp_aztecMiniSingle = "f624e9bb-ea02-4974-abdc-03fc7b3c5744"; // Aztec mini 1P
        internal const string wrkGrp_aztecMiniTeam = "3510b14a-e05b-4c7e-8974-e2d6118e27c9"; // Aztec mini 2P
        internal const string wrkGrp_aztecTrueTeam = "8baed1d3-9f6a-4d26-a75b-dfcbe4f21bfd"; // True Team
        internal const string wrkGrp_em1 = "934f6159-f677-42cd-9dea-8c2f3121d2b9"; // Emerald Caves
        internal const string wrkGrp_em2 = "3c8751b3-9af4-426d-8ba3-30bb3e58d026"; // The Ancient Labyrinth
        internal const string wrkGrp_em3 = "a7198890-036d-4b7d-a319-32ccaa699f83"; // Timeless
        internal const string wrkGrp_jewels1_sp = "20a6c540-1eb4-4cac-b9ad-3b7d985b6114"; // Fruits & Flowers SP
        internal const string wrkGrp_jewels1_tw = "58bbf55a-3d3a-432b-8152-a6104142ecf6"; // Fruits & Flowers TW
        internal const string wrkGrp_jewels2_sp = "f3527ea8-b1cc-42a4-a101-d9547e341d7c"; // Precious Stones SP
        internal const string wrkGrp_jewels2_tw = "41b9292b-cba1-4586-be01-04bd3d9adf4e"; // Precious Stones TW
        internal const string wrkGrp_noxon1 = "2a6fb8d6-3afa-457f-bddd-d2b46ef68756"; // Noxxon's Experiments
        internal const string pwSalt = "PW_SALT_PLACEHOLDER";
        #endregion


        /// <summary>
        /// Result codes carried by every event args object; none is the starting state of a fresh
        /// LeaderboardCollectionEntry, and ok marks success, which the Sync and Refresh methods
        /// check before they touch local data.
        /// </summary>
        internal enum LeaderboardError
        {
            none,
            ok,
            CouldNotConnect,
            CouldNotAuthenticate,
            AuthenticationCancelled,
            IDnotFound,
            PWwrong,
            NoScoreFound,
            NoProgressFound,
            AlreadyExists,
            UserNotFound,
            FriendNotFound
        }
        /// <summary>
        /// Platform of a score entry, stored inside LeaderboardScore as a one-letter code through
        /// Type2Id and Id2Type.
        /// </summary>
        internal enum OsType { WindowsDesktop, WindowsMobile, iOs, Android }
        internal enum LogType { SeeText, Login, md5Error, levelSkip, extrasUsed }


        /// <summary>
        /// Icon ids as stored in scores and friends; the trailing comments give each member's
        /// integer value, which Int2Icon relies on when casting.
        /// </summary>
        internal enum IconType
        {
            Player1, Player2, //0, 1

            Boulder, Emerald, Ruby, Diamond, Pearl, Crystal, Nut, //2 - 8

            Bomb, Megabomb, Mine, Dynamite, Hammer, RemoteBomb, //9 - 14

            Chest, Wall, MagicWall, Steel, MagicSteel, //15 - 19
            RedKey, RedGate, YellowKey, YellowGate, BlueKey, BlueGate, GreenKey, GreenGate, //20 - 27
            WhiteKey, WhiteGate, SecretGate, //28 - 30

            Eater, Robot, Wheel, //31 - 33
            GreenDrop1, GreenDrop2, //34 - 35
            Bug, Ship, Mole, //36 - 38

            Exit, Earth, YingYang, //39 - 41

            Empty, Empty2 //42 43
        }
        /// <summary>
        /// Highest valid icon number, equal to the value of Empty2; Int2Icon accepts only 0 to this
        /// value.
        /// </summary>
        internal const int maxIcon = 43;

        internal OsType currentOs;
        internal string currentCountry;
        static internal bool submitExtrasRunning = false;
        /// <summary>
        /// Casts an integer to an icon when it lies in 0 to maxIcon and otherwise falls back to
        /// Empty, so 44 or -1 both yield Empty (42) instead of an undefined enum value.
        /// </summary>
        internal static dcLeaderboard.IconType Int2Icon(int icon)
        {
            if ((icon >= 0) && (icon <= dcLeaderboard.maxIcon))
            {
                dcLeaderboard.IconType res = (dcLeaderboard.IconType)icon;
                return res;
            }
            else
            {
                return IconType.Empty;
            }
        }


        internal abstract string GetUserGuid();
        internal abstract void SetUserGuid(string value);

        internal abstract int GetUserId();
        internal abstract void SetUserId(int value);

        /// <summary>
        /// One leaderboard row. The platform is kept as a one-letter code and converted on each
        /// Device access; the user id, country, date and icon can only be set through the
        /// constructor.
        /// </summary>
        internal struct LeaderboardScore
        {
            private int score;
            private readonly int userID;
            private string name;
            private readonly string country;
            private string osType;
            private readonly string date;
            private readonly int icon;
            private int rank;
            private ulong steamId;


            /// <summary>
            /// Encodes a platform as one letter; the "?" branch is reached only for values outside
            /// the four defined members.
            /// </summary>
            public static string Type2Id(OsType type)
            {
                switch (type)
                {
                    case OsType.Android:
                        return "a";
                    case OsType.iOs:
                        return "i";
                    case OsType.WindowsMobile:
                        return "m";
                    case OsType.WindowsDesktop:
                        return "d";
                    default:
                        return "?";
                }
            }


            /// <summary>
            /// Decodes the one-letter platform code; any unknown code, including "d" and "?", comes
            /// back as WindowsDesktop, so the round trip through "?" does not preserve an
            /// out-of-range value.
            /// </summary>
            public static OsType Id2Type(string id)
            {
                switch (id)
                {
                    case "a":
                        return OsType.Android;
                    case "i":
                        return OsType.iOs;
                    case "m":
                        return OsType.WindowsMobile;
                    default:
                        return OsType.WindowsDesktop;
                }
            }


            public int Score
            {
                get { return score; }
                set { if (value != score) { score = value; } }
            }

            public OsType Device
            {
                get { return Id2Type(osType); }
                // Compares against the decoded current platform, so the code is re-encoded only
                // when the platform actually changes.
                set { if (value != Device) { osType = Type2Id(value); } }
            }

            public string Name
            {
                get { return name; }
                set { if (value != name) { name = value; } }
            }
            public int UserID
            {
                get { return this.userID; }
            }
            public int Icon
            {
                get { return icon; }
            }
            public int Rank
            {
                get { return rank; }
                set { rank = value; }
            }
            public ulong SteamId
            {
                get { return steamId; }
                set { steamId = value; }
            }


            /// <summary>
            /// Shorter form that leaves rank and the ulong id at 0.
            /// </summary>
            public LeaderboardScore(int score, OsType type, string country, string name, int userID, string date, int icon)
                : this(score, type, country, name, userID, date, icon, 0, 0) { }


            public LeaderboardScore(int score, OsType type, string country, string name, int userID, string date, int icon, int rank, ulong steamId)
            {
                this.userID = userID;
                this.score = score;
                this.osType = Type2Id(type);
                this.country = country;
                this.name = name;
                this.date = date;
                this.icon = icon;
                this.rank = rank;
                this.steamId = steamId;
            }
        }
        /// <summary>
        /// Account details that Login checks to choose between email login, GUID login and creating
        /// a new user.
        /// </summary>
        internal abstract string GetName();
        internal abstract string GetEmail();
        internal abstract string GetPwHash();

        internal abstract void AuthenticateGuid();
        internal abstract void AuthenticateEmail();
        internal abstract void NewUser();

        internal abstract void SetName(string newName, int newIcon);
        internal abstract void SetEmail(string newEmail, string newPw);

        /// <summary>
        /// Get methods issue requests whose results come back through the delegates; each Clear
        /// method, paired with the Get method of the same shape, is run first by the Invalidate
        /// wrappers below.
        /// </summary>
        internal abstract void GetScoreFull(Guid collectionId, bool global);
        internal abstract void ClearScoreFull(Guid collectionId, bool global);

        internal abstract void GetScoreLvl(Guid collectionId, int groupId, int levelId, bool global);
        internal abstract void ClearScoreLvl(Guid collectionId, int groupId, int levelId, bool global);

        /// <summary>
        /// from and count select a slice of the list, and getCount asks for the total entry count
        /// as well, which comes back in LeaderboardScoreListEventArgs.count.
        /// </summary>
        internal abstract void GetScoreFullList(Guid collectionId, int from, int count, bool getCount, bool global);
        internal abstract void ClearScoreFullList(Guid collectionId, int from, int count, bool getCount, bool global);

        internal abstract void GetScoreLvlList(Guid collectionId, int groupId, int levelId, int from, int count, bool getCount, bool global);
        internal abstract void ClearScoreLvlList(Guid collectionId, int groupId, int levelId, int from, int count, bool getCount, bool global);

        internal abstract void GetScoreLvlAll(Guid collectionId, int groupId);

        /// <summary>
        /// won is true when LevelWon reports a real win and false when a sync method re-sends a
        /// local score that is higher than the remote one.
        /// </summary>
        internal abstract void SetScoreLvl(Guid collectionId, int groupId, int levelId, int score, bool yingYang, bool achievement, bool fullStars, int collectionScore, bool won);
        internal abstract void SetYingYangAchievement(Guid collectionId, int groupId, int levelId, bool yingYang, bool achievement, bool fullStars);

        internal abstract void GetProgress(Guid collectionId, int groupId);
        internal abstract void GetProgressList();
        internal abstract void SetProgress(Guid collectionId, int groupId, int levelProgress);

        internal abstract void GetExtraCount();
        internal abstract void SetExtraCount(int delta);
        internal abstract void UpdateExtraCount();

        internal abstract void GetFriendsList();
        internal abstract void GetFriendsOfferList();
        internal abstract void GetFriendsOfferCount();
        internal abstract void AddFriend(int friendId);
        internal abstract void RemoveFriend(int friendId);
        internal abstract void ChangeFriendName(int friendId, string newName);
        internal abstract void SearchFriends(string search);

        internal abstract void Log(LogType logType, string logText, DateTime logDate, int id);

        internal abstract void Init();
        internal abstract string GetPwHash(string pw);

        /// <summary>
        /// Pending extras are extras earned locally but not yet confirmed remotely; LevelWon raises
        /// the count and SyncPendingExtras lowers it by the confirmed delta.
        /// </summary>
        protected abstract void AlterPendingExtras(int delta);
        protected abstract int GetPendingExtras();
        protected abstract int GetExtras();
        protected abstract void SetExtras(int value);


        #region Local data
        protected abstract void SaveProgress();
        #endregion



        #region NoSQL

        #region Converter part 1 - Guid to noSQL.ID and back
        /// <summary>
        /// Cache of GUID string to integer id, created on first use by either converter; a
        /// ConcurrentDictionary so that lookups and TryAdd can run from more than one thread.
        /// </summary>
        private ConcurrentDictionary<string, int> guidIds;
        /// <summary>
        /// Converts a collection GUID to its integer id: a cached hit returns at once, otherwise
        /// the fixed switch assigns the id and AddGuid caches it. Unknown GUIDs return -1 and are
        /// not cached, so every call for them runs the switch again.
        /// </summary>
        internal int Guid2Int(Guid groupId)
        {
            if (guidIds == null)
            {
                guidIds = new ConcurrentDictionary<string, int>();
            }

            string guidRec = groupId.ToString();

            if (guidIds.ContainsKey(guidRec))
            {
                int i = guidIds[guidRec];
                return i;
            }
            else
            {
                switch (guidRec)
                {
                    case dcLeaderboard.regGrp_starter:
                        return AddGuid(guidRec, 1);

                    case dcLeaderboard.regGrp_mini:
                        return AddGuid(guidRec, 2);

                    case dcLeaderboard.regGrp_advanced:
                        return AddGuid(guidRec, 3);

                    case dcLeaderboard.regGrp_team_starter:
                        return AddGuid(guidRec, 4);

                    case dcLeaderboard.regGrp_team_advanced:
                        return AddGuid(guidRec, 5);

                    case dcLeaderboard.regGrp_emeraldCaves:
                        return AddGuid(guidRec, 6);

                    case dcLeaderboard.regGrp_diamondMines:
                        return AddGuid(guidRec, 7);

                    case dcLeaderboard.wrkGrp_dc3minis:
                        return AddGuid(guidRec, 100);

                    case dcLeaderboard.wrkGrp_dc2classic:
                        return AddGuid(guidRec, 101);

                    case dcLeaderboard.wrkGrp_smallEasy:
                        return AddGuid(guidRec, 102);

                    case dcLeaderboard.wrkGrp_boulderDash:
                        return AddGuid(guidRec, 103);

                    case dcLeaderboard.wrkGrp_insanity:
                        return AddGuid(guidRec, 104);

                    case dcLeaderboard.wrkGrp_aztecJoolSingle:
                        return AddGuid(guidRec, 105);

                    case dcLeaderboard.wrkGrp_aztecJoolTeam:
                        return AddGuid(guidRec, 106);

                    case dcLeaderboard.wrkGrp_aztecMiniSingle:
                        return AddGuid(guidRec, 107);

                    case dcLeaderboard.wrkGrp_aztecMiniTeam:
                        return AddGuid(guidRec, 108);

                    case dcLeaderboard.wrkGrp_aztecTrueTeam:
                        return AddGuid(guidRec, 109);

                    case dcLeaderboard.wrkGrp_em1:
                        return AddGuid(guidRec, 200);

                    case dcLeaderboard.wrkGrp_em2:
                        return AddGuid(guidRec, 201);

                    case dcLeaderboard.wrkGrp_em3:
                        return AddGuid(guidRec, 202);

                    case dcLeaderboard.wrkGrp_noxon1:
                        return AddGuid(guidRec, 210);

                    case dcLeaderboard.wrkGrp_jewels1_sp:
                        return AddGuid(guidRec, 220);

                    case dcLeaderboard.wrkGrp_jewels1_tw:
                        return AddGuid(guidRec, 221);

                    case dcLeaderboard.wrkGrp_jewels2_sp:
                        return AddGuid(guidRec, 222);

                    case dcLeaderboard.wrkGrp_jewels2_tw:
                        return AddGuid(guidRec, 223);

                    default:
                        return -1;
                }
            }
        }


        /// <summary>
        /// TryAdd ignores a key that another caller has already added, and the id is returned
        /// either way, so a race between two first lookups still gives both the same value.
        /// </summary>
        private int AddGuid(string guid, int id)
        {
            guidIds.TryAdd(guid, id);
            return id;
        }
        /// <summary>
        /// Reverse lookup: scans the cache for an entry with this id, then falls back to the fixed
        /// registered packs 1 to 7, caching the one it finds. Any other id, including workshop ids
        /// not yet seen by Guid2Int, gives Guid.Empty.
        /// </summary>
        internal Guid Int2Guid(int groupId)
        {
            if (guidIds == null)
            {
                guidIds = new ConcurrentDictionary<string, int>();
            }

            // Linear scan by value; the cache holds at most the mapped GUIDs, so its size stays
            // small.
            foreach (KeyValuePair<string, int> keyval in guidIds)
            {
                if (keyval.Value == groupId)
                {
                    return new Guid(keyval.Key);
                }
            }

            switch (groupId)
            {
                case 1:
                    guidIds.TryAdd(dcLeaderboard.regGrp_starter, 1);
                    return new Guid(dcLeaderboard.regGrp_starter);

                case 2:
                    guidIds.TryAdd(dcLeaderboard.regGrp_mini, 2);
                    return new Guid(dcLeaderboard.regGrp_mini);

                case 3:
                    guidIds.TryAdd(dcLeaderboard.regGrp_advanced, 3);
                    return new Guid(dcLeaderboard.regGrp_advanced);

                case 4:
                    guidIds.TryAdd(dcLeaderboard.regGrp_team_starter, 4);
                    return new Guid(dcLeaderboard.regGrp_team_starter);

                case 5:
                    guidIds.TryAdd(dcLeaderboard.regGrp_team_advanced, 5);
                    return new Guid(dcLeaderboard.regGrp_team_advanced);

                case 6:
                    guidIds.TryAdd(dcLeaderboard.regGrp_emeraldCaves, 6);
                    return new Guid(dcLeaderboard.regGrp_emeraldCaves);

                case 7:
                    guidIds.TryAdd(dcLeaderboard.regGrp_diamondMines, 7);
                    return new Guid(dcLeaderboard.regGrp_diamondMines);

                default:
                    return Guid.Empty;
            }
        }
        #endregion


        #region Converter part 2 - LeaderboardCollectionEntry
        /// <summary>
        /// Cached leaderboard state for one collection or one level; -1 in count, currentUserRank
        /// and currentUserScore means the value is not known yet.
        /// </summary>
        internal class LeaderboardCollectionEntry
        {
            public int count;
            public List<LeaderboardScore> highscore;
            public int currentUserRank;
            public int currentUserScore;
            public LeaderboardError error;

            public LeaderboardCollectionEntry()
            {
                this.currentUserRank = -1;
                this.currentUserScore = -1;
                this.count = -1;
                this.error = LeaderboardError.none;
            }

            public int TopHighscore
            {
                get
                {
                    // The null-conditional makes a null list compare as false, so both a missing
                    // and an empty list give -1.
                    if (highscore?.Count > 0)
                    {
                        return highscore[0].Score;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }

            /// <summary>
            /// Name of the first entry, or an empty string when the list is missing or empty.
            /// </summary>
            public string TopName
            {
                get
                {
                    if (highscore?.Count > 0)
                    {
                        return highscore[0].Name;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
        }
        /// <summary>
        /// Static, so every leaderboard instance shares the same entries and an entry persists for
        /// the whole process once created.
        /// </summary>
        static Dictionary<Guid, LeaderboardCollectionEntry> collections = new Dictionary<Guid, LeaderboardCollectionEntry>();
        /// <summary>
        /// Returns the shared entry for a collection, creating it on first request, adding it to
        /// the cache and handing it to the matching collection through SetLeaderboardEntry when
        /// that collection exists. Later calls return the same object, so updates made by the Sync
        /// methods show up wherever the entry is held.
        /// </summary>
        internal LeaderboardCollectionEntry GetCollectionGroupEntry(Guid collectionId)
        {

            if (collections.ContainsKey(collectionId))
            {
                return collections[collectionId];
            }
            else
            {
                LeaderboardCollectionEntry res = new LeaderboardCollectionEntry();
                collections.Add(collectionId, res);
                GetCollectionByGuid(collectionId)?.SetLeaderboardEntry(res);
                return res;
            }
        }

        #endregion


        #region struct used for delegate events
        /// <summary>
        /// Identifies a collection, group or level for callbacks; -1 stands for "no group" or "no
        /// level" in the shorter constructors.
        /// </summary>
        internal struct LeaderboardLevel
        {
            public Guid collectionId;
            public int groupId;
            public int levelIndex;


            public LeaderboardLevel(Guid collectionId, int groupId, int levelIndex)
            {
                this.collectionId = collectionId;
                this.groupId = groupId;
                this.levelIndex = levelIndex;
            }

            public LeaderboardLevel(Guid collectionId)
                : this(collectionId, -1, -1)
            { }

            public LeaderboardLevel(Guid collectionId, int groupId)
                : this(collectionId, groupId, -1)
            {

            }
        }


        /// <summary>
        /// One progress record as it comes back in a progress list: gameID is the integer id that
        /// Int2Guid converts back, and levelProgress is the highest level index won in the group.
        /// </summary>
        internal struct LeaderboardProgress
        {
            public int gameID;
            public int groupID;
            public int levelProgress;
            public string progressDate;

            public LeaderboardProgress(int gameID, int groupID, int levelProgress, string progressDate)
            {
                this.gameID = gameID;
                this.groupID = groupID;
                this.levelProgress = levelProgress;
                this.progressDate = progressDate;
            }
        }


        /// <summary>
        /// Friend entry whose display name is cached in completeName and rebuilt whenever Name or
        /// Alias changes. For example, name "Kim" with alias "Ace" gives "Kim (Ace)", while an
        /// empty or whitespace alias gives just "Kim".
        /// </summary>
        internal struct LeaderboardFriend
        {
            public int friendID;
            string name;
            string alias;
            public int icon;
            public bool accepted;
            string completeName;

            public string Name
            {
                get
                {
                    return name;
                }
                set
                {
                    // Equal values skip the rebuild, so setting the same name again is a no-op.
                    if (value != name)
                    {
                        name = value;
                        SetCompleteName();
                    }
                }
            }
            public string Alias
            {
                get
                {
                    return alias;
                }
                set
                {
                    if (value != alias)
                    {
                        alias = value;
                        SetCompleteName();
                    }
                }
            }
            public string CompleteName
            {
                get
                {
                    return completeName;
                }
            }

            private void SetCompleteName()
            {
                if (string.IsNullOrWhiteSpace(this.alias))
                {
                    this.completeName = this.name;
                }
                else
                {
                    this.completeName = this.name + " (" + this.alias + ")";
                }
            }

            /// <summary>
            /// A struct constructor must assign every field before calling an instance method,
            /// which is why completeName is set to null before SetCompleteName fills it.
            /// </summary>
            public LeaderboardFriend(int friendID, string name, string alias, int icon, bool accepted)
            {
                this.friendID = friendID;
                this.name = name;
                this.alias = alias;
                this.icon = icon;
                this.accepted = accepted;
                this.completeName = null;
                this.SetCompleteName();
            }

        }


        /// <summary>
        /// Email account details with the password hash and a separate offset string.
        /// </summary>
        internal struct LeaderboardAccount
        {
            public string email;
            public string pwHash;
            public string offset;
            public LeaderboardAccount(string email, string pwHash, string offset)
            {
                this.email = email;
                this.pwHash = pwHash;
                this.offset = offset;
            }
        }

        internal class LeaderboardName
        {
            public string name;
            public int icon;

            public LeaderboardName(string name, int icon)
            {
                this.name = name;
                this.icon = icon;
            }
        }
        #endregion


        #region Events
        /// <summary>
        /// Callback signatures; each one takes the EventArgs subclass that carries the data for its
        /// kind of answer.
        /// </summary>
        internal delegate void LeaderboardDelegate(object sender, LeaderboardErrorEventArgs e);
        internal delegate void LeaderboardUserDelegate(object sender, LeaderboardUserEventArgs e);
        internal delegate void LeaderboardLogCompletedDelegate(object sender, LeaderboardLogCompletedEventArgs e);

        internal delegate void LeaderboardRankDelegate(object sender, LeaderboardRankEventArgs e);

        internal delegate void LeaderboardScoreRankDelegate(object sender, LeaderboardScoreRankEventArgs e);
        internal delegate void LeaderboardScoreListDelegate(object sender, LeaderboardScoreListEventArgs e);
        internal delegate void LeaderboardScoreAllDelegate(object sender, LeaderboardScoreAllEventArgs e);

        internal delegate void LeaderboardLevelgroupDelegate(object sender, LeaderboardLevelgroupEventArgs e);
        internal delegate void LeaderboardProgressDelegate(object sender, LeaderboardProgressEventArgs e);
        internal delegate void LeaderboardProgressListDelegate(object sender, LeaderboardProgressListEventArgs e);

        internal delegate void LeaderboardLevelDelegate(object sender, LeaderboardLevelEventArgs e);

        internal delegate void LeaderboardExtrasDelegate(object sender, LeaderboardExtrasEventArgs e);
        internal delegate void LeaderboardExtrasDeltaDelegate(object sender, LeaderboardExtrasDeltaEventArgs e);

        internal delegate void LeaderboardFriendDelegate(object sender, LeaderboardFriendEventArgs e);
        internal delegate void LeaderboardFriendOfferCountDelegate(object sender, LeaderboardFriendOfferCountEventArgs e);
        internal delegate void LeaderboardFriendsListDelegate(object sender, LeaderboardFriendsListEventArgs e);


        /// <summary>
        /// Plain delegate fields rather than events, so a caller can replace the whole handler list
        /// by assignment as well as add to it; a subclass must check them for null before invoking.
        /// </summary>
        internal LeaderboardUserDelegate OnAuthenticated;
        internal LeaderboardUserDelegate OnUserInfoChanged;
        internal LeaderboardDelegate OnEmailPwChanged;
        internal LeaderboardUserDelegate OnNewUser;

        internal LeaderboardRankDelegate OnScoreSubmited;

        internal LeaderboardScoreRankDelegate OnGetScoreRank;
        internal LeaderboardScoreListDelegate OnGetScoreList;
        internal LeaderboardScoreAllDelegate OnGetScoreAll;

        internal LeaderboardLevelgroupDelegate OnProgressSubmited;
        internal LeaderboardProgressDelegate OnGetProgress;
        internal LeaderboardProgressListDelegate OnGetProgressList;

        internal LeaderboardLevelDelegate OnYingYangSubmited;

        internal LeaderboardExtrasDelegate OnGetExtras;
        internal LeaderboardExtrasDeltaDelegate OnSetExtras;

        internal LeaderboardLogCompletedDelegate OnLogCompleted;

        internal LeaderboardFriendsListDelegate OnGetFriendsList;
        internal LeaderboardFriendOfferCountDelegate OnGetFriendOfferCount;
        internal LeaderboardFriendsListDelegate OnGetFriendsOfferList;
        internal LeaderboardFriendDelegate OnAddFriend;
        internal LeaderboardFriendDelegate OnRemoveFriend;
        internal LeaderboardFriendDelegate OnChangeFriendName;
        internal LeaderboardFriendsListDelegate OnSearchFriends;
        #endregion


        #region EventArgs
        /// <summary>
        /// Root of the event args hierarchy; each subclass below adds the fields for its kind of
        /// answer, and the constructors taking a LeaderboardLevel unpack its ids into the base
        /// constructors.
        /// </summary>
        internal class LeaderboardErrorEventArgs : EventArgs
        {
            public LeaderboardError error;


            public LeaderboardErrorEventArgs(LeaderboardError error)
            {
                this.error = error;
            }
        }


        internal class LeaderboardUserEventArgs : LeaderboardErrorEventArgs
        {
            public string newName;
            public int newIcon;


            public LeaderboardUserEventArgs(string newName, int newIcon, LeaderboardError error)
                : base(error)
            {
                this.newName = newName;
                this.newIcon = newIcon;
            }
        }



        internal class LeaderboardLogCompletedEventArgs : LeaderboardErrorEventArgs
        {
            public int id;


            public LeaderboardLogCompletedEventArgs(int id, LeaderboardError error)
                : base(error)
            {
                this.id = id;
            }

        }


        /// <summary>
        /// Adds the collection GUID; collection-level callbacks such as SyncCollectionScore use it
        /// to find the cached entry.
        /// </summary>
        internal class LeaderboardCollectionEventArgs : LeaderboardErrorEventArgs
        {
            public Guid collectionId;


            public LeaderboardCollectionEventArgs(Guid collectionId, LeaderboardError error)
                : base(error)
            {
                this.collectionId = collectionId;
            }


            public LeaderboardCollectionEventArgs(LeaderboardLevel lLevel, LeaderboardError error)
                : this(lLevel.collectionId, error)
            {
            }

        }


        internal class LeaderboardLevelgroupEventArgs : LeaderboardCollectionEventArgs
        {
            public int groupId;


            public LeaderboardLevelgroupEventArgs(Guid collectionId, int groupId, LeaderboardError error)
                : base(collectionId, error)
            {
                this.groupId = groupId;
            }


            public LeaderboardLevelgroupEventArgs(LeaderboardLevel lLevel, LeaderboardError error)
                : this(lLevel.collectionId, lLevel.groupId, error)
            {

            }
        }


        internal class LeaderboardLevelEventArgs : LeaderboardLevelgroupEventArgs
        {
            public int levelIndex;


            public LeaderboardLevelEventArgs(Guid collectionId, int groupId, int levelIndex, LeaderboardError error)
            : base(collectionId, groupId, error)
            {
                this.levelIndex = levelIndex;
            }


            public LeaderboardLevelEventArgs(LeaderboardLevel lLevel, LeaderboardError error)
            : this(lLevel.collectionId, lLevel.groupId, lLevel.levelIndex, error)
            {
            }
        }


        /// <summary>
        /// rankLvl is the rank within the level and rankCol the rank within the whole collection;
        /// -1 in either is treated as unknown by the sync methods.
        /// </summary>
        internal class LeaderboardRankEventArgs : LeaderboardLevelEventArgs
        {
            public int rankLvl;
            public int rankCol;
            public bool global;


            public LeaderboardRankEventArgs(int rankLvl, int rankCol, Guid collectionId, int groupId, int levelIndex, bool global, LeaderboardError error)
            : base(collectionId, groupId, levelIndex, error)
            {
                this.rankLvl = rankLvl;
                this.rankCol = rankCol;
                this.global = global;
            }


            public LeaderboardRankEventArgs(int rankLvl, int rankCol, bool global, LeaderboardLevel lLevel, LeaderboardError error)
            : this(rankLvl, rankCol, lLevel.collectionId, lLevel.groupId, lLevel.levelIndex, global, error)
            {
            }
        }


        internal class LeaderboardScoreRankEventArgs : LeaderboardRankEventArgs
        {
            public int score;


            public LeaderboardScoreRankEventArgs(int rankLvl, int rankCol, Guid collectionId, int groupId, int levelIndex, int score, bool global, LeaderboardError error)
            : base(rankLvl, rankCol, collectionId, groupId, levelIndex, global, error)
            {
                this.score = score;
            }


            public LeaderboardScoreRankEventArgs(int rankLvl, int rankCol, LeaderboardLevel lLevel, int score, bool global, LeaderboardError error)
            : this(rankLvl, rankCol, lLevel.collectionId, lLevel.groupId, lLevel.levelIndex, score, global, error)
            {
            }
        }


        /// <summary>
        /// Holds one page of scores plus the total count when getCount was requested; a count of -1
        /// leaves the cached count unchanged in RefreshCollectionHighscore.
        /// </summary>
        internal class LeaderboardScoreListEventArgs : LeaderboardLevelEventArgs
        {
            public List<LeaderboardScore> scores;
            public int count;


            public LeaderboardScoreListEventArgs(List<LeaderboardScore> scores, Guid collectionId, int groupId, int levelIndex, int count, LeaderboardError error)
            : base(collectionId, groupId, levelIndex, error)
            {
                this.scores = scores;
                this.count = count;
            }


            public LeaderboardScoreListEventArgs(List<LeaderboardScore> scores, LeaderboardLevel lLevel, int count, LeaderboardError error)
            : this(scores, lLevel.collectionId, lLevel.groupId, lLevel.levelIndex, count, error)
            {
            }
        }


        /// <summary>
        /// Maps level index to remote score for every level of one group; SyncGroupScore compares
        /// each pair with the local highscore.
        /// </summary>
        internal class LeaderboardScoreAllEventArgs : LeaderboardLevelgroupEventArgs
        {
            public Dictionary<int, int> groupScores;


            public LeaderboardScoreAllEventArgs(Dictionary<int, int> groupScores, Guid collectionId, int groupId, LeaderboardError error)
            : base(collectionId, groupId, error)
            {
                this.groupScores = groupScores;
            }


            public LeaderboardScoreAllEventArgs(Dictionary<int, int> groupScores, LeaderboardLevel lLevel, LeaderboardError error)
            : this(groupScores, lLevel.collectionId, lLevel.groupId, error)
            {
            }
        }


        internal class LeaderboardProgressEventArgs : LeaderboardLevelgroupEventArgs
        {
            public int levelProgress;
            public string progressDate;


            public LeaderboardProgressEventArgs(Guid collectionId, int groupId, int levelProgress, string progressDate, LeaderboardError error)
            : base(collectionId, groupId, error)
            {
                this.levelProgress = levelProgress;
                this.progressDate = progressDate;
            }


            public LeaderboardProgressEventArgs(LeaderboardLevel lLevel, int levelProgress, string progressDate, LeaderboardError error)
            : this(lLevel.collectionId, lLevel.groupId, levelProgress, progressDate, error)
            {
            }
        }


        internal class LeaderboardProgressListEventArgs : LeaderboardErrorEventArgs
        {
            public List<LeaderboardProgress> progressList;


            public LeaderboardProgressListEventArgs(List<LeaderboardProgress> progressList, LeaderboardError error)
            : base(error)
            {
                this.progressList = progressList;
            }
        }


        internal class LeaderboardExtrasEventArgs : LeaderboardErrorEventArgs
        {
            public int extras;


            public LeaderboardExtrasEventArgs(int extras, LeaderboardError error)
                : base(error)
            {
                this.extras = extras;
            }
        }


        /// <summary>
        /// deltaSubmitted is the number of pending extras the remote side confirmed;
        /// SyncPendingExtras moves exactly this many from pending into Extras.
        /// </summary>
        internal class LeaderboardExtrasDeltaEventArgs : LeaderboardErrorEventArgs
        {
            public int deltaSubmitted;


            public LeaderboardExtrasDeltaEventArgs(int deltaSubmitted, LeaderboardError error)
                : base(error)
            {
                this.deltaSubmitted = deltaSubmitted;
            }
        }


        internal class LeaderboardFriendEventArgs : LeaderboardErrorEventArgs
        {
            public int friendId;


            public LeaderboardFriendEventArgs(int friendId, LeaderboardError error)
                : base(error)
            {
                this.friendId = friendId;
            }
        }


        internal class LeaderboardFriendOfferCountEventArgs : LeaderboardErrorEventArgs
        {
            public int count;


            public LeaderboardFriendOfferCountEventArgs(int count, LeaderboardError error)
                : base(error)
            {
                this.count = count;
            }
        }


        internal class LeaderboardFriendsListEventArgs : LeaderboardErrorEventArgs
        {
            public List<LeaderboardFriend> friends;


            public LeaderboardFriendsListEventArgs(List<LeaderboardFriend> friends, LeaderboardError error)
                : base(error)
            {
                this.friends = friends;
            }
        }
        #endregion


        #region noSQL
        /// <summary>
        /// Picks the login path: email and password hash take priority, then a stored user id and
        /// GUID, and otherwise a new user is created. Both login branches require CanSetMail, so
        /// when it is false every call goes to NewUser, even with stored credentials.
        /// </summary>
        internal void Login()
        {
            if (dcXnaGameBase.mySystemSettings.CanSetMail && !string.IsNullOrWhiteSpace(this.GetEmail()) && !string.IsNullOrWhiteSpace(this.GetPwHash()))
            {
                this.AuthenticateEmail();
            }
            else if (dcXnaGameBase.mySystemSettings.CanSetMail && this.GetUserId() > 0 && !string.IsNullOrWhiteSpace(this.GetUserGuid()))
            {
                AuthenticateGuid();
            }
            else
            {
                this.NewUser();
            }
        }


        /// <summary>
        /// A user id of 0 or less counts as not logged in; the login and new-user paths are
        /// expected to set a positive id.
        /// </summary>
        internal bool IsAuthenticated { get { return (this.GetUserId() > 0); } }


        #region GetScore
        /// <summary>
        /// Clears the cached value before requesting it again, so the fresh fetch is not wiped by a
        /// clear that runs after it.
        /// </summary>
        internal void InvalidateScoreFull(Guid collectionId, bool global)
        {
            this.ClearScoreFull(collectionId, global);
            this.GetScoreFull(collectionId, global);
        }


        /// <summary>
        /// dcLevel overloads take the collection id from lvl.Owner.Owner.ID and the group id from
        /// lvl.Owner.IDint, so the level must belong to a group that belongs to a collection.
        /// </summary>
        internal void GetScoreLvl(dcLevel lvl, bool global)
        {
            this.GetScoreLvl(lvl.Owner.Owner.ID, lvl.Owner.IDint, lvl.LevelIndex, global);
        }
        internal void ClearScoreLvl(dcLevel lvl, bool global)
        {
            this.ClearScoreLvl(lvl.Owner.Owner.ID, lvl.Owner.IDint, lvl.LevelIndex, global);
        }
        internal void InvalidateScoreLvl(dcLevel lvl, bool global)
        {
            this.InvalidateScoreLvl(lvl.Owner.Owner.ID, lvl.Owner.IDint, lvl.LevelIndex, global);
        }
        internal void InvalidateScoreLvl(Guid collectionId, int groupId, int levelId, bool global)
        {
            this.ClearScoreLvl(collectionId, groupId, levelId, global);
            this.GetScoreLvl(collectionId, groupId, levelId, global);
        }



        internal void InvalidateScoreFullList(Guid collectionId, int from, int count, bool getCount, bool global)
        {
            this.ClearScoreFullList(collectionId, from, count, getCount, global);
            this.GetScoreFullList(collectionId, from, count, getCount, global);
        }


        internal void GetScoreLvlList(dcLevel lvl, int from, int count, bool getCount, bool global)
        {
            this.GetScoreLvlList(lvl.Owner.Owner.ID, lvl.Owner.IDint, lvl.LevelIndex, from, count, getCount, global);
        }
        internal void ClearScoreLvlList(dcLevel lvl, int from, int count, bool getCount, bool global)
        {
            this.ClearScoreLvlList(lvl.Owner.Owner.ID, lvl.Owner.IDint, lvl.LevelIndex, from, count, getCount, global);
        }
        internal void InvalidateScoreLvlList(dcLevel lvl, int from, int count, bool getCount, bool global)
        {
            this.InvalidateScoreLvlList(lvl.Owner.Owner.ID, lvl.Owner.IDint, lvl.LevelIndex, from, count, getCount, global);
        }
        internal void InvalidateScoreLvlList(Guid collectionId, int groupId, int levelId, int from, int count, bool getCount, bool global)
        {
            this.ClearScoreLvlList(collectionId, groupId, levelId, from, count, getCount, global);
            this.GetScoreLvlList(collectionId, groupId, levelId, from, count, getCount, global);
        }
        #endregion


        /// <summary>
        /// Marks the level skipped and sends the group's current HighestLevelWon as progress.
        /// </summary>
        internal void SkipLevel(dcLevel lvl)
        {
            lvl.Skipped = true;
            this.SetProgress(lvl.Owner.Owner.ID, lvl.Owner.IDint, lvl.Owner.HighestLevelWon);
        }


        /// <summary>
        /// Runs the first round of requests after login: progress list, extras count, the local
        /// (non-global) full score of each collection and of each workshop collection, then the
        /// count of pending friend offers. The workshop list may be null; the main list may not.
        /// </summary>
        internal void InitAfterAuthenticate(List<dcCollection> myCollections, List<dcCollection> myWorkshopCollections)
        {
            this.GetProgressList();
            this.GetExtraCount();
            for (int i = 0; i < myCollections.Count; i++)
            {
                this.GetScoreFull(myCollections[i].ID, false);
            }
            if (myWorkshopCollections != null)
            {
                for (int i = 0; i < myWorkshopCollections.Count; i++)
                {
                    this.GetScoreFull(myWorkshopCollections[i].ID, false);
                }
            }
            this.GetFriendsOfferCount();
        }


        /// <summary>
        /// Builds an 8-character random string: each character first picks digit, uppercase or
        /// lowercase, then an ASCII code in that range (48 to 57, 65 to 90, 97 to 122). Next(3)
        /// only returns 0 to 2, so the default branch is never taken.
        /// </summary>
        protected string GetOffset8()
        {
            Random r = new Random();
            String res = String.Empty;

            for (int i = 1; i <= 8; i++)
            {
                int rand = r.Next(3);
                int temp;
                switch (rand)
                {
                    case 0: temp = r.Next(10) + 48; break;
                    case 1: temp = r.Next(26) + 65; break;
                    case 2: temp = r.Next(26) + 97; break;
                    default: temp = r.Next(10) + 48; break;
                }
                res = res + ((char)temp).ToString();
            }

            return res;
        }


        /// <summary>
        /// Group id 0 selects the main group and 1 the bonus group; any other id, or an unknown
        /// collection, returns null.
        /// </summary>
        protected dcLevelgroup GetLevelgroup(Guid collectionId, int groupId)
        {
            dcCollection col = GetCollectionByGuid(collectionId);

            if (col != null)
            {
                switch (groupId)
                {
                    case 0:
                        return col.MainGroup;
                    case 1:
                        return col.BonusGroup;
                }
            }

            return null;
        }


        /// <summary>
        /// Returns null for an empty GUID, an unknown collection or a group id other than 0 and 1;
        /// otherwise the lookup of the level index is left to the group's Level method.
        /// </summary>
        protected dcLevel GetLevel(Guid colId, int groupId, int levelIndex)
        {
            if ((colId != Guid.Empty) && (colId != default(Guid)))
            {
                dcCollection col = GetCollectionByGuid(colId);

                if (col != null)
                {
                    dcLevelgroup grp;
                    switch(groupId)
                    {
                        case 0:
                            grp = col.MainGroup;
                            break;

                        case 1:
                            grp = col.BonusGroup;
                            break;

                        default:
                            return null;
                    }

                    return grp.Level(levelIndex);
                }
            }

            return null;
        }


        protected abstract dcCollection GetCollectionByGuid(Guid groupid);


        /// <summary>
        /// Tells the caller which of the four rewards this win produced for the first time.
        /// </summary>
        internal struct LevelWonResult
        {
            internal bool newHighscore;
            internal bool newAchievement;
            internal bool newYingYang;
            internal bool newFullStars;
        }
        /// <summary>
        /// Updates the level after a win and queues uploads. New highscore, first achievement,
        /// first ying-yang and first full stars are each flagged on the level and in the result,
        /// and the achievement and the full stars each add one pending extra. Uploads and saving
        /// run only when the level has an owning group; a level without one keeps the new flags but
        /// is neither counted nor sent.
        /// </summary>
        internal virtual LevelWonResult LevelWon(dcLevel lvl, dcMap map, int score, bool achievementWon, bool yingYangCollected, bool alwaysSaveScore)
        {
            LevelWonResult lwr = new LevelWonResult();

            if (score > lvl.Highscore)
            {
                lvl.Highscore = score;
                lvl.newHighscore = true;
                lwr.newHighscore = true;
            }
            else
            {
                lwr.newHighscore = false;
            }

            // The achievement counts only when the level has one, it is not yet complete, and it
            // was won in this game; completing it once earns one pending extra.
            if ((lvl.Achievement != null && !lvl.AchievementComplete) & achievementWon)
            {
                lvl.AchievementComplete = true;
                lvl.newAchievement = true;
                AlterPendingExtras(1);
                lwr.newAchievement = true;
            }
            else
            {
                lwr.newAchievement = false;
            }

            if (yingYangCollected && !lvl.YingYangCollected)
            {
                lvl.newYingYang = true;
                lvl.YingYangCollected = true;
                lwr.newYingYang = true;
            }
            else
            {
                lwr.newYingYang = false;
            }

            // Full stars are awarded from the level's own Has3Stars state, not from a parameter;
            // the first time it holds, one more pending extra is added.
            if (lvl.Has3Stars && !lvl.FullStarsComplete)
            {
                lvl.newFullStars = true;
                lvl.FullStarsComplete = true;
                AlterPendingExtras(1);
                lwr.newFullStars = true;
            }
            else
            {
                lwr.newFullStars = false;
            }

            int oldHighestLevelWon = -1;
            if (lvl.Owner != null)
            {
                // The played seconds are lvl.Time minus map.Time; for example a level time of 120
                // with 45 left on the map passes 75.
                this.UpdateProgress(map, score, lvl.Time - map.Time);
                // Read after UpdateProgress and before Won is incremented, so the comparison below
                // sends progress only when the group's HighestLevelWon is higher after this win
                // than before it.
                oldHighestLevelWon = lvl.Owner.HighestLevelWon;
                lvl.Played++;
                lvl.Won++;
                if (lvl.Owner.HighestLevelWon > oldHighestLevelWon)
                {
                    this.SetProgress(lvl.Owner.Owner.ID, lvl.Owner.IDint, lvl.Owner.HighestLevelWon);
                }
                // A full score upload also carries the ying-yang, achievement and star flags, so
                // the flag-only call is needed only when the score itself is not sent.
                if (lwr.newHighscore | alwaysSaveScore)
                {
                    this.SetScoreLvl(lvl.Owner.Owner.ID, lvl.Owner.IDint, lvl.LevelIndex, score, lvl.YingYangCollected, lvl.AchievementComplete, lvl.Has3Stars, lvl.Owner.Owner.TotalScore, true);
                }
                else if (lwr.newYingYang || lwr.newAchievement || lwr.newFullStars)
                {
                    this.SetYingYangAchievement(lvl.Owner.Owner.ID, lvl.Owner.IDint, lvl.LevelIndex, lvl.YingYangCollected, lvl.AchievementComplete, lvl.Has3Stars);
                }
                // Nonzero pending extras, whether from this win or from earlier ones not yet
                // confirmed, trigger an extras upload; for example a first achievement and first
                // full stars together leave 2 pending.
                if (GetPendingExtras() != 0)
                {
                    this.UpdateExtraCount();
                }
                this.SaveProgress();
            }

            return lwr;
        }


        /// <summary>
        /// A loss counts as a play with score 0 and the same time calculation as a win, and it
        /// never touches highscores or progress.
        /// </summary>
        internal virtual void LevelLost(dcLevel lvl, dcMap map)
        {
            if (lvl.Owner != null)
            {
                this.UpdateProgress(map, 0, lvl.Time - map.Time);
                lvl.Played++;
                this.SaveProgress();
            }
        }


        #region EventHandlers <=> incoming data (Highscore)
        /// <summary>
        /// Merges a level's remote score and rank: a higher remote score replaces the local one and
        /// is saved, a higher local score is sent again with won false, and equal scores change
        /// nothing. It returns true only when the answer was ok with a known rank and the level was
        /// found.
        /// </summary>
        internal bool SyncLevelScore(LeaderboardScoreRankEventArgs e)
        {
            if ((e.error == LeaderboardError.ok) && (e.rankLvl > -1))
            {
                dcLevel lvl = GetLevel(e.collectionId, e.groupId, e.levelIndex);
                if (lvl != null)
                {
                    if (lvl.highscoreEntry == null)
                    {
                        lvl.highscoreEntry = new LeaderboardCollectionEntry();
                    }
                    if (e.score > lvl.Highscore)
                    {
                        lvl.Highscore = e.score;
                        this.SaveProgress();
                    }
                    else if (e.score < lvl.Highscore)
                    {
                        this.SetScoreLvl(e.collectionId, e.groupId, e.levelIndex, lvl.Highscore, lvl.YingYangCollected, lvl.AchievementComplete, lvl.FullStarsComplete, lvl.Owner.TotalScore, false);
                    }
                    // Set after the merge, so the displayed score is always the larger of the
                    // local and remote values.
                    lvl.highscoreEntry.currentUserRank = e.rankLvl;
                    lvl.highscoreEntry.currentUserScore = lvl.Highscore;
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Stores a page of level scores and locates the current user in it; the rank is the
        /// 0-based position in this page, and it stays unchanged when the user is not on the page.
        /// </summary>
        internal void RefreshLevelHighscore(LeaderboardScoreListEventArgs e)
        {
            if (e.error == LeaderboardError.ok)
            {
                dcLevel lvl = GetLevel(e.collectionId, e.groupId, e.levelIndex);
                if (lvl != null)
                {
                    if (lvl.highscoreEntry == null)
                    {
                        lvl.highscoreEntry = new LeaderboardCollectionEntry();
                    }
                    lvl.highscoreEntry.count = e.count;
                    lvl.highscoreEntry.highscore = e.scores;
                    for (int i = 0; i < lvl.highscoreEntry.highscore.Count; i++)
                    {
                        if (lvl.highscoreEntry.highscore[i].UserID == this.GetUserId())
                        {
                            lvl.highscoreEntry.currentUserRank = i;
                            break; // for i
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Records the level rank after a submission and clears the new-highscore and new-ying-yang
        /// marks. The error code is not checked, so a failed answer also stores its rankLvl.
        /// </summary>
        internal void UpdateLevelRank(LeaderboardRankEventArgs e)
        {
            dcLevel lvl = GetLevel(e.collectionId, e.groupId, e.levelIndex);
            if (lvl != null)
            {
                if (lvl.highscoreEntry == null)
                {
                    lvl.highscoreEntry = new LeaderboardCollectionEntry();
                }
                lvl.highscoreEntry.currentUserRank = e.rankLvl;
                lvl.newHighscore = false;
                lvl.newYingYang = false;
            }
        }


        /// <summary>
        /// Updates the cached collection entry from a rank answer, then compares it with the local
        /// collection total. On a mismatch it either asks for every level score of both groups and
        /// returns false (syncIfError) or shows the local total. For example, remote 900 against
        /// local 1000 with syncIfError requests groups 0 and 1; without it, 1000 is shown.
        /// </summary>
        internal bool SyncCollectionScore(LeaderboardScoreRankEventArgs e, bool syncIfError)
        {
            LeaderboardCollectionEntry glb = GetCollectionGroupEntry(e.collectionId);
            glb.error = e.error;
            if (e.error == LeaderboardError.ok)
            {
                // A value of -1 in the answer keeps the previously cached rank or score instead of
                // overwriting it.
                if (e.rankCol > -1)
                {
                    glb.currentUserRank = e.rankCol;
                }
                if (e.score > -1)
                {
                    glb.currentUserScore = e.score;
                }
            }
            else
            {
                glb.currentUserRank = -1;
                glb.currentUserScore = -1;
            }
            // NoScoreFound takes part in the comparison too: its score was reset to -1, so any
            // local total other than -1 counts as a mismatch.
            if ((e.error == LeaderboardError.ok) || (e.error == LeaderboardError.NoScoreFound))
            {
                dcCollection col = GetCollectionByGuid(e.collectionId);
                if ((col != null) && (glb.currentUserScore != col.TotalScore))
                {
                    if (syncIfError)
                    {
                        this.GetScoreLvlAll(e.collectionId, 0);
                        this.GetScoreLvlAll(e.collectionId, 1);
                        return false;
                    }
                    else
                    {
                        glb.currentUserScore = col.TotalScore;
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// Stores a collection score page in the shared entry and locates the current user's
        /// 0-based position in it. An empty or missing page keeps the previous list, while an error
        /// clears both list and count and returns false.
        /// </summary>
        internal bool RefreshCollectionHighscore(LeaderboardScoreListEventArgs e)
        {
            LeaderboardCollectionEntry glb = GetCollectionGroupEntry(e.collectionId);
            glb.error = e.error;
            if (e.error == LeaderboardError.ok)
            {
                if (e.count > -1)
                {
                    glb.count = e.count;
                }
                if (e.scores?.Count > 0)
                {
                    glb.highscore = e.scores;
                }
                for (int i = 0; i < glb.highscore?.Count; i++)
                {
                    if (glb.highscore[i].UserID == this.GetUserId())
                    {
                        glb.currentUserRank = i;
                        break; // for i
                    }
                }
                return true;
            }
            else
            {
                glb.count = -1;
                glb.highscore = null;
                return false;
            }
        }


        /// <summary>
        /// Stores the collection rank and asks for the first ten entries with a total count
        /// whenever the rank is below 10. A rank of -1 also passes that test, so an unknown rank
        /// triggers the list request too.
        /// </summary>
        internal void UpdateCollectionRank(LeaderboardRankEventArgs e)
        {
            LeaderboardCollectionEntry glb = GetCollectionGroupEntry(e.collectionId);
            glb.error = e.error;
            if (e.error == LeaderboardError.ok)
            {
                if (e.rankCol > -1)
                {
                    glb.currentUserRank = e.rankCol;
                }
                if (e.rankCol < 10)
                {
                    this.GetScoreFullList(e.collectionId, 1, 10, true, false);
                }
            }
            else
            {
                glb.currentUserRank = -1;
            }
        }
        #endregion


        /// <summary>
        /// Sends a whole collection's local state: progress and then the score of each level from 0
        /// to HighestLevelWon, for the main group (0) and then the bonus group (1). When
        /// HighestLevelWon is below 0 only the progress is sent for that group.
        /// </summary>
        internal void UploadNewCollection(dcCollection col)
        {
            this.SetProgress(col.ID, 0, col.MainGroup.HighestLevelWon);
            for (int l = 0; l <= col.MainGroup.HighestLevelWon; l++)
            {
                dcLevel lvl = col.MainGroup.Level(l);
                this.SetScoreLvl(col.ID, 0, l, lvl.Highscore, lvl.YingYangCollected, lvl.AchievementComplete, lvl.Has3Stars, lvl.Owner.TotalScore, false);
            }
            this.SetProgress(col.ID, 1, col.BonusGroup.HighestLevelWon);
            for (int l = 0; l <= col.BonusGroup.HighestLevelWon; l++)
            {
                dcLevel lvl = col.BonusGroup.Level(l);
                this.SetScoreLvl(col.ID, 1, l, lvl.Highscore, lvl.YingYangCollected, lvl.AchievementComplete, lvl.Has3Stars, lvl.Owner.TotalScore, false);
            }
        }


        /// <summary>
        /// Merges a progress list into the local groups. When the remote progress is ahead, the
        /// missing levels are counted as won locally, saved, and all group scores are fetched; when
        /// local progress is ahead, the local progress and the scores of the missing levels are
        /// sent before the fetch. Equal progress does nothing.
        /// </summary>
        internal void UpdateGroupsProgress(LeaderboardProgressListEventArgs e)
        {
            for (int i = 0; i < e.progressList.Count; i++)
            {
                // Progress records carry integer ids, so they go through Int2Guid; an id that does
                // not resolve gives Guid.Empty and a null group, and the record is skipped.
                Guid gameId = this.Int2Guid(e.progressList[i].gameID);
                dcLevelgroup grp = GetLevelgroup(gameId, e.progressList[i].groupID);
                if (grp != null)
                {
                    int userProg = e.progressList[i].levelProgress;
                    if (userProg > grp.HighestLevelWon)
                    {
                        // For example, local 3 and remote 5 increment Won on levels 4 and 5.
                        for (int l = (grp.HighestLevelWon + 1); l <= userProg; l++)
                        {
                            grp.Level(l).Won++;
                        }
                        this.SaveProgress();
                        this.GetScoreLvlAll(grp.Owner.ID, grp.IDint);
                    }
                    else if (userProg < grp.HighestLevelWon)
                    {
                        this.SetProgress(grp.Owner.ID, grp.IDint, grp.HighestLevelWon);
                        // For example, local 5 and remote 3 send progress 5 and the scores of
                        // levels 4 and 5.
                        for (int l = (userProg + 1); l <= grp.HighestLevelWon; l++)
                        {
                            dcLevel lvl = grp.Level(l);
                            this.SetScoreLvl(grp.Owner.ID, grp.IDint, l, lvl.Highscore, lvl.YingYangCollected, lvl.AchievementComplete, lvl.Has3Stars, lvl.Owner.TotalScore, false);
                        }
                        this.GetScoreLvlAll(grp.Owner.ID, grp.IDint);
                    }
                }
            }
        }


        /// <summary>
        /// Compares every level score of one group with its local highscore: a higher local value
        /// is sent again, a higher remote value replaces the local one, and saving happens once at
        /// the end. It returns true only when a local highscore changed.
        /// </summary>
        internal bool SyncGroupScore(LeaderboardScoreAllEventArgs e)
        {
            bool needSave = false;
            if (e.error == LeaderboardError.ok)
            {
                dcLevelgroup grp = GetLevelgroup(e.collectionId, e.groupId);
                if (grp != null)
                {
                    foreach (KeyValuePair<int, int> kv in e.groupScores)
                    {
                        // Keys that do not map to a local level are skipped.
                        dcLevel lvl = grp.Level(kv.Key);
                        if (lvl != null)
                        {
                            if (lvl.Highscore > kv.Value)
                            {
                                this.SetScoreLvl(e.collectionId, e.groupId, kv.Key, lvl.Highscore, lvl.YingYangCollected, lvl.AchievementComplete, lvl.Has3Stars, lvl.Owner.TotalScore, false);
                            }
                            else if (lvl.Highscore < kv.Value)
                            {
                                lvl.Highscore = kv.Value;
                                needSave = true;
                            }
                        }
                    }
                    if (needSave)
                    {
                        this.SaveProgress();
                    }
                }
            }
            return needSave;
        }


        #region Extras
        /// <summary>
        /// Brings the local extras count in line with the remote one and saves only when it
        /// changed; it returns false on any error without touching local state.
        /// </summary>
        internal bool SyncExtras(LeaderboardExtrasEventArgs e)
        {
            if (e.error == LeaderboardError.ok)
            {
                // With nothing pending the remote value is taken as it is.
                if (GetPendingExtras() == 0) // no offline progress
                {
                    if (GetExtras() != e.extras)
                    {
                        SetExtras(e.extras);
                        this.SaveProgress();
                    }
                }
                else
                {
                    // While extras earned offline are not yet on the server, Extras takes the
                    // server count and the pending ones stay apart; ExtraCount adds them. Example:
                    // server 5 and pending 2 give Extras 5 and a count of 7.
                    if (GetExtras() != e.extras)
                    {
                        SetExtras(e.extras);
                        this.SaveProgress();
                    }
                    // Sends the pending extras so that they reach the remote count.
                    this.UpdateExtraCount();
                }

                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Called when an extras upload is confirmed; on error the pending count stays as it is for
        /// a later retry.
        /// </summary>
        internal bool SyncPendingExtras(LeaderboardExtrasDeltaEventArgs e)
        {
            if (e.error == LeaderboardError.ok)
            {
                // Only the confirmed delta moves from the pending count into Extras. Extras earned
                // while the upload was running stay pending for the next upload.
                AlterPendingExtras(-e.deltaSubmitted);
                // For example, pending 3 with a confirmed delta of 2 and Extras 5 leaves pending 1
                // and Extras 7.
                SetExtras(GetExtras() + e.deltaSubmitted);
                this.SaveProgress();

                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion


        #endregion


        #endregion


        #region PW
        internal abstract void StartPlaying(dcCollection collection);
        internal abstract void StopPlaying(dcCollection collection);


        protected abstract void UpdateProgress(dcMap map, int score, int secondsPlayed);
        #endregion
    }
}
