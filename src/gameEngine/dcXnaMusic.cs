/*
 * Plays one looping song through the XNA MediaPlayer and fades its volume on background threads.
 * LoadContent has to run first so that mySong is set. Start, FadeIn, FadeOut and FadeOutStop each
 * launch a worker only when that worker's thread field is null and the player state fits, and each
 * worker clears its field when it ends so a later request can start one. _volume holds the target
 * level: fades move MediaPlayer.Volume toward it or toward zero, and a fade-in stops early once a
 * fade-out thread exists.
 */
using Microsoft.Xna.Framework.Media;
using System.Threading;

namespace DiamondCaves.gameEngine
{
    class dcXnaMusic: dcMusic
    {
        protected float _volume = 1f;
        protected override float GetVolume()
        {
            return _volume;
        }
        /// <summary>
        /// The player volume is written even when the value is unchanged, so any level a fade has
        /// left on MediaPlayer.Volume is overwritten.
        /// </summary>
        protected override void SetVolume(float value)
        {
            if (value != _volume)
            {
                _volume = value;
            }

            MediaPlayer.Volume = value;
        }

        protected Song mySong;
        internal override void LoadContent(Microsoft.Xna.Framework.Content.ContentManager Content, float initialVolume)
        {
            mySong = Content.Load<Song>("music/Seeker3");
            Volume = initialVolume;
        }
        protected bool starting = false;
        protected bool fadein = false;
        protected bool fadeout = false;

        protected System.Threading.Thread StartThread, FadeOutThread, FadeInThread;

        internal override void Start()
        {
            // The null check keeps a second request from creating another starter while the first
            // is still waiting for the song to load.
            if (MediaPlayer.State != MediaState.Playing && StartThread == null)
            {
                StartThread = new Thread(StartMethod);
                StartThread.Start();
            }
        }

        internal override void Stop()
        {
            MediaPlayer.Stop();
        }

        internal override void FadeIn()
        {
            if (MediaPlayer.State != MediaState.Playing && FadeInThread == null)
            {
                // Only a paused song is resumed and faded; a stopped one goes through Start, which
                // plays at _volume at once with no fade.
                if (MediaPlayer.State == MediaState.Paused)
                {
                    FadeInThread = new Thread(FadeInMethod);
                    FadeInThread.Start();
                }
                else
                {
                    Start();
                }
            }
        }

        internal override void FadeOut()
        {
            if (MediaPlayer.State == MediaState.Playing && FadeOutThread == null)
            {
                FadeOutThread = new Thread(FadeOutMethod);
                FadeOutThread.Start();
            }
        }

        internal override void FadeOutStop()
        {
            if (MediaPlayer.State == MediaState.Playing && FadeOutThread == null)
            {
                FadeOutThread = new Thread(FadeOutMethod2);
                FadeOutThread.Start();
            }
        }

        protected void StartMethod()
        {
            // A target below 0.01 counts as muted and the song is not started, but StartThread is
            // still cleared afterwards.
            if (_volume >= .01f)
            {
                // Waits at most 40 × 250 ms = 10 seconds for mySong to be set, then calls Play
                // with whatever mySong holds.
                for (int i = 40; mySong == null && i > 0; i--)
                {
                    Thread.Sleep(250);
                }
                MediaPlayer.Volume = _volume;
                MediaPlayer.IsRepeating = true;
                MediaPlayer.Play(mySong);
            }

            StartThread = null;
        }

        protected void FadeOutMethod()
        {
            if (MediaPlayer.State == MediaState.Playing)
            {
                // Lowers the volume by 0.01 every 15 ms, so from 1.0 it takes about 100 steps or
                // 1.5 seconds; 667 caps the step count. The pause leaves the volume near zero, and
                // FadeInMethod raises it again.
                for (int i = 667; MediaPlayer.Volume >= .01f && i > 0; i--)
                {
                    MediaPlayer.Volume -= .01f;
                    Thread.Sleep(15);
                }
                MediaPlayer.Pause();
            }

            FadeOutThread = null;
        }

        protected void FadeOutMethod2()
        {
            if (MediaPlayer.State == MediaState.Playing)
            {
                for (int i = 667; MediaPlayer.Volume >= .01f && i > 0; i--)
                {
                    // Steps of 0.1 reach silence in about 10 steps; Stop runs even when the song
                    // was not playing.
                    MediaPlayer.Volume -= .1f;
                    Thread.Sleep(15);
                }
            }

            MediaPlayer.Stop();

            FadeOutThread = null;
        }

        private void FadeInMethod()
        {

            if (MediaPlayer.State == MediaState.Paused)
            {
                MediaPlayer.Resume();
                // Raises the volume by 0.01 every 15 ms up to _volume, and ends as soon as a
                // fade-out thread is set so the two loops do not work against each other.
                for (int i = 667; (MediaPlayer.Volume < _volume && FadeOutThread == null && i > 0); i--)
                {
                    MediaPlayer.Volume += .01f;
                    Thread.Sleep(15);
                }
            }

            FadeInThread = null;
        }

        internal override bool IsPlaying()
        {
            return (MediaPlayer.State == MediaState.Playing);
        }

        protected override void Cleanup()
        {
            if (mySong != null)
            {
                mySong.Dispose();
                mySong = null;
            }
        }
    }
}
