// Stand-in for SunBurn's VertexPositionColorTexture (BraveTo.SunBurn.Framework.Graphics.Buffers.Formats):
// the vertex format of the sprite renderer. Sprites are drawn by MonoGame's SpriteBatch here, so
// nothing builds these vertices.
namespace BraveTo.SunBurn.Framework.Graphics.Buffers.Formats
{
    public struct VertexPositionColorTexture
    {
    }
}
