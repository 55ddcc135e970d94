// Stand-in for SunBurn's DirectionalLight (BraveTo.SunBurn.Engine.Lights): light that reaches
// everything from one direction, like the sun.
using BraveTo.SunBurn.Framework.Primitives;

namespace BraveTo.SunBurn.Engine.Lights
{
    public class DirectionalLight : BaseLight
    {
        public DirectionalLight()
        {
            Direction = new Vector3(0, -1, 0);
        }

        public DirectionalLight(string name)
            : this()
        {
            Name = name;
        }

        /// <summary>
        /// The way the light travels; straight down by default.
        /// </summary>
        public Vector3 Direction { get; set; }
    }
}
