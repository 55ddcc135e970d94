// Stand-in for SunBurn's ILightQuery (BraveTo.SunBurn.Engine.Lights).
using BraveTo.SunBurn.Framework.Primitives;

namespace BraveTo.SunBurn.Engine.Lights
{
    public interface ILightQuery
    {
        CompositeLighting GetCompositeLighting(BoundingBox worldBounds, float ambientBlend, LightingType lightingType);
    }
}
