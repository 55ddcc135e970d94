// Stand-in for SunBurn's forward LightingEffect (BraveTo.SunBurn.Engine.Effects.Forward). It keeps
// its transforms; SunBurn's renderer is not rebuilt, so it draws nothing.
using BraveTo.SunBurn.Engine.Lights;
using BraveTo.SunBurn.Framework.Graphics.Effects;
using BraveTo.SunBurn.Framework.Primitives;

namespace BraveTo.SunBurn.Engine.Effects.Forward
{
    public class LightingEffect : Effect
    {
        public LightingEffect()
        {
            World = Matrix.Identity;
            View = Matrix.Identity;
            Projection = Matrix.Identity;
        }

        public Matrix World { get; set; }

        public Matrix View { get; set; }

        public Matrix Projection { get; set; }

        public void SetStaticLighting(StaticLightingEffectMode mode, object environmentMap, ref CompositeLighting lighting)
        {
        }
    }
}
