namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// The game's sound as the map sees it: it starts and stops samples by their id (0..60).
    /// </summary>
    abstract class dcSound
    {
        internal enum Samples { Collect_diamond = 0 }

        /// <summary>
        /// Plays a sample at the game volume.
        /// </summary>
        internal abstract void PlayGameSample(int id);

        /// <summary>
        /// Stops a sample that is still sounding.
        /// </summary>
        internal abstract void StopSample(int id);
    }
}
