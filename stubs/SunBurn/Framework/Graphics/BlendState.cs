// Stand-in for SunBurn's BlendState (BraveTo.SunBurn.Framework.Graphics): each one stands for the
// MonoGame blend state of the same name, which sprites are drawn with.
using Xna = Microsoft.Xna.Framework.Graphics;

namespace BraveTo.SunBurn.Framework.Graphics
{
    public class BlendState
    {
        private static readonly BlendState alphaBlend = new BlendState(Xna.BlendState.AlphaBlend);
        private static readonly BlendState nonPremultiplied = new BlendState(Xna.BlendState.NonPremultiplied);
        private static readonly BlendState opaque = new BlendState(Xna.BlendState.Opaque);

        private BlendState(Xna.BlendState xna)
        {
            XnaState = xna;
        }

        public static BlendState AlphaBlend { get { return alphaBlend; } }
        public static BlendState NonPremultiplied { get { return nonPremultiplied; } }
        public static BlendState Opaque { get { return opaque; } }

        internal Xna.BlendState XnaState { get; private set; }
    }
}
