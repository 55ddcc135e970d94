// Stand-in for SunBurn's GraphicsProfile (BraveTo.SunBurn.Framework.Graphics).
namespace BraveTo.SunBurn.Framework.Graphics
{
    public enum GraphicsProfile
    {
        Any
    }
}
