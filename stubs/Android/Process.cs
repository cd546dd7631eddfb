// Stand-in for Android's Process class (not available off Android): only the members the game
// calls. KillProcess ends this process when it is given its own id.
using System;

namespace Android.OS
{
    internal static class Process
    {
        public static int MyPid()
        {
            return Environment.ProcessId;
        }

        public static void KillProcess(int pid)
        {
            System.Diagnostics.Process.GetProcessById(pid).Kill();
        }
    }
}
