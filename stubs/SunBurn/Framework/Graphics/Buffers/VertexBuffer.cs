// Stand-in for SunBurn's VertexBuffer (BraveTo.SunBurn.Framework.Graphics.Buffers). The renderer
// is not rebuilt, so a buffer holds no vertices.
namespace BraveTo.SunBurn.Framework.Graphics.Buffers
{
    public class VertexBuffer
    {
    }
}
