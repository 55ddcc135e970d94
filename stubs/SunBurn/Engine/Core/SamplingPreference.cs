// Stand-in for SunBurn's SamplingPreference (BraveTo.SunBurn.Engine.Core).
namespace BraveTo.SunBurn.Engine.Core
{
    public enum SamplingPreference
    {
        Anisotropic
    }
}
