// Stand-in for SunBurn's SpriteSortMode (BraveTo.SunBurn.Framework.Graphics.Sprites). Both modes
// draw the sprites in the order they were given.
namespace BraveTo.SunBurn.Framework.Graphics.Sprites
{
    public enum SpriteSortMode
    {
        Deferred,
        None
    }
}
