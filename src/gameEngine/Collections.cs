/*
 * Plain data for progress.xml: XmlSerializer writes and reads each public field as an element
 * named after it, DateTime needs the System import, and the array below holds one entry per
 * collection, nesting level groups and levels beneath it.
 */
using System;

namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// The root of progress.xml (XmlSerializer): the collections' progress, the extras and the
    /// player's statistics, with its checksum chk. Public, as XmlSerializer needs.
    /// </summary>
    public class Collections
    {
        /// <summary>
        /// Entries are matched by their guid string when the store answers, and every matching
        /// entry whose bought flag differs is changed and saved, so a duplicate guid is saved once
        /// per entry.
        /// </summary>
        public CollectionsCollection[] Collection;
        public string chk;
        public DateTime LastLogin;
        public DateTime LastLogin2;
        public int Extras;
        public int pendingExtras;
        /// <summary>
        /// The counters below are plain ints with no bounds or checks of their own.
        /// </summary>
        public int EmeraldCollected;
        public int RubyCollected;
        public int DiamondCollected;
        public int PearlCollected;
        public int CrystalCollected;
        public int RedKeyCollected;
        public int GreenKeyCollected;
        public int BlueKeyCollected;
        public int YellowKeyCollected;
        public int WhiteKeyCollected;
        public int SkullKeyCollected;
        public int ChestsOpened;
        public int DynamiteCollected;
        public int DynamiteUsed;
        public int HammersCollected;
        public int LightswitchedUsed;
        public int NutCracked;
        public int ShieldCoinCollected;
        public int TimeCoinCollected;
        public int WheelSpinned;
        public int TurnUsed;
        public int Score;
        public int SecondsPlayed;
        public int SecondsCollected;
    }
}
