// Stand-in for SunBurn's Effect (BraveTo.SunBurn.Framework.Graphics.Effects). The renderer is not
// rebuilt, so an effect draws nothing: its parameters take any name and any value, and Apply does
// nothing.
namespace BraveTo.SunBurn.Framework.Graphics.Effects
{
    public class Effect
    {
        private readonly EffectParameterCollection parameters = new EffectParameterCollection();

        public EffectParameterCollection Parameters
        {
            get { return parameters; }
        }

        public void Apply()
        {
        }
    }
}
