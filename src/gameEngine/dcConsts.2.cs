namespace DiamondCaves.gameEngine
{
    static partial class dcConsts
    {
        /// <summary>
        /// NoMove is zero, so a default tPlayerMove means standing still.
        /// </summary>
        internal enum tPlayerMove { NoMove = 0, MoveLeft, MoveRight, MoveUp, MoveDown };
        internal enum tPlayerAnim { NoAnim = 0, AnimStand, AnimLeft, AnimRight, AnimUp, AnimDown, AnimPushLeft, AnimPushRight };
        /// <summary>
        /// Belt states alternate stop and move; each stop value records which direction the belt
        /// turns next.
        /// </summary>
        internal enum tConveyorBeltMove { BeltStopBeforeLeft = 0, BeltMoveLeft, BeltStopBeforeRight, BeltMoveRight};
    }
}
