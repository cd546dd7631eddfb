namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// The kinds of block maps that a block code is read for (dcHelper.CorrectBlock).
    /// </summary>
    static class dcBlock
    {
        internal enum Block { ySTITLE }
    }
}
