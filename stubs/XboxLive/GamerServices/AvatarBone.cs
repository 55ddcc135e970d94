// Stand-in for XNA 4.0's AvatarBone (Microsoft.Xna.Framework.GamerServices). The game names only
// the right hand (its index in AvatarRenderer.ParentBones) and reaches the other bones by number.
namespace Microsoft.Xna.Framework.GamerServices
{
    public enum AvatarBone
    {
        HandRight = 22,
    }
}
