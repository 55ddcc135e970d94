// Stand-in for SunBurn's EffectParameter (BraveTo.SunBurn.Framework.Graphics.Effects): keeps the
// last value set, readable through Value.
using BraveTo.SunBurn.Framework.Graphics.Textures;
using BraveTo.SunBurn.Framework.Primitives;

namespace BraveTo.SunBurn.Framework.Graphics.Effects
{
    public class EffectParameter
    {
        internal EffectParameter(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// The last value set, or null when none was.
        /// </summary>
        public object Value { get; private set; }

        public void SetValue(Texture2D value)
        {
            Value = value;
        }

        public void SetValue(Matrix value)
        {
            Value = value;
        }

        public void SetValue(Matrix[] value)
        {
            Value = value;
        }

        public void SetValue(Vector3 value)
        {
            Value = value;
        }
    }
}
