/*
 * Keeps a lock-guarded list of log entries, saves it after every change and sends it to the
 * leaderboard. Subclasses supply Load and Save, and the stream helpers here write a count line
 * followed by three lines per entry. Init must run first: it creates the list, loads it and sets
 * nextId past the highest ID.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DiamondCaves.gameEngine
{
    abstract class dcLogger
    {
        protected object listLock = new object();

        /// <summary>
        /// Stored as three lines: the type as a short, the text, and the date from
        /// DateTime.ToBinary; the ID is not written.
        /// </summary>
        protected class dcLogEntry
        {
            internal dcLeaderboard.LogType logType;
            internal string logText;
            internal DateTime logDate;
            internal int logID;

            internal void SaveToWriter(StreamWriter writer)
            {
                writer.WriteLine((short)logType);
                writer.WriteLine(logText);
                writer.WriteLine(logDate.ToBinary());
            }

            /// <summary>
            /// A missing or unparsable line gives SeeText or DateTime.MinValue instead of an
            /// exception; the text comes from one ReadLine, so only single-line text round-trips.
            /// </summary>
            internal void LoadFromReader(StreamReader reader)
            {
                short val;
                if (short.TryParse(reader.ReadLine(), out val))
                    logType = (dcLeaderboard.LogType)val;
                else
                    logType = dcLeaderboard.LogType.SeeText;

                logText = reader.ReadLine();

                long lval;
                if (long.TryParse(reader.ReadLine(), out lval))
                    logDate = DateTime.FromBinary(lval);
                else
                    logDate = DateTime.MinValue;
            }
        }

        protected List<dcLogEntry> LogList;
        internal int nextId;

        internal abstract void Load();
        internal abstract void Save();

        internal void Init()
        {
            LogList = new List<dcLogEntry>();
            Load();
            lock (listLock)
            {
                // Starting from -1 makes an empty list yield nextId 0.
                nextId = -1;
                foreach (var item in LogList)
                {
                    nextId = Math.Max(nextId, item.logID);
                }
                nextId++;
            }
        }

        /// <summary>
        /// Hands every stored entry to the leaderboard, newest first, with its ID; entries stay in
        /// the list until RemoveLog takes them out.
        /// </summary>
        internal void SendLogs()
        {
            lock (listLock)
            {
                for (int i = LogList.Count - 1; i >= 0; i--)
                {
                    dcLogEntry entry = LogList[i];
                    dcXnaGameBase.myLeaderboard.Log(entry.logType, entry.logText, entry.logDate, entry.logID);
                }
            }
        }

        /// <summary>
        /// Negative IDs are ignored; only the first match is removed, and the list is saved at
        /// once.
        /// </summary>
        internal void RemoveLog(int id)
        {
            if (id > -1)
            {
                lock (listLock)
                {
                    for (int i = 0; i < LogList.Count; i++)
                    {
                        if (LogList[i].logID == id)
                        {
                            LogList.RemoveAt(i);
                            Save();
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// IDs are not stored, so loading renumbers entries from 0 in file order; a missing or bad
        /// count line leaves the list empty.
        /// </summary>
        protected void LoadFromStream(Stream stream)
        {
            lock (listLock)
            {
                LogList.Clear();
                nextId = 0;
                using (StreamReader reader = new StreamReader(stream))
                {
                    int count;
                    if (int.TryParse(reader.ReadLine(), out count))
                        for (int i = 0; i < count; i++)
                        {
                            dcLogEntry entry = new dcLogEntry();
                            entry.LoadFromReader(reader);
                            entry.logID = nextId;
                            nextId++;
                            LogList.Add(entry);
                        }
                }
            }
        }

        protected void SaveToStream(Stream stream)
        {
            using (StreamWriter writer = new StreamWriter(stream))
            {
                writer.WriteLine(LogList.Count);
                lock (listLock)
                {
                    foreach (dcLogEntry item in LogList)
                    {
                        item.SaveToWriter(writer);
                    }
                }
            }
        }

        /// <summary>
        /// Appends the entry with the next ID, then saves and resends the whole list, so every call
        /// writes storage and sends all unremoved entries again.
        /// </summary>
        internal void Log(dcLeaderboard.LogType logType, string logText)
        {
            dcLogEntry entry = new dcLogEntry();
            entry.logID = nextId;
            nextId++;
            entry.logDate = DateTime.Now;
            entry.logText = logText;
            entry.logType = logType;

            lock (listLock)
            {
                LogList.Add(entry);
            }

            Save();
            SendLogs();
        }
        internal void LogText(string logText)
        {
            Log(dcLeaderboard.LogType.SeeText, logText);
        }

        internal void LogLevelSkip(dcLevel lvl)
        {
            // Semicolon-separated fields: the collection ID as an integer from Guid2Int, the group
            // kind from IDint, and HighestLevelWon at the time of the skip.
            Log(dcLeaderboard.LogType.levelSkip, string.Format("{0};{1};{2}", dcXnaGameBase.myLeaderboard.Guid2Int(lvl.Owner.Owner.ID), lvl.Owner.IDint, lvl.Owner.HighestLevelWon));
        }

        internal void LogExtrasUsed(dcLevel lvl, bool extraDynamite, bool extraHammer, bool extraTime, bool extraForce)
        {
            // Nothing is logged unless at least one extra was used; the flags become four digits,
            // so dynamite and time alone give "1010".
            if (extraDynamite | extraHammer | extraTime | extraForce)
                Log(dcLeaderboard.LogType.extrasUsed, string.Format("{0};{1};{2}{3}{4}{5}", dcXnaGameBase.myLeaderboard.Guid2Int(lvl.Owner.Owner.ID), lvl.LevelIndex, extraDynamite ? 1 : 0, extraHammer ? 1 : 0, extraTime ? 1 : 0, extraForce ? 1 : 0));
        }
    }
}
