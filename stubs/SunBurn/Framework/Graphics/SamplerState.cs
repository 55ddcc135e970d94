// Stand-in for SunBurn's SamplerState (BraveTo.SunBurn.Framework.Graphics): stands for the
// MonoGame sampler state of the same name.
using Xna = Microsoft.Xna.Framework.Graphics;

namespace BraveTo.SunBurn.Framework.Graphics
{
    public class SamplerState
    {
        private static readonly SamplerState anisotropicClamp = new SamplerState(Xna.SamplerState.AnisotropicClamp);

        private SamplerState(Xna.SamplerState xna)
        {
            XnaState = xna;
        }

        public static SamplerState AnisotropicClamp { get { return anisotropicClamp; } }

        internal Xna.SamplerState XnaState { get; private set; }
    }
}
