/*
 * Quintic easing curve: motion computes d² · d² · d, so d=0.5 gives 0.03125 and d=1 gives 1.
 */
namespace GameLibrary.Axe
{
    public class Quintic : AbstractEasingMethod
    {

        public Quintic()
            : base("Quintic")
        {
        }

        public override float motion(float d)
        {
            float temp;
            temp = d * d;
            return temp * temp * d;
        }
    }
}
