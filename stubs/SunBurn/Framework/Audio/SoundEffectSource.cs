// Stand-in for SunBurn's SoundEffectSource (BraveTo.SunBurn.Framework.Audio): one playback of a
// sound, with real state and settings but no output. A silent sound has no length of its own, so a
// source plays until it is paused or stopped.
namespace BraveTo.SunBurn.Framework.Audio
{
    public class SoundEffectSource
    {
        internal SoundEffectSource()
        {
            State = SoundState.Stopped;
            Volume = 1f;
        }

        public SoundState State { get; private set; }

        public float Volume { get; set; }

        public bool Looped { get; set; }

        /// <summary>
        /// -1 full left, 0 centre, 1 full right.
        /// </summary>
        public float Pan { get; set; }

        public void Play()
        {
            State = SoundState.Playing;
        }

        /// <summary>
        /// Pauses a playing source; a stopped one stays stopped.
        /// </summary>
        public void Pause()
        {
            if (State == SoundState.Playing)
                State = SoundState.Paused;
        }

        public void Stop()
        {
            Stop(true);
        }

        /// <summary>
        /// A silent sound has no tail to let play out, so both kinds of stop end it at once.
        /// </summary>
        public void Stop(bool immediate)
        {
            State = SoundState.Stopped;
        }
    }
}
