using System;
using System.IO;
using DiamondCaves.gameEngine;

namespace dc5Droid
{
    /// <summary>
    /// Progress and statistics in progress.xml in the app's private folder.
    /// </summary>
    internal class dcProgressAndroid : dcProgress
    {
        readonly string fFileName;
        readonly object fSaveLock = new object();

        internal dcProgressAndroid(string fileName)
        {
            fFileName = dcPrefsAndroid.PrivatePath(fileName);
        }

        /// <summary>
        /// Without the file, Init starts the progress afresh.
        /// </summary>
        internal override void Load()
        {
            if (File.Exists(fFileName))
            {
                using (FileStream stream = File.OpenRead(fFileName))
                {
                    LoadFromStream(stream);
                }
            }
        }

        internal override void Save()
        {
            lock (fSaveLock)
            {
                ImportFromLevels();
                using (FileStream stream = File.Create(fFileName))
                {
                    SaveToStream(stream);
                }
            }
        }

        internal override bool CheckWriteAccess()
        {
            try
            {
                string probe = fFileName + ".tmp";
                File.WriteAllText(probe, "");
                File.Delete(probe);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The store's answer whether a collection is bought goes to its bought flag, which is
        /// saved when it changes. The store answers on its own threads.
        /// </summary>
        internal void SaveTransactionState(object sender, dcTransactions.TransactionGuidEventArgs e)
        {
            if (e.error != dcTransactions.TransactionError.Purchased && e.error != dcTransactions.TransactionError.notPurchased)
                return;
            string bought = e.error == dcTransactions.TransactionError.Purchased ? "1" : "0";
            lock (fSaveLock)
            {
                foreach (CollectionsCollection col in myXmlCollections.Collection)
                {
                    if (col.guid == e.item.ToString() && col.bought != bought)
                    {
                        col.bought = bought;
                        Save();
                    }
                }
            }
        }
    }
}
