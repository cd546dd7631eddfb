/*
 * Talks to a leaderboard server in a request and callback style. Each operation builds a relative
 * command string (a script name plus query parameters). Write operations sign their parameters
 * with an MD5-style hash that ends in secretkey. The command goes to CallCommand together with a
 * completion handler and a token that carries the request's context. Each handler reads a
 * line-based text reply from a StreamReader, maps it to a LeaderboardError, may update shared
 * state (the user id from the base class, dcXnaGameBase.myPrefs, level flags, or the static
 * dcLeaderboard.submitExtrasRunning flag) and then raises the matching event. Most operations
 * first check IsAuthenticated; when it is false they raise their event at once with
 * CouldNotConnect and send nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// Overrides every operation of dcXnaLeaderboard. Some overrides are empty and neither send a
    /// request nor raise an event. The rest send commands and report results only through the
    /// events inherited from the base class.
    /// </summary>
    class dcXnaLeaderboardWeb : dcXnaLeaderboard
    {
        /// <summary>
        /// Sequence counter for registered commands. It holds the id given to the most recent
        /// CallCommand and starts at 0, so the first command gets 1.
        /// </summary>
        protected int id;
        /// <summary>
        /// Registrations made by CallCommand, keyed by the sequence id. Each entry holds the
        /// completion callback and the token for that command.
        /// </summary>
        protected Dictionary<int, CommandData> commandList;

        /// <summary>
        /// Added as the last piece of every string that is hashed into a request's code parameter,
        /// so the server can check that the parameters came from this client.
        /// </summary>
        internal const string secretkey = "SECRET_KEY_PLACEHOLDER";

        internal const string server = "http://scores.example/php/leaderboard/";

        /// <summary>
        /// Starts with no registered commands. The counter begins at 0 so that CallCommand's
        /// pre-increment hands out 1 first.
        /// </summary>
        internal dcXnaLeaderboardWeb()
        {
            this.id = 0;
            this.commandList = new Dictionary<int, CommandData>();
        }

        /// <summary>
        /// Nothing needs preparing for this implementation; the dictionary is already created in
        /// the constructor.
        /// </summary>
        internal override void Init()
        {
        }

        /// <summary>
        /// Registers a command's completion handler and token under a new id from the counter. It
        /// is virtual so a derived class can take over the request step. The command string is the
        /// first argument and is not stored in the registration record.
        /// </summary>
        protected virtual void CallCommand(string command, CommandCompletedDelegate completed, object userToken)
        {
            // Incrementing before use gives each call its own key; Dictionary.Add throws on a
            // duplicate, so the ids must stay distinct.
            id++;

            CommandData data = new CommandData();
            data.userToken = userToken;
            data.completed = completed;
            commandList.Add(id, data);
        }

        /// <summary>
        /// Escapes a value for use inside a query string, and turns both null and empty input into
        /// an empty string. For example "a b@c" becomes "a%20b%40c", so spaces, '&amp;' and '='
        /// inside user text cannot split the parameter list.
        /// </summary>
        private static string UrlParam(string value)
        {
            return string.IsNullOrEmpty(value) ? string.Empty : Uri.EscapeDataString(value);
        }

        /// <summary>
        /// Builds an optional suffix for a message: null, empty or whitespace gives an empty
        /// string, and "timeout" gives " with error: timeout".
        /// </summary>
        private string ErrorText(string error)
        {
            if (string.IsNullOrWhiteSpace(error)) return string.Empty;

            return " with error: " + error;
        }

        /// <summary>
        /// Returns the locally stored first player name from the preferences, not a value fetched
        /// from the server.
        /// </summary>
        internal override string GetName()
        {
            return dcXnaGameBase.myPrefs.PlayerName1;
        }

        /// <summary>
        /// Signs in with the stored user id and GUID. The reply goes to AuthenticateCompleted,
        /// which updates the user id and raises OnAuthenticated. There is no IsAuthenticated check,
        /// because this call is what establishes authentication.
        /// </summary>
        internal override void AuthenticateGuid()
        {
            int userId = GetUserId();
            string guid = GetUserGuid();
            // The hash covers the user id, then the GUID, then the key. The server must rebuild
            // the same concatenation in that order for the code to match.
            string hash = dcHashItem.md5.MakeHash(userId.ToString() + guid + secretkey);

            // The id and the GUID go into the query without UrlParam. The GUID that NewUser
            // creates contains only an OS type id and hex digits.
            string command = string.Format("authenticate_guid.php?UserID={0}&Guid={1}&code={2}", userId, guid, hash);
            CallCommand(command, AuthenticateCompleted, null);
        }

        /// <summary>
        /// Signs in with the stored e-mail and password hash instead of the GUID. It shares
        /// AuthenticateCompleted with AuthenticateGuid, so both paths report through
        /// OnAuthenticated.
        /// </summary>
        internal override void AuthenticateEmail()
        {
            int userId = GetUserId();
            string email = GetEmail();
            string pwHash = GetPwHash();
            // The hash is taken over the raw e-mail and password hash, while the query carries
            // their escaped forms. For example "a b@c" is hashed as it is but sent as "a%20b%40c".
            string hash = dcHashItem.md5.MakeHash(userId.ToString() + email + pwHash + secretkey);

            string command = string.Format("authenticate_mail.php?UserID={0}&Email={1}&hash={2}&code={3}",
                userId, UrlParam(email), UrlParam(pwHash), hash);
            CallCommand(command, AuthenticateCompleted, null);
        }

        /// <summary>
        /// Reads the sign-in reply. The first line is a user id: a value of 0 or more means
        /// success, and it is followed by a name line and an icon line. -3 or -4 means the id is
        /// unknown. Any other negative number, a non-numeric line, a null reader or an exception
        /// counts as a connection failure.
        /// </summary>
        private void AuthenticateCompleted(StreamReader reader, object userToken, string error)
        {
            string userName = null;
            // Starts from the icon saved in the preferences, so a failed sign-in still reports the
            // player's local icon to OnAuthenticated.
            int userIcon = (int)dcXnaGameBase.myPrefs.Icon;
            dcLeaderboard.LeaderboardError err;

            if (reader != null)
            {
                try
                {
                    string tmp = reader.ReadLine();

                    int newUserId;
                    if (Int32.TryParse(tmp, out newUserId))
                    {
                        // On success the new id is stored before the name and icon lines are read.
                        // For example the reply "42", "Ann", "3" stores 42 and reports Ann with
                        // icon 3.
                        if (newUserId >= 0)
                        {
                            SetUserId(newUserId);
                            userName = reader.ReadLine();
                            // Int32.TryParse writes 0 into its out argument when parsing fails. A
                            // missing or non-numeric icon line therefore reports icon 0, not the
                            // preference icon.
                            Int32.TryParse(reader.ReadLine(), out userIcon);
                            err = dcLeaderboard.LeaderboardError.ok;

                            // Records the login under the name returned by the server, so this
                            // runs only after a successful reply.
                            dcXnaGameBase.myLogger.Log(dcLeaderboard.LogType.Login, userName);
                        }
                        else if (newUserId == -3 || newUserId == -4)
                            err = dcLeaderboard.LeaderboardError.IDnotFound;
                        else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                    }
                    else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
                catch
                {
                    err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            // Any failure clears the user id to -1. A failed sign-in therefore leaves the client
            // unauthenticated rather than keeping an older id.
            if (err != dcLeaderboard.LeaderboardError.ok)
                SetUserId(-1);

            // The event is raised for success and for failure alike. On failure userName is still
            // null.
            if (OnAuthenticated != null)
                OnAuthenticated(this, new dcLeaderboard.LeaderboardUserEventArgs(userName, userIcon, err));
        }

        /// <summary>
        /// Asks the server to create an account for a freshly made GUID. The GUID travels as the
        /// token so that the completion can store it only once the server accepts it.
        /// </summary>
        internal override void NewUser()
        {
            // Guid.ToString() gives 36 characters with four hyphens; removing them leaves 32 hex
            // digits. These come after the OS type id, so the result is that id followed by 32 hex
            // characters.
            string guid = dcLeaderboard.LeaderboardScore.Type2Id(currentOs) + Guid.NewGuid().ToString().Replace("-", string.Empty);
            string hash = dcHashItem.md5.MakeHash(guid + secretkey);

            string command = "new_user.php?guid=" + guid + "&code=" + hash;
            // The GUID string is both sent in the query and passed as the token. NewUserCompleted
            // persists it through SetUserGuid only on success.
            CallCommand(command, NewUserCompleted, guid);
        }

        /// <summary>
        /// Reads the create-account reply: an id line and then a name line. An id of 0 or more is
        /// success, -2 means AlreadyExists, and other negatives mean CouldNotAuthenticate. A
        /// missing or blank GUID token is treated as a connection failure without reading the
        /// reply.
        /// </summary>
        private void NewUserCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;
            string name = null;

            if (reader != null)
            {
                try
                {
                    string guid = userToken as string;

                    if (!string.IsNullOrWhiteSpace(guid))
                    {
                        // Both lines are read before the id is checked. Whatever the second line
                        // holds is therefore reported as the name even when the id marks a
                        // failure.
                        string tmp1 = reader.ReadLine();
                        name = reader.ReadLine();

                        int userId;
                        if (Int32.TryParse(tmp1, out userId))
                        {
                            if (userId >= 0)
                            {
                                // The id and the GUID are saved together, and only when the id is
                                // 0 or more. AuthenticateGuid later reads both back through
                                // GetUserId and GetUserGuid.
                                SetUserId(userId);
                                SetUserGuid(guid);
                                err = dcLeaderboard.LeaderboardError.ok;
                            }
                            else if (userId == -2) err = dcLeaderboard.LeaderboardError.AlreadyExists;
                            else err = dcLeaderboard.LeaderboardError.CouldNotAuthenticate;
                        }
                        else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                    }
                    else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
                catch
                {
                    err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            // As in AuthenticateCompleted, any failure sets the user id to -1.
            if (err != dcLeaderboard.LeaderboardError.ok)
                SetUserId(-1);

            // The icon is always 0 here, because the create-account reply carries no icon line.
            if (OnNewUser != null)
                OnNewUser(this, new dcLeaderboard.LeaderboardUserEventArgs(name, 0, err));
        }

        /// <summary>
        /// Changes the player's name and icon on the server. The requested pair travels as the
        /// token, so the completion can report exactly what was asked for.
        /// </summary>
        internal override void SetName(string newName, int newIcon)
        {
            if (IsAuthenticated)
            {
                string newIconStr = newIcon.ToString();
                // The icon is converted to text once, so the hashed text and the sent text are
                // identical. The name is hashed raw but sent escaped.
                string hash = dcHashItem.md5.MakeHash(GetUserId().ToString() + newName + newIconStr + secretkey);

                string command = string.Format("change_name.php?UserID={0}&newName={1}&newIcon={2}&code={3}",
                    GetUserId(), UrlParam(newName), newIconStr, hash);
                // The token is a LeaderboardName; SetNameCompleted takes name and icon from it and
                // not from the reply.
                CallCommand(command, SetNameCompleted, new dcLeaderboard.LeaderboardName(newName, newIcon));
            }
            else
            {
                // Without an id no request is made, and listeners get a null name, icon 0 and
                // CouldNotConnect.
                if (OnUserInfoChanged != null)
                    OnUserInfoChanged(this, new dcLeaderboard.LeaderboardUserEventArgs(null, 0,
                        dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// Maps the reply to an error code. "1" is success, "-2" is AlreadyExists, any other number
        /// is CouldNotAuthenticate and non-numeric text is CouldNotConnect. Only on success are the
        /// name and icon from the token passed on.
        /// </summary>
        private void SetNameCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;
            string name = null;
            int icon = 0;

            if (reader != null)
            {
                try
                {
                    string tmp = reader.ReadLine();

                    int newUserId;
                    if (Int32.TryParse(tmp, out newUserId))
                    {
                        // The reply is parsed into a variable named newUserId, but here it is only
                        // a status code, not an id.
                        if (newUserId == -2) err = dcLeaderboard.LeaderboardError.AlreadyExists;
                        else if (newUserId == 1)
                        {
                            // Even after a "1" reply the result is CouldNotAuthenticate if the
                            // token is missing or its name is null or whitespace.
                            dcLeaderboard.LeaderboardName n = userToken as dcLeaderboard.LeaderboardName;
                            if (n != null)
                            {
                                if (!string.IsNullOrWhiteSpace(n.name))
                                {
                                    name = n.name;
                                    icon = n.icon;
                                    err = dcLeaderboard.LeaderboardError.ok;
                                }
                                else err = dcLeaderboard.LeaderboardError.CouldNotAuthenticate;
                            }
                            else err = dcLeaderboard.LeaderboardError.CouldNotAuthenticate;
                        }
                        else err = dcLeaderboard.LeaderboardError.CouldNotAuthenticate;
                    }
                    else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
                catch
                {
                    err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            // The new name is only reported through the event; this method does not write it into
            // the preferences.
            if (OnUserInfoChanged != null)
                OnUserInfoChanged(this, new dcLeaderboard.LeaderboardUserEventArgs(name, icon, err));
        }

        /// <summary>
        /// Sets the e-mail and password for the signed-in account. A new eight-part offset and the
        /// password hash are combined, and the values that will be saved locally travel as a
        /// LeaderboardAccount token.
        /// </summary>
        internal override void SetEmail(string newEmail, string newPw)
        {
            if (IsAuthenticated)
            {
                // The offset is made per call, so each change sends a different offset value.
                string pwOffset = GetOffset8();
                string pwHash = GetPwHash(newPw);
                dcLeaderboard.LeaderboardAccount newAccount = new dcLeaderboard.LeaderboardAccount(newEmail, pwHash, pwOffset);
                // hash1 binds the offset to the password hash, and it is hash1 that goes to the
                // server as the hash parameter. hash2 then signs user id, e-mail, hash1 and
                // offset, in that order, together with the key.
                string hash1 = dcHashItem.md5.MakeHash(pwOffset + pwHash);
                string hash2 = dcHashItem.md5.MakeHash(GetUserId().ToString() + newEmail + hash1 + pwOffset + secretkey);

                string command = string.Format("set_mail.php?UserID={0}&Email={1}&hash={2}&offset={3}&code={4}",
                    GetUserId(), UrlParam(newEmail), hash1, UrlParam(pwOffset), hash2);
                // The token keeps the plain password hash from GetPwHash, not hash1.
                // SetEmailCompleted stores that value in the preferences.
                CallCommand(command, SetEmailCompleted, newAccount);
            }
            else
            {
                // Without an id, listeners get CouldNotConnect and no request is sent.
                if (OnEmailPwChanged != null)
                    OnEmailPwChanged(this, new dcLeaderboard.LeaderboardErrorEventArgs(dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// "1" means success, "-2" means AlreadyExists, any other number means
        /// CouldNotAuthenticate, and non-numeric text means CouldNotConnect. Only success with a
        /// LeaderboardAccount token changes local data.
        /// </summary>
        private void SetEmailCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;

            if (reader != null)
            {
                try
                {
                    string tmp = reader.ReadLine();

                    int newUserId;
                    if (Int32.TryParse(tmp, out newUserId))
                    {
                        if (newUserId == -2) err = dcLeaderboard.LeaderboardError.AlreadyExists;
                        else if (newUserId == 1)
                        {
                            // Preferences are updated and saved only after the server confirms. A
                            // rejected change therefore leaves the old e-mail and password hash in
                            // place for AuthenticateEmail.
                            if (userToken is dcLeaderboard.LeaderboardAccount)
                            {
                                dcLeaderboard.LeaderboardAccount acc = (dcLeaderboard.LeaderboardAccount)userToken;
                                dcXnaGameBase.myPrefs.Email = acc.email;
                                dcXnaGameBase.myPrefs.PwHash = acc.pwHash;
                                dcXnaGameBase.myPrefs.Save();
                                err = dcLeaderboard.LeaderboardError.ok;
                            }
                            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                        }
                        else err = dcLeaderboard.LeaderboardError.CouldNotAuthenticate;
                    }
                    else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
                catch
                {
                    err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            if (OnEmailPwChanged != null)
                OnEmailPwChanged(this, new dcLeaderboard.LeaderboardErrorEventArgs(err));
        }

        /// <summary>
        /// Submits a level score together with its three completion flags. Rank results return
        /// through OnScoreSubmited. collectionScore and won do not go into the request.
        /// </summary>
        internal override void SetScoreLvl(Guid collectionId, int groupId, int levelId, int score, bool yingYang, bool achievement,
            bool fullStars, int collectionScore, bool won)
        {
            // The collection GUID is turned into an int before the authentication check. That
            // value is computed on both branches but used only on the signed-in branch.
            string collectionIntStr = Guid2Int(collectionId).ToString();
            if (IsAuthenticated)
            {
                string groupIdStr = groupId.ToString();
                string levelIdStr = levelId.ToString();
                string scoreStr = score.ToString();
                string osType = dcLeaderboard.LeaderboardScore.Type2Id(currentOs);
                // Each flag is sent as "1" or "0", and the hash uses the same strings, so the
                // signed text and the sent text match.
                string yingYangStr = yingYang ? "1" : "0";
                string achievementStr = achievement ? "1" : "0";
                string fullStarsStr = fullStars ? "1" : "0";
                // The hash takes the fields in the same order as the query: collection, group,
                // level, user, OS type, country, score, the three flags, then the key.
                string hash = dcHashItem.md5.MakeHash(collectionIntStr + groupIdStr + levelIdStr + GetUserId().ToString() + osType +
                    currentCountry + scoreStr + yingYangStr + achievementStr + fullStarsStr + secretkey);

                string command = string.Format("set_score.php?GameID={0}&GroupID={1}&LevelID={2}&UserID={3}&OsType={4}&Country={5}&Score={6}&YingYang={7}&Achievement={8}&FullStars={9}&code={10}",
                    collectionIntStr, groupIdStr, levelIdStr, GetUserId(), osType, currentCountry, scoreStr, yingYangStr, achievementStr, fullStarsStr, hash);
                // The token records which level was submitted, so that listeners can tell apart
                // replies for different levels.
                CallCommand(command, SetScoreLvlCompleted, new dcLeaderboard.LeaderboardLevel(collectionId, groupId, levelId));
            }
            else
            {
                // Without an id, ranks 0 and 0, an empty LeaderboardLevel and CouldNotConnect are
                // reported.
                if (OnScoreSubmited != null)
                    OnScoreSubmited(this, new dcLeaderboard.LeaderboardRankEventArgs(0, 0, false, new dcLeaderboard.LeaderboardLevel(),
                        dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// Expects two integer lines, the score rank and then the collection rank. Both must parse
        /// for ok; the level comes from the token when it is a LeaderboardLevel.
        /// </summary>
        private void SetScoreLvlCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;
            int scoreRank = -1;
            int collectionRank = -1;
            dcLeaderboard.LeaderboardLevel level = new dcLeaderboard.LeaderboardLevel();

            if (reader != null)
            {
                try
                {
                    if (userToken is dcLeaderboard.LeaderboardLevel)
                    {
                        dcLeaderboard.LeaderboardLevel result = (dcLeaderboard.LeaderboardLevel)userToken;
                        level = result;
                    }

                    string tmp1 = reader.ReadLine();
                    string tmp2 = reader.ReadLine();

                    // The out arguments are the result variables themselves, so a failed parse
                    // overwrites the -1 default. With reply "x" the score rank becomes 0 and the
                    // collection rank stays -1 because of &&. With "5" and "x" they become 5 and
                    // 0.
                    if (Int32.TryParse(tmp1, out scoreRank) && Int32.TryParse(tmp2, out collectionRank))
                        err = dcLeaderboard.LeaderboardError.ok;
                    else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
                catch
                {
                    err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            // The third event argument is always false in this handler.
            if (OnScoreSubmited != null)
                OnScoreSubmited(this, new dcLeaderboard.LeaderboardRankEventArgs(scoreRank, collectionRank, false, level, err));
        }

        /// <summary>
        /// Sends only the three completion flags for a level, without a score, OS type or country.
        /// The result is reported through OnYingYangSubmited.
        /// </summary>
        internal override void SetYingYangAchievement(Guid collectionId, int groupId, int levelId, bool yingYang, bool achievement, bool fullStars)
        {
            if (IsAuthenticated)
            {
                string collectionIntStr = Guid2Int(collectionId).ToString();
                string groupIdStr = groupId.ToString();
                string levelIdStr = levelId.ToString();
                string yingYangStr = yingYang ? "1" : "0";
                string achievementStr = achievement ? "1" : "0";
                string fullStarsStr = fullStars ? "1" : "0";
                // This hash leaves out OS type, country and score. The order is collection, group,
                // level, user, the three flags, then the key.
                string hash = dcHashItem.md5.MakeHash(collectionIntStr + groupIdStr + levelIdStr + GetUserId().ToString() + yingYangStr +
                    achievementStr + fullStarsStr + secretkey);

                string command = string.Format("set_yingyang_achievement.php?GameID={0}&GroupID={1}&LevelID={2}&UserID={3}&YingYang={4}&Achievement={5}&FullStars={6}&code={7}",
                    collectionIntStr, groupIdStr, levelIdStr, GetUserId(), yingYangStr, achievementStr, fullStarsStr, hash);
                CallCommand(command, SetYingYangAchievementCompleted, new dcLeaderboard.LeaderboardLevel(collectionId, groupId, levelId));
            }
            else
            {
                if (OnYingYangSubmited != null)
                    OnYingYangSubmited(this, new dcLeaderboard.LeaderboardLevelEventArgs(new dcLeaderboard.LeaderboardLevel(),
                        dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// Success requires the first reply line to be exactly "ok"; anything else, including a
        /// null line at end of stream, is CouldNotConnect.
        /// </summary>
        private void SetYingYangAchievementCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;
            dcLeaderboard.LeaderboardLevel level = new dcLeaderboard.LeaderboardLevel();

            if (reader != null)
            {
                try
                {
                    if (userToken is dcLeaderboard.LeaderboardLevel)
                    {
                        dcLeaderboard.LeaderboardLevel result = (dcLeaderboard.LeaderboardLevel)userToken;
                        level = result;
                    }

                    if (reader.ReadLine() == "ok")
                        err = dcLeaderboard.LeaderboardError.ok;
                    else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
                catch
                {
                    err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            if (OnYingYangSubmited != null)
                OnYingYangSubmited(this, new dcLeaderboard.LeaderboardLevelEventArgs(level, err));
        }

        /// <summary>
        /// Empty override: no request and no event.
        /// </summary>
        internal override void ClearScoreFull(Guid collectionId, bool global)
        {
        }

        /// <summary>
        /// Requests the player's rank for a whole collection. The token is built with the
        /// collection only, and GetScoreCompleted uses the token's levelIndex to choose how to
        /// report the result.
        /// </summary>
        internal override void GetScoreFull(Guid collectionId, bool global)
        {
            if (IsAuthenticated)
            {
                string collectionIntStr = Guid2Int(collectionId).ToString();

                // Read requests carry no code parameter, only the ids.
                string command = string.Format("get_score_full.php?GameID={0}&UserID={1}", collectionIntStr, GetUserId());
                CallCommand(command, GetScoreCompleted, new dcLeaderboard.LeaderboardLevel(collectionId));
            }
            else
            {
                // The not-signed-in reply uses -1 for the rank and passes the caller's global flag
                // through. The completion path always passes false instead.
                if (OnGetScoreRank != null)
                    OnGetScoreRank(this, new dcLeaderboard.LeaderboardScoreRankEventArgs(-1, 0, new dcLeaderboard.LeaderboardLevel(), 0,
                        global, dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// Empty override: no request and no event.
        /// </summary>
        internal override void ClearScoreLvl(Guid collectionId, int groupId, int levelId, bool global)
        {
        }

        /// <summary>
        /// Requests the player's rank for one level. It shares GetScoreCompleted with GetScoreFull
        /// and tells them apart through the token.
        /// </summary>
        internal override void GetScoreLvl(Guid collectionId, int groupId, int levelId, bool global)
        {
            if (IsAuthenticated)
            {
                string collectionIntStr = Guid2Int(collectionId).ToString();
                string groupIdStr = groupId.ToString();
                string levelIdStr = levelId.ToString();

                string command = string.Format("get_score_lvl.php?GameID={0}&GroupID={1}&LevelID={2}&UserID={3}",
                    collectionIntStr, groupIdStr, levelIdStr, GetUserId());
                CallCommand(command, GetScoreCompleted, new dcLeaderboard.LeaderboardLevel(collectionId, groupId, levelId));
            }
            else
            {
                if (OnGetScoreRank != null)
                    OnGetScoreRank(this, new dcLeaderboard.LeaderboardScoreRankEventArgs(-1, 0, new dcLeaderboard.LeaderboardLevel(), 0,
                        global, dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// Reads one or two integers. A first value of 0 or more is a rank and needs a second line
        /// with the collection rank. -2 means NoScoreFound, other negatives mean
        /// CouldNotAuthenticate, and non-numeric text means CouldNotConnect.
        /// </summary>
        private void GetScoreCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;
            int scoreRank = -1;
            int collectionRank = -1;
            dcLeaderboard.LeaderboardLevel level = new dcLeaderboard.LeaderboardLevel();

            if (reader != null)
            {
                try
                {
                    if (userToken is dcLeaderboard.LeaderboardLevel)
                    {
                        dcLeaderboard.LeaderboardLevel result = (dcLeaderboard.LeaderboardLevel)userToken;
                        level = result;
                    }

                    int tmp1;
                    // The first value is parsed into a separate local, so a failed parse leaves
                    // scoreRank at -1 instead of 0.
                    if (Int32.TryParse(reader.ReadLine(), out tmp1))
                    {
                        if (tmp1 >= 0)
                        {
                            scoreRank = tmp1;
                            if (Int32.TryParse(reader.ReadLine(), out collectionRank))
                                err = dcLeaderboard.LeaderboardError.ok;
                            else
                            {
                                // If the second line is missing or not a number, both ranks are
                                // put back to -1 so that a half-read result is never reported.
                                scoreRank = -1;
                                collectionRank = -1;
                                err = dcLeaderboard.LeaderboardError.CouldNotAuthenticate;
                            }
                        }
                        else if (tmp1 == -2) err = dcLeaderboard.LeaderboardError.NoScoreFound;
                        else err = dcLeaderboard.LeaderboardError.CouldNotAuthenticate;
                    }
                    else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
                catch
                {
                    err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            // A levelIndex above -1 marks a single-level request, and the rank goes in the first
            // slot with -1 in the second. Otherwise the rank goes in the second slot and the first
            // is -1. The event's global flag is false on both paths.
            if (level.levelIndex > -1)
            {
                if (OnGetScoreRank != null)
                    OnGetScoreRank(this, new dcLeaderboard.LeaderboardScoreRankEventArgs(scoreRank, -1, level,
                        collectionRank, false, err));
            }
            else
            {
                if (OnGetScoreRank != null)
                    OnGetScoreRank(this, new dcLeaderboard.LeaderboardScoreRankEventArgs(-1, scoreRank, level,
                        collectionRank, false, err));
            }
        }

        /// <summary>
        /// Empty override: no request and no event.
        /// </summary>
        internal override void ClearScoreFullList(Guid collectionId, int from, int count, bool getCount, bool global)
        {
        }

        /// <summary>
        /// Requests one page of a collection's score list, starting at from with count entries.
        /// getCount asks the server to send a total as well.
        /// </summary>
        internal override void GetScoreFullList(Guid collectionId, int from, int count, bool getCount, bool global)
        {
            if (IsAuthenticated)
            {
                string collectionIdStr = Guid2Int(collectionId).ToString();
                string fromStr = from.ToString();
                string countStr = count.ToString();
                string getCountStr = getCount ? "1" : "0";

                // The query is built by concatenation and includes neither the user id nor a hash.
                string command = "get_score_full_list.php?GameID=" + collectionIdStr + "&from=" + fromStr + "&count=" + countStr + "&getCount=" + getCountStr;
                CallCommand(command, GetScoreListCompleted, new dcLeaderboard.LeaderboardLevel(collectionId));
            }
            else
            {
                if (OnGetScoreList != null)
                    OnGetScoreList(this, new dcLeaderboard.LeaderboardScoreListEventArgs(null, new dcLeaderboard.LeaderboardLevel(),
                        0, dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// Empty override: no request and no event.
        /// </summary>
        internal override void ClearScoreLvlList(Guid collectionId, int groupId, int levelId, int from, int count, bool getCount, bool global)
        {
        }

        /// <summary>
        /// Same as GetScoreFullList but for a single level. The group and level ids are added to
        /// the query and to the token.
        /// </summary>
        internal override void GetScoreLvlList(Guid collectionId, int groupId, int levelId, int from, int count, bool getCount, bool global)
        {
            if (IsAuthenticated)
            {
                string collectionIdStr = Guid2Int(collectionId).ToString();
                string groupIdStr = groupId.ToString();
                string levelIdStr = levelId.ToString();
                string fromStr = from.ToString();
                string countStr = count.ToString();
                string getCountStr = getCount ? "1" : "0";

                string command = "get_score_lvl_list.php?GameID=" + collectionIdStr + "&GroupID=" + groupIdStr + "&LevelID=" + levelIdStr + "&from=" +
                    fromStr + "&count=" + countStr + "&getCount=" + getCountStr;
                CallCommand(command, GetScoreListCompleted, new dcLeaderboard.LeaderboardLevel(collectionId, groupId, levelId));
            }
            else
            {
                if (OnGetScoreList != null)
                    OnGetScoreList(this, new dcLeaderboard.LeaderboardScoreListEventArgs(null, new dcLeaderboard.LeaderboardLevel(),
                        0, dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// The first line is a count: 0 or more is ok and becomes the reported count, while
        /// negatives are CouldNotAuthenticate. Each later non-blank line is one comma-separated
        /// score record. Records that do not fit are skipped, and the result stays ok even if none
        /// remain.
        /// </summary>
        private void GetScoreListCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;
            int count = -1;
            dcLeaderboard.LeaderboardLevel level = new dcLeaderboard.LeaderboardLevel();
            List<dcLeaderboard.LeaderboardScore> scores = new List<dcLeaderboard.LeaderboardScore>();

            if (reader != null)
            {
                try
                {
                    if (userToken is dcLeaderboard.LeaderboardLevel)
                    {
                        dcLeaderboard.LeaderboardLevel result = (dcLeaderboard.LeaderboardLevel)userToken;
                        level = result;
                    }

                    int tmp;
                    if (Int32.TryParse(reader.ReadLine(), out tmp))
                    {
                        if (tmp >= 0)
                        {
                            count = tmp;
                            while (!reader.EndOfStream)
                            {
                                string line = reader.ReadLine();

                                if (!string.IsNullOrWhiteSpace(line))
                                {
                                    // Fields are taken by position after splitting on every comma,
                                    // so the meaning of each index depends on the exact field
                                    // order in the reply.
                                    string[] tmp2 = line.Split(',');

                                    // This local id hides the field of the same name, so the
                                    // command counter is not affected here.
                                    int id, score, offset;

                                    // A record needs at least seven fields, with fields 0, 4 and 5
                                    // numeric. A line with six fields, or with a non-numeric
                                    // score, is dropped without affecting err.
                                    if (tmp2.Length >= 7 && Int32.TryParse(tmp2[0], out id) && Int32.TryParse(tmp2[4], out score) &&
                                        Int32.TryParse(tmp2[5], out offset))
                                    {
                                        // Field 1 is converted from its type id through Id2Type.
                                        // Fields 2, 6 and 3 are passed on as text in that order,
                                        // after score, type and before id and offset, matching the
                                        // constructor's parameter order.
                                        scores.Add(new dcLeaderboard.LeaderboardScore(score, dcLeaderboard.LeaderboardScore.Id2Type(tmp2[1]), tmp2[2], tmp2[6], id, tmp2[3], offset));
                                    }
                                }
                            }
                            err = dcLeaderboard.LeaderboardError.ok;
                        }
                        else err = dcLeaderboard.LeaderboardError.CouldNotAuthenticate;
                    }
                    else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
                catch
                {
                    err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            if (OnGetScoreList != null)
                OnGetScoreList(this, new dcLeaderboard.LeaderboardScoreListEventArgs(scores, level, count, err));
        }

        /// <summary>
        /// Requests every level score in one group of a collection. The completion also brings the
        /// local level flags into line with the server.
        /// </summary>
        internal override void GetScoreLvlAll(Guid collectionId, int groupId)
        {
            if (IsAuthenticated)
            {
                string collectionIdStr = Guid2Int(collectionId).ToString();
                string groupIdStr = groupId.ToString();

                string command = string.Format("get_score_lvl_all.php?GameID={0}&GroupID={1}&UserID={2}", collectionIdStr, groupIdStr, GetUserId());
                CallCommand(command, GetScoreAllCompleted, new dcLeaderboard.LeaderboardLevel(collectionId, groupId));
            }
            else
            {
                if (OnGetScoreAll != null)
                    OnGetScoreAll(this, new dcLeaderboard.LeaderboardScoreAllEventArgs(null,
                        new dcLeaderboard.LeaderboardLevel(), dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// After an "ok" line, each record has at least five comma-separated fields: level id,
        /// score, and the three flags. Scores go into a level-to-score map. The flags are written
        /// onto the matching local level of the collection named in the token.
        /// </summary>
        private void GetScoreAllCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;
            dcLeaderboard.LeaderboardLevel level = new dcLeaderboard.LeaderboardLevel();
            Dictionary<int, int> data = new Dictionary<int, int>();

            if (reader != null)
            {
                try
                {
                    if (userToken is dcLeaderboard.LeaderboardLevel)
                    {
                        dcLeaderboard.LeaderboardLevel result = (dcLeaderboard.LeaderboardLevel)userToken;
                        level = result;
                    }

                    if (reader.ReadLine() == "ok")
                    {
                        while (!reader.EndOfStream)
                        {
                            string line = reader.ReadLine();
                            if (!string.IsNullOrWhiteSpace(line))
                            {
                                string[] tmp = line.Split(',');

                                if (tmp.Length >= 5)
                                {
                                    int levelId, score;
                                    // Only the first score for a level id is kept; the ContainsKey
                                    // check stops Add from throwing on a duplicate id later in the
                                    // reply.
                                    if (Int32.TryParse(tmp[0], out levelId) && Int32.TryParse(tmp[1], out score) && !data.ContainsKey(levelId))
                                        data.Add(levelId, score);

                                    int yingYang, achievement, fullStars;
                                    if (Int32.TryParse(tmp[2], out yingYang) && Int32.TryParse(tmp[3], out achievement) &&
                                        Int32.TryParse(tmp[4], out fullStars))
                                    {
                                        // The collection is found by the token's GUID. If the
                                        // token was missing, the default LeaderboardLevel is used
                                        // for the lookup.
                                        dcCollection col = dcXnaGameBase.GetCollectionByGuid(level.collectionId);
                                        if (col != null)
                                        {
                                            dcLevelgroup group = null;
                                            // Group 0 selects the main group and 1 the bonus
                                            // group; any other group id leaves group null, so no
                                            // flags are written.
                                            if (level.groupId == 0)
                                                group = col.MainGroup;
                                            else if (level.groupId == 1)
                                                group = col.BonusGroup;
                                            if (group != null)
                                            {
                                                dcLevel lvl = group.Level(levelId);
                                                if (lvl != null)
                                                {
                                                    // A flag counts as set only when it equals 1, so a
                                                    // value of 2 counts as cleared. The three properties
                                                    // are assigned only if at least one differs from its
                                                    // local value.
                                                    if (lvl.YingYangCollected != (yingYang == 1) ||
                                                        lvl.AchievementComplete != (achievement == 1) ||
                                                        lvl.FullStarsComplete != (fullStars == 1))
                                                    {
                                                        lvl.YingYangCollected = yingYang == 1;
                                                        lvl.AchievementComplete = achievement == 1;
                                                        lvl.FullStarsComplete = fullStars == 1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        err = dcLeaderboard.LeaderboardError.ok;
                    }
                    else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
                catch
                {
                    err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            if (OnGetScoreAll != null)
                OnGetScoreAll(this, new dcLeaderboard.LeaderboardScoreAllEventArgs(data, level, err));
        }

        /// <summary>
        /// Stores how far the player has progressed in a group. levelProgress is hashed and sent as
        /// the Level parameter.
        /// </summary>
        internal override void SetProgress(Guid collectionId, int groupId, int levelProgress)
        {
            if (IsAuthenticated)
            {
                string collectionIdStr = Guid2Int(collectionId).ToString();
                // The hash order is collection, group, user, progress, then the key.
                string hash = dcHashItem.md5.MakeHash(collectionIdStr + groupId.ToString() + GetUserId().ToString() + levelProgress.ToString() + secretkey);

                string command = string.Format("set_progress.php?GameID={0}&GroupID={1}&UserID={2}&Level={3}&code={4}",
                    collectionIdStr, groupId, GetUserId(), levelProgress, hash);
                CallCommand(command, SetProgressCompleted, new dcLeaderboard.LeaderboardLevel(collectionId, groupId));
            }
            else
            {
                if (OnProgressSubmited != null)
                    OnProgressSubmited(this, new dcLeaderboard.LeaderboardLevelgroupEventArgs(new dcLeaderboard.LeaderboardLevel(),
                        dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// A numeric first line of 0 or more is ok, a negative one is CouldNotAuthenticate and
        /// non-numeric text is CouldNotConnect. The token only identifies which group the answer
        /// belongs to.
        /// </summary>
        private void SetProgressCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;
            dcLeaderboard.LeaderboardLevel level = new dcLeaderboard.LeaderboardLevel();

            if (reader != null)
            {
                try
                {
                    if (userToken is dcLeaderboard.LeaderboardLevel)
                    {
                        dcLeaderboard.LeaderboardLevel result = (dcLeaderboard.LeaderboardLevel)userToken;
                        level = result;
                    }

                    int tmp;
                    if (Int32.TryParse(reader.ReadLine(), out tmp))
                    {
                        if (tmp >= 0)
                            err = dcLeaderboard.LeaderboardError.ok;
                        else err = dcLeaderboard.LeaderboardError.CouldNotAuthenticate;
                    }
                    else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
                catch
                {
                    err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            if (OnProgressSubmited != null)
                OnProgressSubmited(this, new dcLeaderboard.LeaderboardLevelgroupEventArgs(level, err));
        }

        /// <summary>
        /// Requests stored progress for one group. The completion reports the progress value and an
        /// extra text line.
        /// </summary>
        internal override void GetProgress(Guid collectionId, int groupId)
        {
            if (IsAuthenticated)
            {
                string collectionIdStr = Guid2Int(collectionId).ToString();

                string command = string.Format("get_progress.php?GameID={0}&GroupID={1}&UserID={2}",
                    collectionIdStr, groupId, GetUserId());
                CallCommand(command, GetProgressCompleted, new dcLeaderboard.LeaderboardLevel(collectionId, groupId));
            }
            else
            {
                if (OnGetProgress != null)
                    OnGetProgress(this, new dcLeaderboard.LeaderboardProgressEventArgs(new dcLeaderboard.LeaderboardLevel(),
                        0, null, dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// A first line of 0 or more is the progress and is followed by an extras line. A negative
        /// value means NoProgressFound and keeps progress at -1 with empty extras.
        /// </summary>
        private void GetProgressCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;
            dcLeaderboard.LeaderboardLevel level = new dcLeaderboard.LeaderboardLevel();
            int levelProgress = -1;
            string extras = String.Empty;

            if (reader != null)
            {
                try
                {
                    if (userToken is dcLeaderboard.LeaderboardLevel)
                    {
                        dcLeaderboard.LeaderboardLevel result = (dcLeaderboard.LeaderboardLevel)userToken;
                        level = result;
                    }

                    int tmp;
                    if (Int32.TryParse(reader.ReadLine(), out tmp))
                    {
                        if (tmp >= 0)
                        {
                            levelProgress = tmp;
                            // ReadLine returns null at end of stream, so a reply with only the
                            // progress line reports null extras instead of the empty default.
                            extras = reader.ReadLine();
                            err = dcLeaderboard.LeaderboardError.ok;
                        }
                        else err = dcLeaderboard.LeaderboardError.NoProgressFound;
                    }
                    else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
                catch
                {
                    err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            if (OnGetProgress != null)
                OnGetProgress(this, new dcLeaderboard.LeaderboardProgressEventArgs(level, levelProgress, extras, err));
        }

        /// <summary>
        /// Requests progress for all collections and groups of the signed-in user; the completion
        /// needs no token.
        /// </summary>
        internal override void GetProgressList()
        {
            if (IsAuthenticated)
            {
                string command = string.Format("get_progress_list.php?UserID={0}", GetUserId());
                CallCommand(command, GetProgressListCompleted, null);
            }
            else
            {
                if (OnGetProgressList != null)
                    OnGetProgressList(this, new dcLeaderboard.LeaderboardProgressListEventArgs(null, dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// After an "ok" line, each non-blank record has at least four comma-separated fields:
        /// collection int, group id, progress, and extras text. Records with a non-numeric first
        /// three fields are skipped.
        /// </summary>
        private void GetProgressListCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;
            List<dcLeaderboard.LeaderboardProgress> list = new List<dcLeaderboard.LeaderboardProgress>();

            if (reader != null)
            {
                try
                {
                    string status = reader.ReadLine();
                    // Only an exact "ok" is accepted; a blank or missing status line gives
                    // CouldNotConnect, just as any other text does.
                    if (!string.IsNullOrWhiteSpace(status) && status == "ok")
                    {
                        while (!reader.EndOfStream)
                        {
                            string line = reader.ReadLine();

                            if (!string.IsNullOrWhiteSpace(line))
                            {
                                string[] tmp = line.Split(',');

                                int collectionIntStr, groupIdStr, levelProgress;
                                if (tmp.Length >= 4 && Int32.TryParse(tmp[0], out collectionIntStr) &&
                                    Int32.TryParse(tmp[1], out groupIdStr) && Int32.TryParse(tmp[2], out levelProgress))
                                {
                                    list.Add(new dcLeaderboard.LeaderboardProgress(collectionIntStr, groupIdStr, levelProgress, tmp[3]));
                                }
                            }
                        }
                        err = dcLeaderboard.LeaderboardError.ok;
                    }
                    else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
                catch
                {
                    err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            if (OnGetProgressList != null)
                OnGetProgressList(this, new dcLeaderboard.LeaderboardProgressListEventArgs(list, err));
        }

        /// <summary>
        /// Requests the server-side count of extras for the signed-in user, reported through
        /// OnGetExtras.
        /// </summary>
        internal override void GetExtraCount()
        {
            if (IsAuthenticated)
            {
                string command = string.Format("get_extra_count.php?UserID={0}", GetUserId());
                CallCommand(command, GetExtraCountCompleted, null);
            }
            else
            {
                if (OnGetExtras != null)
                    OnGetExtras(this, new dcLeaderboard.LeaderboardExtrasEventArgs(0, dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// Needs an "ok" line followed by an integer line. A missing or non-numeric second line is
        /// CouldNotConnect. If parsing fails, extra is reset to 0 by TryParse.
        /// </summary>
        private void GetExtraCountCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;
            int extra = 0;

            if (reader != null)
            {
                try
                {
                    string status = reader.ReadLine();
                    if (!string.IsNullOrWhiteSpace(status) && status == "ok")
                    {
                        // EndOfStream is checked so that a reply holding only "ok" is reported as
                        // a failure.
                        if (!reader.EndOfStream)
                        {
                            if (Int32.TryParse(reader.ReadLine(), out extra))
                                err = dcLeaderboard.LeaderboardError.ok;
                            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                        }
                        else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                    }
                    else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
                catch
                {
                    err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            if (OnGetExtras != null)
                OnGetExtras(this, new dcLeaderboard.LeaderboardExtrasEventArgs(extra, err));
        }

        /// <summary>
        /// Changes the extras count by delta. Only one change may be in flight, guarded by the
        /// static submitExtrasRunning flag. A positive delta takes two round trips; zero or a
        /// negative delta takes one.
        /// </summary>
        internal override void SetExtraCount(int delta)
        {
            // When the flag is already set or the user is not signed in, the caller gets delta 0
            // and CouldNotConnect, and the flag is not touched.
            if (IsAuthenticated && !dcLeaderboard.submitExtrasRunning)
            {
                // Set before any request is registered. It is cleared only in GetExtraTanCompleted
                // on failure or in SetExtraCountCompleted.
                dcLeaderboard.submitExtrasRunning = true;

                string command;
                string deltaStr = delta.ToString();

                // For a positive delta a one-time number (tan) is fetched first.
                // GetExtraTanCompleted then sends the actual add with that number; delta travels
                // as the token.
                if (delta > 0)
                {
                    string deltaHash = dcHashItem.md5.MakeHash(GetUserId().ToString() + secretkey);
                    command = string.Format("get_extra_tan.php?UserID={0}&code={1}", GetUserId(), deltaHash);
                    CallCommand(command, GetExtraTanCompleted, delta);
                }
                else
                {
                    // Zero and negative deltas go straight to sub_extra_count, signed over user
                    // id, delta and the key.
                    string hash = dcHashItem.md5.MakeHash(GetUserId().ToString() + deltaStr + secretkey);
                    command = string.Format("sub_extra_count.php?UserID={0}&delta={1}&code={2}",
                        GetUserId(), deltaStr, hash);
                    CallCommand(command, SetExtraCountCompleted, delta);
                }
            }
            else
            {
                if (OnSetExtras != null)
                    OnSetExtras(this, new dcLeaderboard.LeaderboardExtrasDeltaEventArgs(0, dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// Continues a positive extras change. A reply of -1 or less, non-numeric text or a null
        /// reader ends the chain: OnSetExtras is raised and the flag is cleared. On success the
        /// second request is registered and no event is raised yet.
        /// </summary>
        private void GetExtraTanCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;
            int delta = 0;

            if (reader != null)
            {
                try
                {
                    if (userToken is int)
                    {
                        int result = (int)userToken;
                        delta = result;
                    }

                    int tan;
                    // For example, with a token of 5 and a reply of "17", the next command carries
                    // delta=5, tan=17, info "update delta=5" and a hash over the user id, "5",
                    // "17", that info and the key.
                    if (Int32.TryParse(reader.ReadLine(), out tan) && tan > -1)
                    {
                        string deltaStr = delta.ToString();
                        string tanStr = tan.ToString();
                        string info = "update delta=" + deltaStr;
                        string hash = dcHashItem.md5.MakeHash(GetUserId().ToString() + deltaStr + tanStr + info + secretkey);
                        // The info text contains a space and '=', so it is escaped in the query
                        // but hashed raw.
                        string command = string.Format("add_extra_count.php?UserID={0}&delta={1}&tan={2}&info={3}&code={4}",
                            GetUserId(), deltaStr, tanStr, UrlParam(info), hash);
                        // The add request reuses SetExtraCountCompleted, which reports the final
                        // result and clears the flag for both the add path and the subtract path.
                        CallCommand(command, SetExtraCountCompleted, delta);
                        err = dcLeaderboard.LeaderboardError.ok;
                    }
                    else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
                catch
                {
                    err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            // Success is deliberately silent here, because the event for the whole change comes
            // from SetExtraCountCompleted.
            if (err != dcLeaderboard.LeaderboardError.ok)
            {
                if (OnSetExtras != null)
                    OnSetExtras(this, new dcLeaderboard.LeaderboardExtrasDeltaEventArgs(delta, err));

                dcLeaderboard.submitExtrasRunning = false;
            }
        }

        /// <summary>
        /// Final step of any extras change. An exact "ok" line is success. The delta from the token
        /// is reported either way.
        /// </summary>
        private void SetExtraCountCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;
            int delta = 0;

            if (reader != null)
            {
                try
                {
                    if (userToken is int)
                    {
                        int result = (int)userToken;
                        delta = result;
                    }

                    string status = reader.ReadLine();
                    if (!string.IsNullOrWhiteSpace(status) && status == "ok")
                        err = dcLeaderboard.LeaderboardError.ok;
                    else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
                catch
                {
                    err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            if (OnSetExtras != null)
                OnSetExtras(this, new dcLeaderboard.LeaderboardExtrasDeltaEventArgs(delta, err));

            // Cleared on every outcome, so the next SetExtraCount is allowed again after this
            // reply.
            dcLeaderboard.submitExtrasRunning = false;
        }

        /// <summary>
        /// Submits the pending extras from saved progress through the normal SetExtraCount path and
        /// its busy guard. A pending value of 0 is sent as a subtract with delta 0.
        /// </summary>
        internal override void UpdateExtraCount()
        {
            SetExtraCount(dcXnaGameBase.myProgress.myXmlCollections.pendingExtras);
        }

        /// <summary>
        /// Sends one log entry. There is no IsAuthenticated check, so it also runs when the user id
        /// is -1. The caller's id travels as the token so that the completion can report which
        /// entry was accepted.
        /// </summary>
        internal override void Log(dcLeaderboard.LogType logType, string logText, DateTime logDate, int id)
        {
            string userIdStr = GetUserId().ToString();
            string logTypeStr = ((int)logType).ToString();
            // Uses a fixed pattern of year, month and day, then 24-hour time to the second. The
            // same string is hashed and, escaped, sent.
            string logDateStr = logDate.ToString("yyyy-MM-dd HH:mm:ss");
            // The hash order is user id, date, type number, text, then the key. This differs from
            // the query order, which lists the type after the date.
            string hash = dcHashItem.md5.MakeHash(userIdStr + logDateStr + logTypeStr + logText + secretkey);

            string command = "log.php?UserID=" + userIdStr + "&LogDate=" + UrlParam(logDateStr) + "&LogID=" + logTypeStr + "&LogText=" + UrlParam(logText) + "&code=" + hash;
            CallCommand(command, LogCompleted, id);
        }

        /// <summary>
        /// An exact "0" reply is success. Any other reply, a null reader or an exception is a
        /// failure.
        /// </summary>
        private void LogCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;
            int id = -1;

            if (reader != null)
            {
                try
                {
                    if (userToken is int)
                    {
                        int result = (int)userToken;
                        id = result;
                    }

                    string tmp = reader.ReadLine();
                    if (tmp == "0") err = dcLeaderboard.LeaderboardError.ok;
                    else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
                catch
                {
                    err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            // The event is raised only on success, so a failed log entry produces no notification
            // at all.
            if (err == dcLeaderboard.LeaderboardError.ok)
            {
                if (OnLogCompleted != null)
                    OnLogCompleted(this, new dcLeaderboard.LeaderboardLogCompletedEventArgs(id, err));
            }
        }

        /// <summary>
        /// Requests the signed-in user's friends; the completion reads fixed five-line records.
        /// </summary>
        internal override void GetFriendsList()
        {
            if (IsAuthenticated)
            {
                string command = string.Format("get_friends_list.php?UserID={0}", GetUserId());
                CallCommand(command, GetFriendsListCompleted, null);
            }
            else
            {
                if (OnGetFriendsList != null)
                    OnGetFriendsList(this, new dcLeaderboard.LeaderboardFriendsListEventArgs(null, dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// After an "ok" line, the reply is read in groups of five lines: user id, e-mail, accepted
        /// flag, name, icon. Groups whose id or icon do not parse are dropped.
        /// </summary>
        private void GetFriendsListCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;
            List<dcLeaderboard.LeaderboardFriend> list = new List<dcLeaderboard.LeaderboardFriend>();

            if (reader != null)
            {
                try
                {
                    string status = reader.ReadLine();
                    if (status == "ok")
                    {
                        while (!reader.EndOfStream)
                        {
                            string strUserId = reader.ReadLine();
                            string strMail = reader.ReadLine();
                            // Accepted is true only for exactly "1".
                            string strAccepted = reader.ReadLine();
                            string strName = reader.ReadLine();
                            string strIcon = reader.ReadLine();
                            int userId, icon;
                            // If the stream ends inside a group, the remaining ReadLine calls
                            // return null, the parse fails and that incomplete group is dropped.
                            if (Int32.TryParse(strUserId, out userId) && Int32.TryParse(strIcon, out icon))
                                list.Add(new dcLeaderboard.LeaderboardFriend(userId, strName, strMail, icon, strAccepted == "1"));
                        }
                        err = dcLeaderboard.LeaderboardError.ok;
                    }
                    else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
                catch
                {
                    err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            if (OnGetFriendsList != null)
                OnGetFriendsList(this, new dcLeaderboard.LeaderboardFriendsListEventArgs(list, err));
        }

        /// <summary>
        /// Asks how many friend offers are waiting; reported through OnGetFriendOfferCount.
        /// </summary>
        internal override void GetFriendsOfferCount()
        {
            if (IsAuthenticated)
            {
                string command = string.Format("get_friends_offer_count.php?UserID={0}", GetUserId());
                CallCommand(command, GetFriendsOfferCountCompleted, null);
            }
            else
            {
                if (OnGetFriendOfferCount != null)
                    OnGetFriendOfferCount(this, new dcLeaderboard.LeaderboardFriendOfferCountEventArgs(0, dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// A positive integer is ok and is reported as the count. Zero or a negative number is
        /// reported as count 0 with CouldNotConnect, the same as a failure.
        /// </summary>
        private void GetFriendsOfferCountCompleted(StreamReader reader, object userToken, string error)
        {
            int count = 0;
            dcLeaderboard.LeaderboardError err;

            if (reader != null)
            {
                try
                {
                    if (Int32.TryParse(reader.ReadLine(), out count))
                    {
                        if (count <= 0)
                        {
                            count = 0;
                            err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                        }
                        else err = dcLeaderboard.LeaderboardError.ok;
                    }
                    else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
                catch
                {
                    err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            if (OnGetFriendOfferCount != null)
                OnGetFriendOfferCount(this, new dcLeaderboard.LeaderboardFriendOfferCountEventArgs(count, err));
        }

        /// <summary>
        /// Requests the pending friend offers; the completion reads three-line records.
        /// </summary>
        internal override void GetFriendsOfferList()
        {
            if (IsAuthenticated)
            {
                string command = string.Format("get_friends_offers.php?UserID={0}", GetUserId());
                CallCommand(command, GetFriendsOfferListCompleted, null);
            }
            else
            {
                if (OnGetFriendsOfferList != null)
                    OnGetFriendsOfferList(this, new dcLeaderboard.LeaderboardFriendsListEventArgs(null, dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// After an "ok" line, records are groups of three lines: friend id, name, icon. Groups
        /// whose id or icon do not parse are dropped.
        /// </summary>
        private void GetFriendsOfferListCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;
            List<dcLeaderboard.LeaderboardFriend> list = new List<dcLeaderboard.LeaderboardFriend>();

            if (reader != null)
            {
                try
                {
                    string status = reader.ReadLine();
                    if (status == "ok")
                    {
                        while (!reader.EndOfStream)
                        {
                            string strFriendId = reader.ReadLine();
                            string strName = reader.ReadLine();
                            string strIcon = reader.ReadLine();
                            int friendId, icon;
                            // The name is passed in both the name and the e-mail positions, and
                            // accepted is false, because an offer record has no e-mail or accepted
                            // line.
                            if (Int32.TryParse(strFriendId, out friendId) && Int32.TryParse(strIcon, out icon))
                                list.Add(new dcLeaderboard.LeaderboardFriend(friendId, strName, strName, icon, false));
                        }
                        err = dcLeaderboard.LeaderboardError.ok;
                    }
                    else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
                catch
                {
                    err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            if (OnGetFriendsOfferList != null)
                OnGetFriendsOfferList(this, new dcLeaderboard.LeaderboardFriendsListEventArgs(list, err));
        }

        /// <summary>
        /// Adds a friend by id. The id is hashed with the user id and passed as the token, so the
        /// completion can report which friend it concerns.
        /// </summary>
        internal override void AddFriend(int friendId)
        {
            if (IsAuthenticated)
            {
                string hash = dcHashItem.md5.MakeHash(GetUserId().ToString() + friendId.ToString() + secretkey);

                string command = string.Format("add_friend.php?UserID={0}&FriendId={1}&code={2}",
                    GetUserId(), friendId, hash);
                CallCommand(command, AddFriendCompleted, friendId);
            }
            else
            {
                if (OnAddFriend != null)
                    OnAddFriend(this, new dcLeaderboard.LeaderboardFriendEventArgs(0, dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// The token must be an int, otherwise the result is CouldNotConnect with friend id 0 and
        /// the reply is not read. Reply codes: 0 is ok, -2 AlreadyExists, -3 UserNotFound, -4
        /// FriendNotFound, and anything else CouldNotConnect.
        /// </summary>
        private void AddFriendCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;
            int newFriendId = 0;

            if (reader != null)
            {
                if (userToken is int)
                {
                    int result = (int)userToken;
                    newFriendId = result;

                    try
                    {
                        int tmp;
                        if (Int32.TryParse(reader.ReadLine(), out tmp))
                        {
                            switch (tmp)
                            {
                                case 0: err = dcLeaderboard.LeaderboardError.ok; break;
                                case -2: err = dcLeaderboard.LeaderboardError.AlreadyExists; break;
                                case -3: err = dcLeaderboard.LeaderboardError.UserNotFound; break;
                                case -4: err = dcLeaderboard.LeaderboardError.FriendNotFound; break;
                                default: err = dcLeaderboard.LeaderboardError.CouldNotConnect; break;
                            }
                        }
                        else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                    }
                    catch
                    {
                        err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                    }
                }
                else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            if (OnAddFriend != null)
                OnAddFriend(this, new dcLeaderboard.LeaderboardFriendEventArgs(newFriendId, err));
        }

        /// <summary>
        /// Renames a friend on the server. The name is hashed raw and sent escaped; the friend id
        /// travels as the token.
        /// </summary>
        internal override void ChangeFriendName(int friendId, string newName)
        {
            if (IsAuthenticated)
            {
                string hash = dcHashItem.md5.MakeHash(GetUserId().ToString() + friendId.ToString() + newName + secretkey);

                string command = string.Format("change_friend_name.php?UserID={0}&FriendID={1}&newName={2}&code={3}",
                    GetUserId(), friendId, UrlParam(newName), hash);
                CallCommand(command, ChangeFriendNameCompleted, friendId);
            }
            else
            {
                if (OnChangeFriendName != null)
                    OnChangeFriendName(this, new dcLeaderboard.LeaderboardFriendEventArgs(0, dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// The token must be an int for the reply to be read. Only an exact "1" counts as success.
        /// </summary>
        private void ChangeFriendNameCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;
            int changedFriendId = 0;

            if (reader != null)
            {
                if (userToken is int)
                {
                    int result = (int)userToken;
                    changedFriendId = result;

                    try
                    {
                        if (reader.ReadLine() == "1") err = dcLeaderboard.LeaderboardError.ok;
                        else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                    }
                    catch
                    {
                        err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                    }
                }
                else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            if (OnChangeFriendName != null)
                OnChangeFriendName(this, new dcLeaderboard.LeaderboardFriendEventArgs(changedFriendId, err));
        }

        /// <summary>
        /// Removes a friend. The request is signed over user id and friend id, and the friend id is
        /// the token for the completion.
        /// </summary>
        internal override void RemoveFriend(int friendId)
        {
            if (IsAuthenticated)
            {
                string hash = dcHashItem.md5.MakeHash(GetUserId().ToString() + friendId.ToString() + secretkey);

                string command = string.Format("remove_friend.php?UserID={0}&FriendID={1}&code={2}",
                    GetUserId(), friendId, hash);
                CallCommand(command, RemoveFriendCompleted, friendId);
            }
            else
            {
                if (OnRemoveFriend != null)
                    OnRemoveFriend(this, new dcLeaderboard.LeaderboardFriendEventArgs(0, dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// The token must be an int for the reply to be read. An exact "1" is success and anything
        /// else CouldNotConnect.
        /// </summary>
        private void RemoveFriendCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;
            int removedFriendId = 0;

            if (reader != null)
            {
                if (userToken is int)
                {
                    int result = (int)userToken;
                    removedFriendId = result;

                    try
                    {
                        if (reader.ReadLine() == "1") err = dcLeaderboard.LeaderboardError.ok;
                        else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                    }
                    catch
                    {
                        err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                    }
                }
                else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            if (OnRemoveFriend != null)
                OnRemoveFriend(this, new dcLeaderboard.LeaderboardFriendEventArgs(removedFriendId, err));
        }

        /// <summary>
        /// Searches for other players by text. The search is escaped, and the request carries
        /// neither the user id nor a hash.
        /// </summary>
        internal override void SearchFriends(string search)
        {
            if (IsAuthenticated)
            {
                string command = "search_friends.php?Search=" + UrlParam(search);
                CallCommand(command, SearchFriendsCompleted, null);
            }
            else
            {
                if (OnSearchFriends != null)
                    OnSearchFriends(this, new dcLeaderboard.LeaderboardFriendsListEventArgs(null, dcLeaderboard.LeaderboardError.CouldNotConnect));
            }
        }

        /// <summary>
        /// Reads the same three-line records as the offer list (id, name, icon), with the name also
        /// in the e-mail position and accepted false.
        /// </summary>
        private void SearchFriendsCompleted(StreamReader reader, object userToken, string error)
        {
            dcLeaderboard.LeaderboardError err;
            List<dcLeaderboard.LeaderboardFriend> list = new List<dcLeaderboard.LeaderboardFriend>();

            if (reader != null)
            {
                try
                {
                    string status = reader.ReadLine();
                    if (status == "ok")
                    {
                        while (!reader.EndOfStream)
                        {
                            string strUserId = reader.ReadLine();
                            string strName = reader.ReadLine();
                            string strIcon = reader.ReadLine();
                            int userId, icon;
                            if (Int32.TryParse(strUserId, out userId) && Int32.TryParse(strIcon, out icon))
                                list.Add(new dcLeaderboard.LeaderboardFriend(userId, strName, strName, icon, false));
                        }
                        err = dcLeaderboard.LeaderboardError.ok;
                    }
                    else err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
                catch
                {
                    err = dcLeaderboard.LeaderboardError.CouldNotConnect;
                }
            }
            else err = dcLeaderboard.LeaderboardError.CouldNotConnect;

            if (OnSearchFriends != null)
                OnSearchFriends(this, new dcLeaderboard.LeaderboardFriendsListEventArgs(list, err));
        }

        /// <summary>
        /// Empty override: no request and no event.
        /// </summary>
        internal override void StartPlaying(dcCollection collection)
        {
        }

        /// <summary>
        /// Empty override: no request and no event.
        /// </summary>
        internal override void StopPlaying(dcCollection collection)
        {
        }

        /// <summary>
        /// Signature of every completion handler above. Each handler treats a null reader as
        /// CouldNotConnect and reads the reply line by line; none of them reads the error argument.
        /// </summary>
        internal delegate void CommandCompletedDelegate(StreamReader reader, object userToken, string error);

        /// <summary>
        /// Registration record stored in commandList, pairing a completion handler with the token
        /// that CallCommand received.
        /// </summary>
        protected class CommandData
        {
            internal object userToken;
            internal CommandCompletedDelegate completed;
        }
    }
}
