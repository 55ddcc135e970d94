/*
 * Interface that maps a float input to a motion value and also reports a name.
 */
namespace GameLibrary.Axe
{
    public interface EasingMethod
    {
        float motion(float d);

        string Name();
    }
}
