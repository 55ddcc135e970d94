/*
 * Back easing curve: motion returns d³ + d² − d, dipping below zero early, e.g. d=0.5 gives -0.125
 * and d=1 gives 1.
 */
namespace GameLibrary.Axe
{
    public class Back : AbstractEasingMethod
    {

        public Back()
            : base("Back")
        {
        }

        public override float motion(float d)
        {
            float temp0, temp1;
            temp0 = d * d;
            temp1 = temp0 * d;
            return temp1 + temp0 - d;
        }
    }
}
