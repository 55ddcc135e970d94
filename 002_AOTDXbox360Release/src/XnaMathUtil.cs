/*
 * Converts matrices and vectors between SunBurn's primitive types and XNA's by copying components
 * one at a time. The two libraries define separate types with matching field names, so each
 * conversion maps every field to its same-named counterpart.
 */
using BraveTo.SunBurn.Framework.Primitives;

namespace AOTD_Xbox360Release
{
    public static class XnaMathUtil
    {
        public static Microsoft.Xna.Framework.Matrix toXnaMatrix (Matrix matrix)
        {
            return new Microsoft.Xna.Framework.Matrix()
            {
                M11 = matrix.M11, M12 = matrix.M12, M13 = matrix.M13, M14 = matrix.M14,
                M21 = matrix.M21, M22 = matrix.M22, M23 = matrix.M23, M24 = matrix.M24,
                M31 = matrix.M31, M32 = matrix.M32, M33 = matrix.M33, M34 = matrix.M34,
                M41 = matrix.M41, M42 = matrix.M42, M43 = matrix.M43, M44 = matrix.M44,
            };
        }

        /// <summary>
        /// All sixteen fields of outMatrix are overwritten, so its incoming values never reach the
        /// result. Callers pass their current matrix and store the returned one.
        /// </summary>
        public static Matrix toSunburnMatrix(Microsoft.Xna.Framework.Matrix matrix, Matrix outMatrix)
        {
           
                outMatrix.M11 = matrix.M11;
                outMatrix.M12 = matrix.M12;
                outMatrix.M13 = matrix.M13;
                outMatrix.M14 = matrix.M14;

                outMatrix.M21 = matrix.M21;
                outMatrix.M22 = matrix.M22;
                outMatrix.M23 = matrix.M23;
                outMatrix.M24 = matrix.M24;

                outMatrix.M31 = matrix.M31;
                outMatrix.M32 = matrix.M32;
                outMatrix.M33 = matrix.M33;
                outMatrix.M34 = matrix.M34;

                outMatrix.M41 = matrix.M41;
                outMatrix.M42 = matrix.M42;
                outMatrix.M43 = matrix.M43;
                outMatrix.M44 = matrix.M44;

                return outMatrix;
                
        }

        /// <summary>
        /// Copies X, Y and Z into a new XNA vector in that order.
        /// </summary>
        public static Microsoft.Xna.Framework.Vector3 toXnaVector3(Vector3 vector3)
        {
            return new Microsoft.Xna.Framework.Vector3(vector3.X, vector3.Y, vector3.Z);
        }
    }
}
