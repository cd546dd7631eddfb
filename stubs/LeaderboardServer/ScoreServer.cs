// Stand-in for the game's leaderboard server (the real one cannot be had here). It answers each
// command that dcXnaLeaderboardWeb sends (GET <base>/<command>.php?<query>) in the line format its
// handlers parse, from what it was sent and kept in memory: users by guid and e-mail, names, icons,
// passwords, scores and ranks per level and per collection, progress, extras and tans, logs and
// friends. The `code` values are not checked: they hold a secret the stand-in does not know. A new
// user starts with the 5 extras that the game gives a first run, since the game takes the server's
// count as the true one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace LeaderboardServer
{
    /// <summary>
    /// The leaderboard server stand-in: an HttpListener on 127.0.0.1 that serves one request at a
    /// time, so its data needs no lock.
    /// </summary>
    internal class ScoreServer : IDisposable
    {
        private const int maxSearchResults = 50;
        private const int newUserExtras = 5;

        private readonly HttpListener fListener;
        private Thread fThread;
        private readonly Random fRandom = new Random();

        private readonly Dictionary<int, User> fUsers = new Dictionary<int, User>();
        private readonly Dictionary<(int game, int group, int level, int user), Entry> fEntries =
            new Dictionary<(int game, int group, int level, int user), Entry>();
        private readonly Dictionary<(int user, int game, int group), Progress> fProgress =
            new Dictionary<(int user, int game, int group), Progress>();
        private readonly List<LogEntry> fLogs = new List<LogEntry>();
        private int fNextUserId = 1;

        internal string BaseUrl { get; }

        internal ScoreServer(int port)
        {
            BaseUrl = "http://127.0.0.1:" + port.ToString(CultureInfo.InvariantCulture) + "/";
            fListener = new HttpListener();
            fListener.Prefixes.Add(BaseUrl);
        }

        internal void Start()
        {
            fListener.Start();
            fThread = new Thread(Serve) { IsBackground = true, Name = "LeaderboardServer" };
            fThread.Start();
        }

        public void Dispose()
        {
            if (fListener.IsListening)
                fListener.Stop();
            fListener.Close();
        }

        private void Serve()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = fListener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }

                string raw = context.Request.RawUrl ?? string.Empty;
                int q = raw.IndexOf('?');
                string path = q < 0 ? raw : raw.Substring(0, q);
                string command = path.Substring(path.LastIndexOf('/') + 1);
                Dictionary<string, string> query = ParseQuery(q < 0 ? string.Empty : raw.Substring(q + 1));

                string body;
                try
                {
                    List<string> lines = Answer(command, query);
                    context.Response.StatusCode = lines == null ? 404 : 200;
                    body = lines == null ? "unknown command " + command : string.Join("\n", lines);
                }
                catch (Exception e)
                {
                    context.Response.StatusCode = 500;
                    body = e.Message;
                }

                try
                {
                    byte[] bytes = new UTF8Encoding(false).GetBytes(body);
                    context.Response.ContentType = "text/plain; charset=utf-8";
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                    // the client went away
                }
            }
        }

        private static Dictionary<string, string> ParseQuery(string query)
        {
            Dictionary<string, string> res = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string part in query.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = part.IndexOf('=');
                string key = eq < 0 ? part : part.Substring(0, eq);
                string value = eq < 0 ? string.Empty : part.Substring(eq + 1);
                res[Uri.UnescapeDataString(key)] = Uri.UnescapeDataString(value);
            }
            return res;
        }

        /// <summary>
        /// The reply lines for one command; null for a command the game does not send.
        /// </summary>
        internal List<string> Answer(string command, Dictionary<string, string> q)
        {
            switch (command)
            {
                case "new_user.php": return NewUser(Str(q, "guid"));
                case "authenticate_guid.php": return AuthenticateGuid(Int(q, "UserID"), Str(q, "Guid"));
                case "authenticate_mail.php": return AuthenticateMail(Str(q, "Email"), Str(q, "hash"));
                case "change_name.php": return ChangeName(Find(q), Str(q, "newName"), Int(q, "newIcon"));
                case "set_mail.php": return SetMail(Find(q), Str(q, "Email"), Str(q, "hash"), Str(q, "offset"));
                case "set_score.php": return SetScore(Find(q), q);
                case "set_yingyang_achievement.php": return SetYingYangAchievement(Find(q), q);
                case "get_score_full.php": return GetScore(Find(q), Int(q, "GameID"), null);
                case "get_score_lvl.php": return GetScore(Find(q), Int(q, "GameID"), Level(q));
                case "get_score_full_list.php": return GetScoreList(Int(q, "GameID"), null, q);
                case "get_score_lvl_list.php": return GetScoreList(Int(q, "GameID"), Level(q), q);
                case "get_score_lvl_all.php": return GetScoreAll(Find(q), Int(q, "GameID"), Int(q, "GroupID"));
                case "set_progress.php": return SetProgress(Find(q), Int(q, "GameID"), Int(q, "GroupID"), Int(q, "Level"));
                case "get_progress.php": return GetProgress(Find(q), Int(q, "GameID"), Int(q, "GroupID"));
                case "get_progress_list.php": return GetProgressList(Find(q));
                case "get_extra_count.php": return Find(q) == null ? Lines(-1) : Lines("ok", Find(q).Extras);
                case "get_extra_tan.php": return GetExtraTan(Find(q));
                case "add_extra_count.php": return AddExtraCount(Find(q), Int(q, "delta"), Int(q, "tan"), Str(q, "info"));
                case "sub_extra_count.php": return SubExtraCount(Find(q), Int(q, "delta"));
                case "log.php": return Log(q);
                case "get_friends_list.php": return GetFriendsList(Find(q));
                case "get_friends_offer_count.php": return Find(q) == null ? Lines(-1) : Lines(Offers(Find(q)).Count());
                case "get_friends_offers.php": return GetFriendsOffers(Find(q));
                case "add_friend.php": return AddFriend(Find(q), Int(q, "FriendID"));
                case "change_friend_name.php": return ChangeFriendName(Find(q), Int(q, "FriendID"), Str(q, "newName"));
                case "remove_friend.php": return RemoveFriend(Find(q), Int(q, "FriendID"));
                case "search_friends.php": return SearchFriends(Str(q, "Search"));
                default: return null;
            }
        }

        #region users

        private List<string> NewUser(string guid)
        {
            if (guid == null || !Regex.IsMatch(guid, "^[aimd?][0-9a-fA-F]{32}$"))
                return Lines(-1);
            if (fUsers.Values.Any(u => u.Guid == guid))
                return Lines(-2);

            User user = new User { Id = fNextUserId++, Guid = guid, Extras = newUserExtras };
            user.Name = "Player" + user.Id;
            fUsers.Add(user.Id, user);
            return Lines(user.Id, user.Name);
        }

        private List<string> AuthenticateGuid(int? userId, string guid)
        {
            User user;
            if (userId == null || !fUsers.TryGetValue(userId.Value, out user))
                return Lines(-3);
            if (user.Guid != guid)
                return Lines(-4);
            return Lines(user.Id, user.Name, user.Icon);
        }

        /// <summary>
        /// set_mail keeps md5(offset + pwHash) and the offset; a login sends pwHash, which must give
        /// that hash again (compared as hex digits, so case and dashes do not matter).
        /// </summary>
        private List<string> AuthenticateMail(string email, string pwHash)
        {
            User user = fUsers.Values.FirstOrDefault(u => SameText(u.Email, email));
            if (user == null)
                return Lines(-3);
            if (pwHash == null || HexDigits(user.PwCheck) != HexDigits(Md5(user.PwOffset + pwHash)))
                return Lines(-4);
            return Lines(user.Id, user.Name, user.Icon);
        }

        private List<string> ChangeName(User user, string name, int? icon)
        {
            if (user == null || string.IsNullOrWhiteSpace(name) || icon == null)
                return Lines(-1);
            if (fUsers.Values.Any(u => u != user && SameText(u.Name, name)))
                return Lines(-2);
            user.Name = name;
            user.Icon = icon.Value;
            return Lines(1);
        }

        private List<string> SetMail(User user, string email, string pwCheck, string offset)
        {
            if (user == null || string.IsNullOrWhiteSpace(email) || string.IsNullOrEmpty(pwCheck) || offset == null)
                return Lines(-1);
            if (fUsers.Values.Any(u => u != user && SameText(u.Email, email)))
                return Lines(-2);
            user.Email = email;
            user.PwCheck = pwCheck;
            user.PwOffset = offset;
            return Lines(1);
        }

        #endregion

        #region scores

        private List<string> SetScore(User user, Dictionary<string, string> q)
        {
            int? game = Int(q, "GameID"), score = Int(q, "Score");
            (int group, int level)? lvl = Level(q);
            if (user == null || game == null || lvl == null || score == null)
                return Lines(-1);

            Entry entry = GetEntry(user, game.Value, lvl.Value, q);
            if (entry.Score == null || score.Value > entry.Score.Value)
            {
                entry.Score = score.Value;
                entry.Os = Str(q, "OsType") ?? "?";
                entry.Country = Str(q, "Country") ?? string.Empty;
                entry.Date = DateTime.UtcNow;
            }
            return Lines(Rank(LevelList(game.Value, lvl.Value), user.Id), Rank(CollectionList(game.Value), user.Id));
        }

        private List<string> SetYingYangAchievement(User user, Dictionary<string, string> q)
        {
            int? game = Int(q, "GameID");
            (int group, int level)? lvl = Level(q);
            if (user == null || game == null || lvl == null)
                return Lines(-1);
            GetEntry(user, game.Value, lvl.Value, q);
            return Lines("ok");
        }

        /// <summary>
        /// The entry of a user's level, with the flags that were sent added (a flag once won stays).
        /// </summary>
        private Entry GetEntry(User user, int game, (int group, int level) lvl, Dictionary<string, string> q)
        {
            var key = (game, lvl.group, lvl.level, user.Id);
            Entry entry;
            if (!fEntries.TryGetValue(key, out entry))
            {
                entry = new Entry { Game = game, Group = lvl.group, Level = lvl.level, UserId = user.Id };
                fEntries.Add(key, entry);
            }
            entry.YingYang |= Str(q, "YingYang") == "1";
            entry.Achievement |= Str(q, "Achievement") == "1";
            entry.FullStars |= Str(q, "FullStars") == "1";
            return entry;
        }

        /// <summary>
        /// Rank and score of a user in a level, or in the whole collection when lvl is null; the
        /// rank is the user's place in the list from 0.
        /// </summary>
        private List<string> GetScore(User user, int? game, (int group, int level)? lvl)
        {
            if (user == null || game == null)
                return Lines(-1);
            List<Row> list = lvl == null ? CollectionList(game.Value) : LevelList(game.Value, lvl.Value);
            int rank = Rank(list, user.Id);
            if (rank < 0)
                return Lines(-2);
            return Lines(rank, list[rank].Score);
        }

        /// <summary>
        /// Lines of `count` scores from place `from` (the first place is 1), after the number of
        /// all scores in the list.
        /// </summary>
        private List<string> GetScoreList(int? game, (int group, int level)? lvl, Dictionary<string, string> q)
        {
            int? from = Int(q, "from"), count = Int(q, "count");
            if (game == null || from == null || count == null)
                return Lines(-1);
            List<Row> list = lvl == null ? CollectionList(game.Value) : LevelList(game.Value, lvl.Value);
            List<string> res = Lines(list.Count);
            foreach (Row row in list.Skip(Math.Max(from.Value - 1, 0)).Take(Math.Max(count.Value, 0)))
            {
                User user = fUsers[row.UserId];
                res.Add(string.Join(",", user.Id, row.Os, row.Country, FormatDate(row.Date), row.Score, user.Icon, user.Name));
            }
            return res;
        }

        private List<string> GetScoreAll(User user, int? game, int? group)
        {
            if (user == null || game == null || group == null)
                return Lines(-1);
            List<string> res = Lines("ok");
            foreach (Entry e in fEntries.Values.Where(e => e.UserId == user.Id && e.Game == game && e.Group == group).OrderBy(e => e.Level))
                res.Add(string.Join(",", e.Level, e.Score ?? 0, e.YingYang ? 1 : 0, e.Achievement ? 1 : 0, e.FullStars ? 1 : 0));
            return res;
        }

        private List<Row> LevelList(int game, (int group, int level) lvl)
        {
            return fEntries.Values
                .Where(e => e.Game == game && e.Group == lvl.group && e.Level == lvl.level && e.Score != null)
                .Select(e => new Row { UserId = e.UserId, Score = e.Score.Value, Os = e.Os, Country = e.Country, Date = e.Date })
                .OrderByDescending(r => r.Score).ThenBy(r => r.Date).ThenBy(r => r.UserId).ToList();
        }

        /// <summary>
        /// A user's collection score is the sum of the best scores of all levels of both groups;
        /// device, country and date come from the latest of them.
        /// </summary>
        private List<Row> CollectionList(int game)
        {
            return fEntries.Values
                .Where(e => e.Game == game && e.Score != null)
                .GroupBy(e => e.UserId)
                .Select(g =>
                {
                    Entry last = g.OrderByDescending(e => e.Date).First();
                    return new Row { UserId = g.Key, Score = g.Sum(e => e.Score.Value), Os = last.Os, Country = last.Country, Date = last.Date };
                })
                .OrderByDescending(r => r.Score).ThenBy(r => r.Date).ThenBy(r => r.UserId).ToList();
        }

        private static int Rank(List<Row> list, int userId)
        {
            return list.FindIndex(r => r.UserId == userId);
        }

        #endregion

        #region progress

        private List<string> SetProgress(User user, int? game, int? group, int? level)
        {
            if (user == null || game == null || group == null || level == null)
                return Lines(-1);
            fProgress[(user.Id, game.Value, group.Value)] = new Progress { Level = level.Value, Date = DateTime.UtcNow };
            return Lines(1);
        }

        /// <summary>
        /// A group with no level won (progress -1) reads as no progress.
        /// </summary>
        private List<string> GetProgress(User user, int? game, int? group)
        {
            Progress p;
            if (user == null || game == null || group == null || !fProgress.TryGetValue((user.Id, game.Value, group.Value), out p))
                return Lines(-1);
            return Lines(p.Level, FormatDate(p.Date));
        }

        private List<string> GetProgressList(User user)
        {
            if (user == null)
                return Lines(-1);
            List<string> res = Lines("ok");
            foreach (var kv in fProgress.Where(kv => kv.Key.user == user.Id).OrderBy(kv => kv.Key.game).ThenBy(kv => kv.Key.group))
                res.Add(string.Join(",", kv.Key.game, kv.Key.group, kv.Value.Level, FormatDate(kv.Value.Date)));
            return res;
        }

        #endregion

        #region extras and logs

        private List<string> GetExtraTan(User user)
        {
            if (user == null)
                return Lines(-1);
            int tan = fRandom.Next(1, int.MaxValue);
            user.OpenTans.Add(tan);
            return Lines(tan);
        }

        /// <summary>
        /// Extras are added only with a tan the user fetched before, and each tan serves once.
        /// </summary>
        private List<string> AddExtraCount(User user, int? delta, int? tan, string info)
        {
            if (user == null || delta == null || delta.Value <= 0 || tan == null || !user.OpenTans.Remove(tan.Value))
                return Lines(-1);
            user.Extras += delta.Value;
            fLogs.Add(new LogEntry { UserId = user.Id, Date = FormatDate(DateTime.UtcNow), LogId = -1, Text = info });
            return Lines("ok");
        }

        private List<string> SubExtraCount(User user, int? delta)
        {
            if (user == null || delta == null || delta.Value > 0 || user.Extras + delta.Value < 0)
                return Lines(-1);
            user.Extras += delta.Value;
            return Lines("ok");
        }

        private List<string> Log(Dictionary<string, string> q)
        {
            int? userId = Int(q, "UserID"), logId = Int(q, "LogID");
            if (userId == null || logId == null)
                return Lines(-1);
            fLogs.Add(new LogEntry { UserId = userId.Value, Date = Str(q, "LogDate"), LogId = logId.Value, Text = Str(q, "LogText") });
            return Lines(0);
        }

        #endregion

        #region friends

        /// <summary>
        /// Records of id, alias, accepted (the friend has added the user too), name and icon.
        /// </summary>
        private List<string> GetFriendsList(User user)
        {
            if (user == null)
                return Lines(-1);
            List<string> res = Lines("ok");
            foreach (var kv in user.Friends)
            {
                User friend = fUsers[kv.Key];
                res.AddRange(Lines(friend.Id, kv.Value, friend.Friends.ContainsKey(user.Id) ? 1 : 0, friend.Name, friend.Icon));
            }
            return res;
        }

        /// <summary>
        /// The users who have added this user, where this user has not added them.
        /// </summary>
        private IEnumerable<User> Offers(User user)
        {
            return fUsers.Values.Where(u => u.Friends.ContainsKey(user.Id) && !user.Friends.ContainsKey(u.Id));
        }

        private List<string> GetFriendsOffers(User user)
        {
            if (user == null)
                return Lines(-1);
            List<string> res = Lines("ok");
            foreach (User u in Offers(user))
                res.AddRange(Lines(u.Id, u.Name, u.Icon));
            return res;
        }

        private List<string> AddFriend(User user, int? friendId)
        {
            if (user == null)
                return Lines(-3);
            if (friendId == null || friendId.Value == user.Id || !fUsers.ContainsKey(friendId.Value))
                return Lines(-4);
            if (user.Friends.ContainsKey(friendId.Value))
                return Lines(-2);
            user.Friends.Add(friendId.Value, string.Empty);
            return Lines(0);
        }

        private List<string> ChangeFriendName(User user, int? friendId, string alias)
        {
            if (user == null || friendId == null || !user.Friends.ContainsKey(friendId.Value))
                return Lines(-1);
            user.Friends[friendId.Value] = alias ?? string.Empty;
            return Lines(1);
        }

        private List<string> RemoveFriend(User user, int? friendId)
        {
            if (user == null || friendId == null || !user.Friends.Remove(friendId.Value))
                return Lines(-1);
            return Lines(1);
        }

        private List<string> SearchFriends(string search)
        {
            List<string> res = Lines("ok");
            if (string.IsNullOrWhiteSpace(search))
                return res;
            foreach (User u in fUsers.Values.Where(u => u.Name.Contains(search.Trim(), StringComparison.OrdinalIgnoreCase)).Take(maxSearchResults))
                res.AddRange(Lines(u.Id, u.Name, u.Icon));
            return res;
        }

        #endregion

        #region helpers

        private User Find(Dictionary<string, string> q)
        {
            int? id = Int(q, "UserID");
            User user;
            return id != null && fUsers.TryGetValue(id.Value, out user) ? user : null;
        }

        private static string Str(Dictionary<string, string> q, string name)
        {
            string value;
            return q.TryGetValue(name, out value) ? value : null;
        }

        private static int? Int(Dictionary<string, string> q, string name)
        {
            int value;
            return int.TryParse(Str(q, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : null;
        }

        private static (int group, int level)? Level(Dictionary<string, string> q)
        {
            int? group = Int(q, "GroupID"), level = Int(q, "LevelID");
            return group == null || level == null ? null : (group.Value, level.Value);
        }

        private static List<string> Lines(params object[] values)
        {
            return values.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)).ToList();
        }

        private static bool SameText(string a, string b)
        {
            return a != null && b != null && string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        private static string Md5(string text)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text)));
        }

        private static string HexDigits(string hash)
        {
            return (hash ?? string.Empty).Replace("-", string.Empty).ToUpperInvariant();
        }

        private static string FormatDate(DateTime date)
        {
            return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        #endregion

        #region records

        private class User
        {
            internal int Id;
            internal string Guid;
            internal string Name;
            internal int Icon;
            internal string Email;
            internal string PwCheck;
            internal string PwOffset;
            internal int Extras;
            internal readonly HashSet<int> OpenTans = new HashSet<int>();
            internal readonly Dictionary<int, string> Friends = new Dictionary<int, string>();
        }

        private class Entry
        {
            internal int Game, Group, Level, UserId;
            internal int? Score;
            internal string Os, Country;
            internal DateTime Date;
            internal bool YingYang, Achievement, FullStars;
        }

        private class Row
        {
            internal int UserId, Score;
            internal string Os, Country;
            internal DateTime Date;
        }

        private class Progress
        {
            internal int Level;
            internal DateTime Date;
        }

        private class LogEntry
        {
            internal int UserId, LogId;
            internal string Date, Text;
        }

        #endregion
    }
}
