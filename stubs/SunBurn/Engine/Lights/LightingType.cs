// Stand-in for SunBurn's LightingType (BraveTo.SunBurn.Engine.Lights).
namespace BraveTo.SunBurn.Engine.Lights
{
    public enum LightingType
    {
        Main,
        Dynamic
    }
}
