/*
 * Gathers, as abstract properties that a platform class supplies, the switches and numbers the
 * menus and the game read to decide what to offer and where to place it. Only the two safe-area
 * margins can be written.
 */
namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// What the platform allows and how it behaves: menus, controls, purchases, default zoom,
    /// safe area and timing.
    /// </summary>
    abstract class dcXnaSystemSettings
    {
        internal abstract bool CanChangeName { get; }
        internal abstract bool CanSetMail { get; }
        internal abstract bool HasFriendsMenu { get; }
        internal abstract bool AlwaysSaveScore { get; }
        internal abstract bool CanChangeControls { get; }
        internal abstract bool CanChangeScreenmode { get; }
        internal abstract bool Has2Players { get; }
        internal abstract int GetDefaultZoomSmall { get; }
        internal abstract int GetDefaultZoomMed { get; }
        internal abstract int GetDefaultZoomHigh { get; }
        internal abstract int GetDefaultZoomUltra { get; }
        internal abstract bool SyncFullScores { get; }
        internal abstract bool BuyExtras { get; }
        internal abstract bool BuyLevelgroups { get; }
        /// <summary>
        /// Menus add these margins to their edge offsets once, when their constructors place the
        /// controls, so a later change does not move controls already built.
        /// </summary>
        internal abstract float SafeAreaHorizontal { get; set; }
        internal abstract float SafeAreaVertical { get; set; }
        internal abstract bool SkipMedium2 { get; }
        internal abstract bool MobileTiming { get; }
    }
}
