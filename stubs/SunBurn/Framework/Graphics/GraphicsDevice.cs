// Stand-in for SunBurn's GraphicsDevice (BraveTo.SunBurn.Framework.Graphics). Clear, Present and
// the viewport hand on to MonoGame's device while GameLoop.Run has one; without it (tests) they do
// nothing and the viewport is 1280x720. 3D drawing (buffers, DrawIndexedPrimitives, sampler and
// render states) is SunBurn's renderer, which is not rebuilt: those calls do nothing here, and the
// states are only kept.
using BraveTo.SunBurn.Framework.Graphics.Buffers;
using BraveTo.SunBurn.Framework.Primitives;
using Xna = Microsoft.Xna.Framework.Graphics;

namespace BraveTo.SunBurn.Framework.Graphics
{
    public class GraphicsDevice
    {
        private const int DefaultWidth = 1280;
        private const int DefaultHeight = 720;

        internal GraphicsDevice()
        {
        }

        /// <summary>
        /// MonoGame's device while the game loop runs, otherwise null.
        /// </summary>
        internal Xna.GraphicsDevice XnaDevice { get; private set; }

        internal void Attach(Xna.GraphicsDevice device)
        {
            XnaDevice = device;
        }

        public Viewport Viewport
        {
            get
            {
                if (XnaDevice == null)
                    return new Viewport(0, 0, DefaultWidth, DefaultHeight);
                Xna.Viewport v = XnaDevice.Viewport;
                return new Viewport(v.X, v.Y, v.Width, v.Height);
            }
        }

        public Rectangle ScissorRectangle
        {
            get
            {
                if (XnaDevice == null)
                    return new Rectangle(0, 0, DefaultWidth, DefaultHeight);
                Microsoft.Xna.Framework.Rectangle r = XnaDevice.ScissorRectangle;
                return new Rectangle(r.X, r.Y, r.Width, r.Height);
            }
        }

        internal int BackBufferWidth
        {
            get { return XnaDevice == null ? DefaultWidth : XnaDevice.PresentationParameters.BackBufferWidth; }
        }

        internal int BackBufferHeight
        {
            get { return XnaDevice == null ? DefaultHeight : XnaDevice.PresentationParameters.BackBufferHeight; }
        }

        public BlendState BlendState { get; set; }

        public DepthStencilState DepthStencilState { get; set; }

        public RasterizerState RasterizerState { get; set; }

        public void Clear(Color color)
        {
            if (XnaDevice != null)
                XnaDevice.Clear(color.ToXna());
        }

        public void Clear(ClearOptions options, Color color, float depth, int stencil)
        {
            if (XnaDevice != null)
                XnaDevice.Clear((Xna.ClearOptions)options, color.ToXna(), depth, stencil);
        }

        public void Present()
        {
            if (XnaDevice != null)
                XnaDevice.Present();
        }

        public RasterizerState CreateRasterizerState()
        {
            return new RasterizerState(Xna.CullMode.CullCounterClockwiseFace);
        }

        public void SetSamplerState(SamplerState state, int index)
        {
        }

        public void SetBuffers(IndexBuffer indexBuffer, VertexBuffer vertexBuffer, int vertexOffset)
        {
        }

        public void DrawIndexedPrimitives(PrimitiveType primitiveType, int baseVertex, int numVertices, int startIndex, int primitiveCount)
        {
        }
    }
}
