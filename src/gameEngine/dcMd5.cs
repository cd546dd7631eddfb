namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// The platform's MD5: each platform gives one (dcHashItem.md5) for file hashes, progress
    /// checksums and the leaderboard's request codes.
    /// </summary>
    abstract class dcMd5
    {
        /// <summary>
        /// The MD5 of the text as hex byte pairs joined by dashes, e.g. "07-33-3B-...".
        /// </summary>
        internal abstract string MakeHash(string text);
    }
}
