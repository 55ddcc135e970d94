// Stand-in for SunBurn's SoundEffect (BraveTo.SunBurn.Framework.Audio). The game's sounds are not
// shipped: ContentDatabase hands out a silent sound for each, and nothing is ever played aloud.
namespace BraveTo.SunBurn.Framework.Audio
{
    public class SoundEffect
    {
        internal SoundEffect()
        {
        }

        /// <summary>
        /// A new playback source of this sound, stopped.
        /// </summary>
        public SoundEffectSource CreateSource(bool strongReference)
        {
            return new SoundEffectSource();
        }
    }
}
