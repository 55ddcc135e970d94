// Stand-in for SunBurn's IndexBuffer (BraveTo.SunBurn.Framework.Graphics.Buffers). The renderer
// is not rebuilt, so a buffer holds no indices.
namespace BraveTo.SunBurn.Framework.Graphics.Buffers
{
    public class IndexBuffer
    {
    }
}
