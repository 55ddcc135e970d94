// Stand-in for SunBurn's RenderingSystemType (BraveTo.SunBurn.Engine.Core).
namespace BraveTo.SunBurn.Engine.Core
{
    public enum RenderingSystemType
    {
        Forward
    }
}
