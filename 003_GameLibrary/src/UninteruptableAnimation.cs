namespace GameLibrary
{
    /// <summary>
    /// Keys of Player.uninteruptableAnimations, which are AnimationType values.
    /// </summary>
    public enum UninteruptableAnimation
    {
        Faint = (int)AnimationType.Faint,
        Slam = (int)AnimationType.SwingGeneric
    }
}
