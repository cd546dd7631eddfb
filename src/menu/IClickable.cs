/*
 * Declares a contract for menu elements that react to a click position.
 */
namespace DiamondCaves.menu
{
    interface IClickable
    {
        void Click(int x, int y);
    }
}
