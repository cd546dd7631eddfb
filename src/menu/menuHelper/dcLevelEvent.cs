using DiamondCaves.gameEngine;

namespace DiamondCaves.menu.menuHelper
{
    /// <summary>
    /// Menu event that names the level it is about (skip a level, play a level).
    /// </summary>
    internal class dcLevelEvent : dcEvent
    {
        internal dcLevel level;

        internal dcLevelEvent(dcLevel level)
        {
            this.level = level;
        }
    }
}
