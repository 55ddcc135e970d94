/*
 * Interface whose delta applies a given EasingMethod to a value, and which also reports a name.
 */
namespace GameLibrary.Axe
{
    public interface EasingType
    {
        float delta(float d, EasingMethod f);

        string Name();
    }
}
