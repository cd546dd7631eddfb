/*
 * Phone logger whose Load and Save overrides do nothing, so no log persists.
 */
using Microsoft.Xna.Framework;

namespace DiamondCaves.gameEngine
{
    class dcLoggerPhone : dcLogger
    {
        internal override void Load()
        {
        }

        internal override void Save()
        {
        }
    }
}
