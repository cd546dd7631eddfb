namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// A teleporter's two ends; -1 marks an end that is not set.
    /// </summary>
    internal struct tTeleportRec
    {
        internal int x1;
        internal int y1;
        internal int x2;
        internal int y2;
    }
}
