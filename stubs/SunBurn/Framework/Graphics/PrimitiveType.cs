// Stand-in for SunBurn's PrimitiveType (BraveTo.SunBurn.Framework.Graphics).
namespace BraveTo.SunBurn.Framework.Graphics
{
    public enum PrimitiveType
    {
        TriangleList
    }
}
