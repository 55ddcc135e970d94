// Stand-in for SunBurn's Viewport (BraveTo.SunBurn.Framework.Graphics).
namespace BraveTo.SunBurn.Framework.Graphics
{
    public struct Viewport
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public Viewport(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public float AspectRatio
        {
            get { return Height == 0 ? 0 : (float)Width / Height; }
        }
    }
}
