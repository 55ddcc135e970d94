// Stand-in for SunBurn's Vector2 (BraveTo.SunBurn.Framework.Primitives); the math is MonoGame's.
namespace BraveTo.SunBurn.Framework.Primitives
{
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public static Vector2 Zero { get { return new Vector2(0, 0); } }
        public static Vector2 One { get { return new Vector2(1, 1); } }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.X + b.X, a.Y + b.Y);
        }

        internal Microsoft.Xna.Framework.Vector2 ToXna()
        {
            return new Microsoft.Xna.Framework.Vector2(X, Y);
        }

        internal static Vector2 FromXna(Microsoft.Xna.Framework.Vector2 v)
        {
            return new Vector2(v.X, v.Y);
        }
    }
}
