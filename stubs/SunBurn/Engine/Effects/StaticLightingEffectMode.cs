// Stand-in for SunBurn's StaticLightingEffectMode (BraveTo.SunBurn.Engine.Effects).
namespace BraveTo.SunBurn.Engine.Effects
{
    public enum StaticLightingEffectMode
    {
        VertexSHPerPixelEnvMap
    }
}
