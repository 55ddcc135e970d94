// Stand-in for XNA 4.0's AvatarAnimationPreset (Microsoft.Xna.Framework.GamerServices): the
// built-in animation the game plays.
namespace Microsoft.Xna.Framework.GamerServices
{
    public enum AvatarAnimationPreset
    {
        Stand1,
    }
}
