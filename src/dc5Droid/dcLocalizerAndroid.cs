using System.Collections.Generic;
using System.Xml.Linq;
using Android.Content.Res;
using DiamondCaves.gameEngine;

namespace dc5Droid
{
    /// <summary>
    /// The game's texts from the assets strings-en.xml and strings-de.xml (Android's
    /// &lt;resources&gt;&lt;string name="key"&gt; form), in the language the prefs chose.
    /// </summary>
    internal class dcLocalizerAndroid : dcLocalizer
    {
        readonly Dictionary<string, string> fEnglish;
        readonly Dictionary<string, string> fGerman;

        internal dcLocalizerAndroid()
        {
            AssetManager assets = new AssetManager();
            fEnglish = ReadStrings(assets, "strings-en.xml");
            fGerman = ReadStrings(assets, "strings-de.xml");
        }

        static Dictionary<string, string> ReadStrings(AssetManager assets, string fileName)
        {
            Dictionary<string, string> strings = new Dictionary<string, string>();
            using (var stream = assets.Open(fileName))
            {
                foreach (XElement element in XDocument.Load(stream).Root.Elements("string"))
                    strings[(string)element.Attribute("name")] = element.Value;
            }
            return strings;
        }

        /// <summary>
        /// A key without a text answers with the key itself.
        /// </summary>
        internal override string GetString(string key)
        {
            string text;
            Dictionary<string, string> strings = dcXnaGameBase.myPrefs.German ? fGerman : fEnglish;
            return strings.TryGetValue(key, out text) ? text : key;
        }
    }
}
