using System;

namespace GameLibrary.Axe
{
    /// <summary>
    /// An easing shape for a Tween: maps the tween's progress (0 at the start, 1 at the end of its
    /// duration, and beyond 1 after it) to the share of the way from Start to End.
    /// </summary>
    public class Function
    {
        private static EasingMethod back = new Back();

        private Func<float, float> curve;

        public Function(Func<float, float> curve)
        {
            this.curve = curve;
        }

        public float Apply(float progress)
        {
            return curve(progress);
        }

        /// <summary>
        /// There and back once per duration, 0 to 1 to 0, and again for as long as the tween runs
        /// on.
        /// </summary>
        public static float PingPong(float t)
        {
            float phase = t % 1;
            return 1 - Math.Abs(2 * phase - 1);
        }

        /// <summary>
        /// Back run in reverse: overshoots End a little, then settles on it and stays there.
        /// </summary>
        public static float TinyBounce(float t)
        {
            return 1 - back.motion(1 - Math.Min(t, 1));
        }
    }
}
