using Microsoft.Xna.Framework.Content;

namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// The game's sound on the XNA side: the samples are loaded through the ContentManager and
    /// play only while sound is on; the map's samples play at the game volume.
    /// </summary>
    abstract class dcXnaSound : dcSound
    {
        internal bool SoundEnabled;
        protected float fGameVolume = 1f;

        internal abstract void LoadContent(ContentManager Content);

        /// <summary>
        /// Sets up the samples for a new game, so nothing of the last one still sounds.
        /// </summary>
        internal abstract void InitSoundMap();

        internal abstract void PlaySample(int id, float volume);

        internal void SetGameVolume(float volume)
        {
            fGameVolume = volume;
        }

        internal override void PlayGameSample(int id)
        {
            PlaySample(id, fGameVolume);
        }
    }
}
