using System;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using DiamondCaves.gameEngine;

namespace dc5Droid
{
    /// <summary>
    /// The player's settings in prefs.xml in the app's private folder; without the file they are
    /// reset to their defaults. The language follows the system's.
    /// </summary>
    internal class dcPrefsAndroid : dcXnaPrefs
    {
        internal dcPrefsAndroid()
        {
            fGerman = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "de";
        }

        /// <summary>
        /// A file of the app's private folder, which is created when missing.
        /// </summary>
        internal static string PrivatePath(string fileName)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "dc5Droid");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, fileName);
        }

        internal override bool Load()
        {
            bool loaded = false;
            try
            {
                using (FileStream stream = File.OpenRead(PrivatePath(prefsName)))
                {
                    config = (dcPrefsXml)new XmlSerializer(typeof(dcPrefsXml)).Deserialize(stream);
                }
                CalcZoomOffsetDiv();
                loaded = true;
            }
            catch (Exception)
            {
                config = new dcPrefsXml();
                Reset();
            }
            UpdateKeys();
            return loaded;
        }

        internal override bool Save(bool force)
        {
            if (!force && !fHasChanged)
                return true;
            try
            {
                using (FileStream stream = File.Create(PrivatePath(prefsName)))
                {
                    new XmlSerializer(typeof(dcPrefsXml)).Serialize(stream, config);
                }
                fHasChanged = false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The phone version has no trial: its collections are bought one by one.
        /// </summary>
        protected override bool GetTrialMode()
        {
            return false;
        }

        /// <summary>
        /// The phone's back button leads back through the menus.
        /// </summary>
        protected override bool GetBackMenu()
        {
            return true;
        }
    }
}
