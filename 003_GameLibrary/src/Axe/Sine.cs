/*
 * Sine easing curve: motion returns sin(d·π/2), so d=0 gives 0, d=1 gives 1 and d=0.5 about 0.707.
 */
using System;

namespace GameLibrary.Axe
{

    public class Sine : AbstractEasingMethod
    {

        private double FREQUENCY = 1.5707963267948966;

        public Sine()
            : base("Sine")
        {
        }

        public override float motion(float d)
        {
            return (float)Math.Sin(d * FREQUENCY);
        }
    }
}
