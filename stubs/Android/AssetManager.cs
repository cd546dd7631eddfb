// Stand-in for Android's AssetManager (not available off Android): it serves the files of the
// Assets folder beside the program, as the Android package serves its assets.
using System;
using System.IO;
using System.Linq;

namespace Android.Content.Res
{
    internal class AssetManager
    {
        readonly string fRoot;

        public AssetManager(string root)
        {
            fRoot = root;
        }

        public AssetManager() : this(Path.Combine(AppContext.BaseDirectory, "Assets"))
        {
        }

        public Stream Open(string fileName)
        {
            return File.OpenRead(Path.Combine(fRoot, fileName));
        }

        public string[] List(string path)
        {
            string dir = Path.Combine(fRoot, path);
            if (!Directory.Exists(dir))
                return new string[0];
            return Directory.GetFileSystemEntries(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }
    }
}
