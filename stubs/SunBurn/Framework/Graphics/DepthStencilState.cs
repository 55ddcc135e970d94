// Stand-in for SunBurn's DepthStencilState (BraveTo.SunBurn.Framework.Graphics): each one stands
// for the MonoGame depth-stencil state of the same name.
using Xna = Microsoft.Xna.Framework.Graphics;

namespace BraveTo.SunBurn.Framework.Graphics
{
    public class DepthStencilState
    {
        private static readonly DepthStencilState defaultState = new DepthStencilState(Xna.DepthStencilState.Default);
        private static readonly DepthStencilState depthRead = new DepthStencilState(Xna.DepthStencilState.DepthRead);
        private static readonly DepthStencilState none = new DepthStencilState(Xna.DepthStencilState.None);

        private DepthStencilState(Xna.DepthStencilState xna)
        {
            XnaState = xna;
        }

        public static DepthStencilState Default { get { return defaultState; } }
        public static DepthStencilState DepthRead { get { return depthRead; } }
        public static DepthStencilState None { get { return none; } }

        internal Xna.DepthStencilState XnaState { get; private set; }
    }
}
