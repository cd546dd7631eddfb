/*
 * Base for lookups that return a string for a key.
 */
namespace DiamondCaves.gameEngine
{
    abstract class dcLocalizer
    {
        internal abstract string GetString(string key);
    }
}
