/*
 * Gives the engine one platform-neutral handle on background music: a platform subclass supplies
 * every operation, and Volume reads and writes through the protected GetVolume and SetVolume pair.
 */
using Microsoft.Xna.Framework.Content;

namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// The game's background music: loading, starting, stopping, fading and its volume.
    /// </summary>
    abstract class dcMusic
    {
        /// <summary>
        /// Wraps the two abstract accessors, so callers see one property.
        /// </summary>
        internal float Volume
        {
            get { return GetVolume(); }
            set { SetVolume(value); }
        }

        protected abstract float GetVolume();
        protected abstract void SetVolume(float value);
        protected abstract void Cleanup();

        /// <summary>
        /// The first level comes in as initialVolume; later changes go through Volume.
        /// </summary>
        internal abstract void LoadContent(ContentManager Content, float initialVolume);
        internal abstract void Start();
        internal abstract void Stop();
        internal abstract void FadeIn();
        internal abstract void FadeOut();
        internal abstract void FadeOutStop();
        internal abstract bool IsPlaying();
    }
}
