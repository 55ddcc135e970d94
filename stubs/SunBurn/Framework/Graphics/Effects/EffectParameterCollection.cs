// Stand-in for SunBurn's EffectParameterCollection (BraveTo.SunBurn.Framework.Graphics.Effects).
// There is no compiled shader to list the parameters, so any name gives a parameter, the same one
// each time.
using System.Collections.Generic;

namespace BraveTo.SunBurn.Framework.Graphics.Effects
{
    public class EffectParameterCollection
    {
        private readonly Dictionary<string, EffectParameter> parameters = new Dictionary<string, EffectParameter>();

        internal EffectParameterCollection()
        {
        }

        public EffectParameter this[string name]
        {
            get
            {
                EffectParameter parameter;
                if (!parameters.TryGetValue(name, out parameter))
                {
                    parameter = new EffectParameter();
                    parameters[name] = parameter;
                }
                return parameter;
            }
        }
    }
}
