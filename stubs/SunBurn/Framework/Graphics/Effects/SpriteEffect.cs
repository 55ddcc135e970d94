// Stand-in for SunBurn's SpriteEffect (BraveTo.SunBurn.Framework.Graphics.Effects): the effect a
// texture gives for sprite drawing. Sprites are drawn by MonoGame's SpriteBatch, which brings its
// own sprite effect, so this one carries nothing.
namespace BraveTo.SunBurn.Framework.Graphics.Effects
{
    public class SpriteEffect : Effect
    {
    }
}
