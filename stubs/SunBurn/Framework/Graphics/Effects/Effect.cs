// Stand-in for SunBurn's Effect (BraveTo.SunBurn.Framework.Graphics.Effects). The renderer is not
// rebuilt, so an effect draws nothing.
namespace BraveTo.SunBurn.Framework.Graphics.Effects
{
    public class Effect
    {
    }
}
