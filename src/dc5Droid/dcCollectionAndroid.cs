using System;
using System.Collections.Generic;
using System.IO;
using Android.Content.Res;
using DiamondCaves.gameEngine;

namespace dc5Droid
{
    /// <summary>
    /// A collection shipped in the app's assets (dc5_*.dc5col), read through the AssetManager.
    /// The assets are read-only.
    /// </summary>
    internal class dcCollectionAndroid : dcCollection
    {
        readonly AssetManager myAssetManager;
        readonly string fFileName;

        internal dcCollectionAndroid(AssetManager assetManager, string fileName)
        {
            myAssetManager = assetManager;
            fFileName = fileName;
        }

        /// <summary>
        /// The collections of the assets, in the order of their file names. With full false only
        /// their headers (ID, names, title map) are read, and Load reads the rest; with full true
        /// they are loaded whole, and one whose group hashes do not match is left out.
        /// </summary>
        internal static List<dcCollection> GetCollections(bool full, AssetManager assetManager)
        {
            List<dcCollection> collections = new List<dcCollection>();
            foreach (string fileName in assetManager.List(""))
            {
                if (!fileName.StartsWith(folderPrefix, StringComparison.Ordinal) || !fileName.EndsWith(fileExtension, StringComparison.Ordinal))
                    continue;
                dcCollectionAndroid col = new dcCollectionAndroid(assetManager, fileName);
                if (full)
                {
                    if (!col.Load())
                        continue;
                }
                else
                {
                    using (BinaryReader myReader = new BinaryReader(assetManager.Open(fileName)))
                    {
                        col.LoadHeaderFromReader(myReader);
                    }
                }
                collections.Add(col);
            }
            return collections;
        }

        internal override bool IsDc3Group()
        {
            return false;
        }

        /// <summary>
        /// Reads the collection from its asset; false when a group's hash does not match.
        /// </summary>
        internal override bool Load()
        {
            using (BinaryReader myReader = new BinaryReader(myAssetManager.Open(fFileName)))
            {
                return LoadFromReader(myReader);
            }
        }

        internal override void Save()
        {
            throw new NotSupportedException("The collections in the assets are read-only.");
        }
    }
}
