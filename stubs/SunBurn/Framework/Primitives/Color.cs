// Stand-in for SunBurn's Color (BraveTo.SunBurn.Framework.Primitives); values as MonoGame's Color.
namespace BraveTo.SunBurn.Framework.Primitives
{
    public struct Color
    {
        private byte r, g, b;

        public byte A { get; set; }

        public Color(int r, int g, int b, int a)
            : this(new Microsoft.Xna.Framework.Color(r, g, b, a))
        {
        }

        public Color(float r, float g, float b, float a)
            : this(new Microsoft.Xna.Framework.Color(r, g, b, a))
        {
        }

        private Color(Microsoft.Xna.Framework.Color c)
        {
            r = c.R;
            g = c.G;
            b = c.B;
            A = c.A;
        }

        public static Color Black { get { return new Color(0, 0, 0, 255); } }
        public static Color White { get { return new Color(255, 255, 255, 255); } }
        public static Color TransparentBlack { get { return new Color(0, 0, 0, 0); } }

        internal Microsoft.Xna.Framework.Color ToXna()
        {
            return new Microsoft.Xna.Framework.Color(r, g, b, A);
        }
    }
}
