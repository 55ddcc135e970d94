using BraveTo.SunBurn.Framework.Audio;
using BraveTo.SunBurn.Framework.Content;

namespace GameLibrary.Axe.Audio
{
    /// <summary>
    /// A sound definition: the content asset to play and a playback length in milliseconds after
    /// which its instances stop. The SoundEffect stays null until LoadContent runs.
    /// </summary>
    public class Audio : AudioInstanceFactory
    {
        private string assetName;
        private int length;
        private SoundEffect effect;

        public Audio(string assetName, int length)
        {
            this.assetName = assetName;
            this.length = length;
        }

        public SoundEffect Effect
        {
            get { return effect; }
        }

        public void LoadContent(ContentDatabase content)
        {
            effect = content.Load<SoundEffect>(assetName);
        }

        public AudioInstance NewInstance(int flags)
        {
            return new AudioInstance(this, flags, length);
        }
    }
}
