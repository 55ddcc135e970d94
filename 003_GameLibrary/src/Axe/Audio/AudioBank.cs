namespace GameLibrary.Axe.Audio
{
    /// <summary>
    /// A fixed group of sounds.
    /// </summary>
    public class AudioBank
    {
        private Audio[] audio;

        public AudioBank(params Audio[] audio)
        {
            this.audio = audio;
        }

        public Audio[] Audio
        {
            get { return audio; }
        }
    }
}
