// Stand-in for XNA 4.0's AvatarRendererState (Microsoft.Xna.Framework.GamerServices). The
// stand-in's renderer is always ready.
namespace Microsoft.Xna.Framework.GamerServices
{
    public enum AvatarRendererState
    {
        Ready,
    }
}
