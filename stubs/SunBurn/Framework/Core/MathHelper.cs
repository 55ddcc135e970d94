// Stand-in for SunBurn's MathHelper (BraveTo.SunBurn.Framework.Core); hands on to MonoGame's.
namespace BraveTo.SunBurn.Framework.Core
{
    public static class MathHelper
    {
        public const float Pi = Microsoft.Xna.Framework.MathHelper.Pi;
        public const float PiOver2 = Microsoft.Xna.Framework.MathHelper.PiOver2;

        public static float Clamp(float value, float min, float max)
        {
            return Microsoft.Xna.Framework.MathHelper.Clamp(value, min, max);
        }

        public static float ToRadians(float degrees)
        {
            return Microsoft.Xna.Framework.MathHelper.ToRadians(degrees);
        }
    }
}
