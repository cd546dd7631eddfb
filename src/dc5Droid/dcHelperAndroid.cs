using System;
using System.Diagnostics;
using System.Threading;
using DiamondCaves.gameEngine;

namespace dc5Droid
{
    /// <summary>
    /// The platform's threads, sleeps and web links, and the game's time formats.
    /// </summary>
    internal class dcHelperAndroid : dcHelper
    {
        internal override void Sleep(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        /// <summary>
        /// A background thread, so it does not keep the program alive when the game ends.
        /// </summary>
        internal override void StartThread(Action method)
        {
            new Thread(new ThreadStart(method)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Hands the address to the system's opener (the browser); without one the link stays
        /// unopened.
        /// </summary>
        internal override void CallUrl(string url)
        {
            ProcessStartInfo info = new ProcessStartInfo("xdg-open") { UseShellExecute = false };
            info.ArgumentList.Add(url);
            try
            {
                Process.Start(info)?.Dispose();
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
        }

        /// <summary>
        /// The map's time in seconds as minutes and seconds, e.g. 200 as "3:20".
        /// </summary>
        internal override string FormatTime(int time)
        {
            return (time / 60).ToString() + ":" + (time % 60).ToString("00");
        }

        /// <summary>
        /// How long one step of the game takes at the given speed; normal is MonoGame's frame time
        /// (1/60 s).
        /// </summary>
        internal override TimeSpan TimeSpanFromSpeed(gameSpeed speed)
        {
            switch (speed)
            {
                case gameSpeed.slow:
                    return TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 50);
                case gameSpeed.fast:
                    return TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 75);
                default:
                    return TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);
            }
        }
    }
}
