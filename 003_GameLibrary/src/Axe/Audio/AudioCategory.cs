namespace GameLibrary.Axe.Audio
{
    /// <summary>
    /// Category flags beside those of GameAudio; Game is the next free bit.
    /// </summary>
    public static class AudioCategory
    {
        public const int Game = (1 << 4);
    }
}
