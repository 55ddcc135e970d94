/*
 * Quartic easing curve: motion squares d, then squares that, so d=0.5 gives 0.25 then 0.0625.
 */
namespace GameLibrary.Axe
{
    public class Quartic : AbstractEasingMethod
    {

        public Quartic()
            : base("Quartic")
        {
        }

        public override float motion(float d)
        {
            float temp;
            temp = d * d;
            return temp * temp;
        }
    }
}
