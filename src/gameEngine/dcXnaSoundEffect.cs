using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// Plays the game's 61 samples ("sound/s00" ... "sound/s60") as MonoGame sound effects, each
    /// with a fixed number of voices: a sample whose voices all still sound is not started again.
    /// </summary>
    class dcXnaSoundEffect : dcXnaSound
    {
        internal const int SampleCount = 61;

        readonly int fVoices;
        SoundEffect[] fSamples;
        internal SoundEffectInstance[,] fSoundMap;

        internal dcXnaSoundEffect(int voices)
        {
            fVoices = voices;
        }

        internal override void LoadContent(ContentManager Content)
        {
            fSamples = new SoundEffect[SampleCount];
            for (int i = 0; i < SampleCount; i++)
            {
                fSamples[i] = Content.Load<SoundEffect>("sound/s" + i.ToString("00"));
            }
            InitSoundMap();
        }

        /// <summary>
        /// Stops and drops the voices of the last game and makes fresh ones.
        /// </summary>
        internal override void InitSoundMap()
        {
            if (fSoundMap != null)
            {
                foreach (SoundEffectInstance voice in fSoundMap)
                {
                    voice.Stop();
                    voice.Dispose();
                }
            }
            fSoundMap = new SoundEffectInstance[SampleCount, fVoices];
            for (int i = 0; i < SampleCount; i++)
            {
                for (int v = 0; v < fVoices; v++)
                {
                    fSoundMap[i, v] = fSamples[i].CreateInstance();
                }
            }
        }

        /// <summary>
        /// Starts the sample on its first silent voice; does nothing while sound is off.
        /// </summary>
        internal override void PlaySample(int id, float volume)
        {
            if (!SoundEnabled)
                return;
            for (int v = 0; v < fVoices; v++)
            {
                SoundEffectInstance voice = fSoundMap[id, v];
                if (voice.State == SoundState.Stopped)
                {
                    voice.Volume = volume;
                    voice.Play();
                    return;
                }
            }
        }

        internal override void StopSample(int id)
        {
            for (int v = 0; v < fVoices; v++)
            {
                fSoundMap[id, v].Stop();
            }
        }
    }
}
