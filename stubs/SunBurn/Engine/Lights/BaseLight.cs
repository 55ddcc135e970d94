// Stand-in for SunBurn's light base (BraveTo.SunBurn.Engine.Lights): a named light with a colour
// and an intensity, placed in a scene through its light manager.
using BraveTo.SunBurn.Framework.Primitives;

namespace BraveTo.SunBurn.Engine.Lights
{
    public abstract class BaseLight
    {
        protected BaseLight()
        {
            DiffuseColor = new Vector3(1, 1, 1);
            Intensity = 1;
        }

        public string Name { get; set; }

        public Vector3 DiffuseColor { get; set; }

        public float Intensity { get; set; }
    }
}
