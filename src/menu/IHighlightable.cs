/*
 * Declares a contract for menu elements that draw their own highlighted state.
 */
namespace DiamondCaves.menu
{
    interface IHighlightable
    {
        void DrawHighlight();
    }
}
