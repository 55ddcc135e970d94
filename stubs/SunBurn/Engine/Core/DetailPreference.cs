// Stand-in for SunBurn's DetailPreference (BraveTo.SunBurn.Engine.Core).
namespace BraveTo.SunBurn.Engine.Core
{
    public enum DetailPreference
    {
        High,
        Off
    }
}
