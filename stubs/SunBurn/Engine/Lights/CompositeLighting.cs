// Stand-in for SunBurn's CompositeLighting (BraveTo.SunBurn.Engine.Lights): the lights reaching a
// place, summed into one ambient colour and one main directional light.
using BraveTo.SunBurn.Framework.Primitives;

namespace BraveTo.SunBurn.Engine.Lights
{
    public struct CompositeLighting
    {
        public Vector3 AmbientColor;
        public Vector3 DiffuseColor;
        public Vector3 Direction;
    }
}
