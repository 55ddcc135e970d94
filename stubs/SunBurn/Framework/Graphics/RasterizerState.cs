// Stand-in for SunBurn's RasterizerState (BraveTo.SunBurn.Framework.Graphics): a cull mode and a
// scissor switch, handed on to MonoGame as a rasterizer state with the same settings. The named
// states are new objects on each read, so changing one changes no other.
using Xna = Microsoft.Xna.Framework.Graphics;

namespace BraveTo.SunBurn.Framework.Graphics
{
    public class RasterizerState
    {
        private readonly Xna.CullMode cullMode;
        private bool scissorTestEnable;
        private Xna.RasterizerState xna;

        internal RasterizerState(Xna.CullMode cullMode)
        {
            this.cullMode = cullMode;
        }

        public static RasterizerState CullCounterClockwise
        {
            get { return new RasterizerState(Xna.CullMode.CullCounterClockwiseFace); }
        }

        public static RasterizerState CullNone
        {
            get { return new RasterizerState(Xna.CullMode.None); }
        }

        public bool ScissorTestEnable
        {
            get { return scissorTestEnable; }
            set
            {
                scissorTestEnable = value;
                xna = null;
            }
        }

        internal Xna.RasterizerState XnaState
        {
            get
            {
                if (xna == null)
                    xna = new Xna.RasterizerState { CullMode = cullMode, ScissorTestEnable = scissorTestEnable };
                return xna;
            }
        }
    }
}
