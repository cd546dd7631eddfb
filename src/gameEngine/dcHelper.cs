using System;

namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// Checks for values read from files, and the platform's threads, sleeps, web links and time
    /// formats.
    /// </summary>
    abstract class dcHelper
    {
        internal enum language { english, german }
        internal enum gameSpeed { slow, normal = 1, fast }
        internal enum analogSens { low, med = 1, high }

        /// <summary>
        /// Cuts a string read from a file to at most max characters; null becomes empty.
        /// </summary>
        internal static string CheckString(string value, int max)
        {
            if (value == null)
                return "";
            return value.Length > max ? value.Substring(0, max) : value;
        }

        /// <summary>
        /// Keeps a value read from a file between min and max.
        /// </summary>
        internal static int CheckInt(int value, int min, int max)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        /// <summary>
        /// Keeps a block code read from a file for a map of the given kind among the codes the
        /// tile tables know (0..dcConsts.highBlock); any other code becomes an empty cell.
        /// </summary>
        internal static short CorrectBlock(short block, dcBlock.Block kind)
        {
            if (block < 0 || block > dcConsts.highBlock)
                return dcConsts.Empty;
            return block;
        }

        internal abstract void Sleep(int milliseconds);
        internal abstract void StartThread(Action method);
        internal abstract void CallUrl(string url);
        internal abstract string FormatTime(int time);
        internal abstract TimeSpan TimeSpanFromSpeed(gameSpeed speed);
    }
}
