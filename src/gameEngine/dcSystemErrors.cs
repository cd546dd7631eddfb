namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// Error codes of the system functions (quick save); 0 means no error.
    /// </summary>
    internal enum dcSystemErrors
    {
        wrongQuicksaveFormat = 1,
        corruptQuicksaveFile = 2
    }
}
