/*
 * Holds the saved preferences as a plain object tree that XmlSerializer maps to XML: each public
 * field of GlobalSettings becomes one child element of Global, named as the field.
 */
namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// The player's settings as XmlSerializer reads and writes them (prefs.xml); all of them stand
    /// in Global. The types are public because XmlSerializer handles no others.
    /// </summary>
    public class dcPrefsXml
    {
        /// <summary>
        /// Set here so that a fresh instance, or a file with no Global element, still yields a
        /// settings object rather than null.
        /// </summary>
        public GlobalSettings Global = new GlobalSettings();

        public class GlobalSettings
        {
            public float SoundVolume;
            public float MusicVolume;
            public int TouchCrossPositionX;
            public int TouchCrossPositionY;
            public string PlayerName1;
            public string PlayerName2;
            public int Speed;
            public bool ShowTitleSafe;
            public int AnalogSensitivity;
            public bool ShowSeconds;
            public bool FastDynamite;
            public int UserId;
            public string UserGuid;
            public int Icon;
            public bool FullScreen;
            public int ScreenWidth;
            public int ScreenHeight;
            public bool ClassicScoreText;
            /// <summary>
            /// The twelve key fields, six per player, follow the order of dcInput.dcKeys: up, down,
            /// left, right, touch, ignit.
            /// </summary>
            public int Player1_up;
            public int Player1_down;
            public int Player1_left;
            public int Player1_right;
            public int Player1_touch;
            public int Player1_ignit;
            public int Player2_up;
            public int Player2_down;
            public int Player2_left;
            public int Player2_right;
            public int Player2_touch;
            public int Player2_ignit;
            public int LogoColor;
            public bool FastExit;
            public bool vSync;
            public string Email;
            public string pwHash;
            /// <summary>
            /// Renaming any field changes its element name, so files saved before would no longer
            /// fill it and it would keep its default.
            /// </summary>
            public int Zoom;
        }
    }
}
