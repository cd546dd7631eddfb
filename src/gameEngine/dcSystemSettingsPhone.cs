/*
 * Fixes the phone build's platform options. Name and mail editing, always saving scores, full
 * score sync and level group purchases are on. The friends menu, control and screen mode changes,
 * two players and extras purchases are off.
 */
using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace DiamondCaves.gameEngine
{
    class dcSystemSettingsPhone : dcXnaSystemSettings
    {
        internal override bool CanChangeName { get { return true; } }
        internal override bool CanSetMail { get { return true; } }
        internal override bool HasFriendsMenu { get { return false; } }
        internal override bool AlwaysSaveScore { get { return true; } }
        internal override bool CanChangeControls { get { return false; } }
        internal override bool CanChangeScreenmode { get { return false; } }
        internal override bool Has2Players { get { return false; } }
        /// <summary>
        /// All four default zoom levels return 0 on this platform.
        /// </summary>
        internal override int GetDefaultZoomSmall { get { return 0; } }
        internal override int GetDefaultZoomMed { get { return 0; } }
        internal override int GetDefaultZoomHigh { get { return 0; } }
        internal override int GetDefaultZoomUltra { get { return 0; } }
        internal override bool SyncFullScores { get { return true; } }
        internal override bool BuyExtras { get { return false; } }
        internal override bool BuyLevelgroups { get { return true; } }
        /// <summary>
        /// The safe-area values are the only writable settings here. They are stored in horiz and
        /// vert below, which stay 0 until something sets them.
        /// </summary>
        internal override float SafeAreaHorizontal { get { return horiz; } set { horiz = value; } }
        internal override float SafeAreaVertical { get { return vert; } set { vert = value; } }
        internal override bool SkipMedium2 { get { return true; } }
        internal override bool MobileTiming { get { return true; } }

        internal float horiz, vert;
    }
}
