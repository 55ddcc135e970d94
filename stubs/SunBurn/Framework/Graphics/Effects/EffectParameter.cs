// Stand-in for SunBurn's EffectParameter (BraveTo.SunBurn.Framework.Graphics.Effects): takes the
// values set; no shader runs to read them.
using BraveTo.SunBurn.Framework.Graphics.Textures;
using BraveTo.SunBurn.Framework.Primitives;

namespace BraveTo.SunBurn.Framework.Graphics.Effects
{
    public class EffectParameter
    {
        internal EffectParameter()
        {
        }

        public void SetValue(Texture2D value)
        {
        }

        public void SetValue(Matrix value)
        {
        }

        public void SetValue(Matrix[] value)
        {
        }

        public void SetValue(Vector3 value)
        {
        }
    }
}
