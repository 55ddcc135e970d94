// Stand-in for SunBurn's Rectangle (BraveTo.SunBurn.Framework.Primitives).
namespace BraveTo.SunBurn.Framework.Primitives
{
    public struct Rectangle
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public Rectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        internal Microsoft.Xna.Framework.Rectangle ToXna()
        {
            return new Microsoft.Xna.Framework.Rectangle(X, Y, Width, Height);
        }
    }
}
