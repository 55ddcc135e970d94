// Stand-in for SunBurn's Vector3 (BraveTo.SunBurn.Framework.Primitives); the math is MonoGame's.
using Xna = Microsoft.Xna.Framework;

namespace BraveTo.SunBurn.Framework.Primitives
{
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3 Zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 Up { get { return new Vector3(0, 1, 0); } }

        public float Length()
        {
            return ToXna().Length();
        }

        public void Normalize()
        {
            this = Normalize(this);
        }

        public static Vector3 Normalize(Vector3 value)
        {
            return FromXna(Xna.Vector3.Normalize(value.ToXna()));
        }

        public static Vector3 Transform(Vector3 position, Matrix matrix)
        {
            return FromXna(Xna.Vector3.Transform(position.ToXna(), matrix.ToXna()));
        }

        public static Vector3 operator *(Vector3 value, float scale)
        {
            return FromXna(value.ToXna() * scale);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return FromXna(a.ToXna() + b.ToXna());
        }

        public static Vector3 operator -(Vector3 value)
        {
            return FromXna(-value.ToXna());
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return FromXna(a.ToXna() - b.ToXna());
        }

        internal Xna.Vector3 ToXna()
        {
            return new Xna.Vector3(X, Y, Z);
        }

        internal static Vector3 FromXna(Xna.Vector3 v)
        {
            return new Vector3(v.X, v.Y, v.Z);
        }
    }
}
