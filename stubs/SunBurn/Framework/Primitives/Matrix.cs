// Stand-in for SunBurn's Matrix (BraveTo.SunBurn.Framework.Primitives). Its only fields are
// M11..M44, laid out as MonoGame's Matrix, which does the math.
using System.Runtime.CompilerServices;
using Xna = Microsoft.Xna.Framework;

namespace BraveTo.SunBurn.Framework.Primitives
{
    public struct Matrix
    {
        public float M11, M12, M13, M14;
        public float M21, M22, M23, M24;
        public float M31, M32, M33, M34;
        public float M41, M42, M43, M44;

        public static Matrix Identity { get { return FromXna(Xna.Matrix.Identity); } }

        public Vector3 Forward { get { return Vector3.FromXna(ToXna().Forward); } }

        public Vector3 Translation
        {
            get { return new Vector3(M41, M42, M43); }
            set { M41 = value.X; M42 = value.Y; M43 = value.Z; }
        }

        public static Matrix CreateFromYawPitchRoll(float yaw, float pitch, float roll)
        {
            return FromXna(Xna.Matrix.CreateFromYawPitchRoll(yaw, pitch, roll));
        }

        public static Matrix CreateLookAt(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
        {
            return FromXna(Xna.Matrix.CreateLookAt(cameraPosition.ToXna(), cameraTarget.ToXna(), cameraUpVector.ToXna()));
        }

        public static Matrix CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float nearPlaneDistance, float farPlaneDistance)
        {
            return FromXna(Xna.Matrix.CreatePerspectiveFieldOfView(fieldOfView, aspectRatio, nearPlaneDistance, farPlaneDistance));
        }

        public static Matrix CreateRotationX(float radians)
        {
            return FromXna(Xna.Matrix.CreateRotationX(radians));
        }

        public static Matrix CreateRotationY(float radians)
        {
            return FromXna(Xna.Matrix.CreateRotationY(radians));
        }

        public static Matrix CreateRotationZ(float radians)
        {
            return FromXna(Xna.Matrix.CreateRotationZ(radians));
        }

        public static Matrix CreateScale(float scale)
        {
            return FromXna(Xna.Matrix.CreateScale(scale));
        }

        public static Matrix CreateTranslation(Vector3 position)
        {
            return FromXna(Xna.Matrix.CreateTranslation(position.ToXna()));
        }

        public static Matrix CreateTranslation(float x, float y, float z)
        {
            return FromXna(Xna.Matrix.CreateTranslation(x, y, z));
        }

        public static void Multiply(ref Matrix matrix1, ref Matrix matrix2, out Matrix result)
        {
            result = matrix1 * matrix2;
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            return FromXna(a.ToXna() * b.ToXna());
        }

        internal Xna.Matrix ToXna()
        {
            return Unsafe.As<Matrix, Xna.Matrix>(ref this);
        }

        internal static Matrix FromXna(Xna.Matrix m)
        {
            return Unsafe.As<Xna.Matrix, Matrix>(ref m);
        }
    }
}
