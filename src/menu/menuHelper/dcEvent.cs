using System;

namespace DiamondCaves.menu.menuHelper
{
    /// <summary>
    /// Event data of a menu event (a button, a back key). Menus raise it with the shared
    /// withoutTouch instance, which carries nothing further.
    /// </summary>
    internal class dcEvent : EventArgs
    {
        /// <summary>
        /// The one instance menus pass when an event has no data of its own.
        /// </summary>
        internal static readonly dcEvent withoutTouch = new dcEvent();
    }
}
