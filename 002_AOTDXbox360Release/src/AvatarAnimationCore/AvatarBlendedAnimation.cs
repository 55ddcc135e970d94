namespace AvatarAnimationCore
{
    /// <summary>
    /// A blend of avatar animations; its content carries no data.
    /// </summary>
    public class AvatarBlendedAnimation
    {
    }
}
